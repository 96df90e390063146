/*
 * Shows the selected flag's name, quality background, icon and level against its rank's cap, plus
 * HP and ATK bonuses now, at the next level and at max level. Level and rank come from the
 * player's flag data and are applied to whichever flag is selected in the UI. Quality is derived
 * from the rank, and all of these are read through properties on each refresh. UpdateUI redraws
 * everything. A level change plays the Spine upgrade animations and then redraws, while rank or
 * selection changes only redraw. The info button opens the rank window for the selected flag.
 */
using Dortario.PB;
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using ET;
using Dortario.Framework;

public class UIFlagShortInfoItem : UIElement
{
    [UIViewBinding] private uiUIFlagShortInfoItem ui;
    /// <summary>
    /// Quality badge wrapper, awakened on the child named #UIQualityItem# in OnAwake and destroyed
    /// with this element.
    /// </summary>
    private UIQualityItem qualityItem = new UIQualityItem();

    private const string UpgradeAnimName = "start";

    private int selectFlagId => GameEntity.Flag.UISelectFlagId;
    private int flagLv => GameEntity.DataCtrl.Flag.GetLv();
    private int flagRank => GameEntity.DataCtrl.Flag.GetRank();
    private EquipQuality flagQuality => FlagCfgHelper.GetFlagQuality(flagRank);
    
    protected async override ETTask OnAwake()
    {
        // Awake is started without awaiting, so the badge may finish loading after this element's
        // own awake returns.
        qualityItem.Awake(ui.transform.Find("#UIQualityItem#").gameObject).Coroutine();
        ui.BtnLvInfo.AddListener(BtnLvInfo);
    }

    protected override void OnDestroy()
    {
        qualityItem.Destroy();
    }

    /// <summary>
    /// * 更新小短信息
    /// </summary> 
    public void UpdateUI()
    {
        UpdateFlag();
        UpdateAttrInfos();
    }


    #region 更新旗帜信息
    private void UpdateFlag() 
    {
        ui.txtFlagName.SetText(FlagCfgHelper.GetFlagName(selectFlagId));
        ui.imgBg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(flagQuality));
        ui.imgFlag.SetSpritePath(FlagCfgHelper.GetFlagIconPath(selectFlagId));
        int maxLvLimit = FlagCfgHelper.GetFlagRankMaxLvLimit(flagRank);
        // For example, level 7 with a rank cap of 20 shows Lv.7/20.
        ui.txtLv.SetText($"Lv.{flagLv}/{maxLvLimit}");

        qualityItem.InitItem(flagQuality);
    }
    #endregion

    #region 更新属性信息
    private void UpdateAttrInfos() 
    {
        UpdateAttrInfoNode(ui.HPNode.transform, BattleAttributeEnum.HP);
        UpdateAttrInfoNode(ui.ATKNode.transform, BattleAttributeEnum.ATK);
    }

    /// <summary>
    /// Child widgets are looked up by name on every call, so each attribute node must contain
    /// children named #txtName, #curValue, #imgArrow, #nextValue and #maxValue.
    /// </summary>
    private void UpdateAttrInfoNode(Transform trans, BattleAttributeEnum attr) 
    {
        Text txtName = trans.Find("#txtName").GetComponent<Text>();
        Text curValue = trans.Find("#curValue").GetComponent<Text>();
        Transform arrow = trans.Find("#imgArrow");
        Text nextValue = trans.Find("#nextValue").GetComponent<Text>();
        Text maxValue = trans.Find("#maxValue").GetComponent<Text>();
        Transform imgMax = trans.Find("#imgMax");

        BattleInfo curBattle = FlagCfgHelper.GetFlagBattleInfo(selectFlagId, flagLv, flagRank);
        txtName.SetText($"{BattleAttributeCfgHelper.GetAttrName(attr)}:");
        // The current value uses the dynamic currency format, while the next and max values below
        // use the BattleInfo string form.
        curValue.SetText($"+{UnitUtils.ConvertCurrencyFormatDynamic(curBattle.GetValueByAttribute(attr))}");
        // 已满级
        if (FlagCfgHelper.IsFlagLvMax())
        {
            // At max level only the current bonus stays visible; the arrow, next value and max
            // value are hidden.
            arrow.SetActive(false);
            nextValue.SetActive(false);
            maxValue.SetActive(false);
            return;
        }
        arrow.SetActive(true);
        nextValue.SetActive(true);
        maxValue.SetActive(true);

        int maxLv = FlagCfgHelper.GetFlagMaxLv();
        // The next level is the current level plus one, and max uses GetFlagMaxLv, both at the
        // current rank.
        BattleInfo nextActive = FlagCfgHelper.GetFlagBattleInfo(selectFlagId, flagLv + 1, flagRank);
        BattleInfo maxActive = FlagCfgHelper.GetFlagBattleInfo(selectFlagId, maxLv, flagRank);
        nextValue.SetText($"+{nextActive.GetValueStrByAttribute(attr)}");
        maxValue.SetText($"+{maxActive.GetValueStrByAttribute(attr)}");
    }

    #endregion


    #region UI事件
    /// <summary>
    /// * 升级特效
    /// </summary>
    private void ShowUpgradeEffect() 
    {
        // The skeleton is activated and re-initialized so the start clip plays from its first
        // frame; the completion handler deactivates it again.
        ui.upgradeAnim.SetActive(true);
        
        ui.upgradeAnim.Initialize(true);
        ui.upgradeAnim.Play(UpgradeAnimName, 0, false)
            .OnComplete(OnUpgradeAnimComplete);
        PlayUpgradeAnim();
    }

    /// <summary>
    /// 播放属性节点的升级动画。
    /// </summary>
    private void PlayUpgradeAnim()
    {
        var anims = new List<SkeletonGraphic>();
        anims.Add(ui.HPNode.Find("#anim").GetComponent<SkeletonGraphic>());
        anims.Add(ui.ATKNode.Find("#anim").GetComponent<SkeletonGraphic>());
        for (int i = 0; i < anims.Count; i++)
        {
            anims[i].gameObject.SetActive(true);
            // The attribute animations play once on track 0 and are not deactivated afterwards,
            // since only the main skeleton has a completion handler.
            anims[i].Play(UpgradeAnimName, 0, false);
        }
    }

    private void OnUpgradeAnimComplete(TrackEntry trackEntry)
    {
        ui.upgradeAnim.SetActive(false);
    }

    #endregion

    private void BtnLvInfo() 
    {
        GameEntity.UICtrl.OpenWindow<UIFlagRankWindow>((UIFlagRankWindow win) =>
        {
            win.InitView(selectFlagId);
        });
    }

    #region 事件驱动
    [EventBinding("Flag_UISelectFlag_Change")]
    [EventBinding("Flag_Rank_Change")]
    private void OnFlagDataChange(BaseEventArgs args) 
    {
        UpdateUI();
    }

    [EventBinding("Flag_Lv_Change")]
    private void OnFlagUpgrade(BaseEventArgs args) 
    {
        // The effect is started before the redraw, so the animations and the new numbers appear
        // together.
        ShowUpgradeEffect();
        UpdateUI();
    }
    #endregion
}
