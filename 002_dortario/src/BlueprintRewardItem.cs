/*
 * Shared base for blueprint rewards. Subclasses supply only a PrintInfo, and name, icons, quality
 * and the claim are all derived from it. Every subclass reports its reward type as Blueprint,
 * whatever its config says.
 */
using Dortario.PB;
using UnityEngine;

public abstract class BlueprintRewardItem : BaseRewardItem
{
    public override RewardTypeEnum RewardType =>  RewardTypeEnum.Blueprint ;

    protected abstract PrintInfo GetPrintInfo();

    public PrintInfo PrintInfo => GetPrintInfo();
    public int PrintId => PrintInfo.BlueprintId;
    /// <summary>
    /// GearId is resolved at Normal1 quality and level 1, regardless of the print's own quality.
    /// </summary>
    public int GearId => BlueprintCfgHelper.GetPrintGearId(PrintId, EquipQuality.Normal1, 1);

    protected override string GetName()
    {
        return BlueprintCfgHelper.GetPrintName(PrintId);
    }

    protected override string GetDesc()
    {
        return GetName();
    }

    protected override string GetIconPath()
    {
        return BlueprintCfgHelper.GetPrintIconPath(PrintId);
    }

    protected override string GetIconBgPath()
    {
        return BlueprintCfgHelper.GetPrintBgPath(PrintInfo.Quality);
    }

    public override EquipQuality GetQuality()
    {
        return PrintInfo.Quality;
    }

    public override void RewardGet(bool showAnimOrEffect, double scale = 1, Vector3 startPos = default, Vector3 endPos = default, bool onlyShowAnim=false)
    {
        if (!onlyShowAnim)
        {
            var printInfos = new System.Collections.Generic.List<PrintInfo>();

            // 根据数量增加多个蓝图
            var printInfo = PrintInfo;

            // Grants m_count copies of the same PrintInfo in a single AddBlueprints call; a count
            // of 3 adds three identical entries.
            for (int i = 0; i < m_count; i++)
            {
                printInfos.Add(printInfo);
            }

            GameEntity.Blueprint.AddBlueprints(printInfos);
        }
        
        if (showAnimOrEffect)
        {
            // The fly animation does not depend on onlyShowAnim, so it can play without anything
            // being granted; the count is cast to int for the animation.
            GameEntity.FlyAnim.PlayImgFlyWithTargetEnum(IconPath, startPos, AnimTargetEnum.Blueprint, (int)m_count);
        }
    }

    // 打开蓝图详情
    public override void OnClick(params object[] args)
    {
        GameEntity.UICtrl.OpenWindow<UIGearDetailWindow>((win) =>
        {
            win.InitView(PrintInfo, false);
        });
    }
}
