/*
 * Hosts the decompose bag inside a window and turns the bag's selection into a reward preview. The
 * bag reports each selection change to UpdateDecomposePropCount, which shows the expected exp prop
 * and stone counts. On show, the window rebuilds its layout, resets the bag with select-all off,
 * and points the tech and divine-stone fly-animation targets at its own widgets. OnBeforeHide puts
 * the saved targets back. Proficiency events refresh the rank button, the exp progress and the
 * stone count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[UIWindowConfigBinding(99)]
public class UIDecomposeWindow : UIWindow
{
    [UIViewBinding] private uiUIDecomposeWindow ui;
    UIDecomposeBagItem uiUIDecomposeBagItem = new UIDecomposeBagItem();
    private RectTransform m_DefaultTechAniEndRectTran;
    private RectTransform m_DefaultStoneAniEndRectTran;
    private VerticalLayoutGroup verticalLayoutGroup;
    public bool Is1080x1920 { get => Screen.width == 1080 && Screen.height == 1920; }

    private float ScreenHeight => Screen.height;
    private float topShiftBias => Is1080x1920 ? 205 : 0;

    protected override async ETTask OnAwake()
    {
        verticalLayoutGroup = ui.transform.GetComponent<VerticalLayoutGroup>();
        ui.BtnProficiencyLv.AddListener(BtnProficiencyLv);
        ui.BtnClose.AddListener(ToCloseWindow);
        ui.BtnInfo.AddListener(OnBtnInfoClick);
        // Awaited so the bag's scroll view is set up before the listener is attached and before
        // OnBeforeShow calls InitUI.
        await uiUIDecomposeBagItem.Awake(ui.uiUIDecomposeBagItem, this);
        uiUIDecomposeBagItem.SetDecomposeListChangeInvoker(UpdateDecomposePropCount);
        UpdateProficiencyBtn();
    }

    protected override void OnDestroy()
    {
        uiUIDecomposeBagItem.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Waits one update and forces a layout rebuild so rect sizes, such as the title width read
        // by UpdateBtnInfoPosition, are current.
        await new WaitForUpdate();
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.transform as RectTransform);
        uiUIDecomposeBagItem.InitUI();
        uiUIDecomposeBagItem.SetSelectAll(false);
        // The current targets are saved before they are replaced, so OnBeforeHide can restore
        // them.
        m_DefaultTechAniEndRectTran = GameEntity.FlyAnim.GetAnimTarget(AnimTargetEnum.Tech) as RectTransform;
        m_DefaultStoneAniEndRectTran = GameEntity.FlyAnim.GetAnimTarget(AnimTargetEnum.DivineStone) as RectTransform;
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.Tech, ui.BtnProficiencyLv.transform);
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.DivineStone, ui.StoneCount);
        updateDecomposeExp();
        UpdateBtnInfoPosition();
        UpdateStoneCount();
    }

    protected override ETTask OnBeforeHide()
    {
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.Tech, m_DefaultTechAniEndRectTran);
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.DivineStone, m_DefaultStoneAniEndRectTran);
        return base.OnBeforeHide();
    }

    private void UpdateDecomposePropCount(IEnumerable<GearInfo> gears)
    {
        // 经验道具数量
        double expCount = 0;
        // Entry 0 is shown as the exp prop and entry 1 as the stone; if the array has fewer
        // entries, the missing count stays 0 and its icon is hidden.
        var expPropDrengeInfos = BlueprintCfgHelper.GetGearsDecomposeGetProps(gears);
        if (expPropDrengeInfos.Length > 0)
        {
            expCount = expPropDrengeInfos[0].AwardPropCount;
        }

        ui.txtExpPropCount.SetText($"x{expCount.ConvertCurrencyFormatDynamic()}");
        var isExpPropEnough = expCount != 0;
        ui.imgExpProp.SetActive(isExpPropEnough);

        // 神石道具数量
        double stonePropCount = 0;
        if (expPropDrengeInfos.Length > 1)
        {
            stonePropCount = expPropDrengeInfos[1].AwardPropCount;
        }

        ui.txtStonePropCount.SetText($"x{stonePropCount.ConvertCurrencyFormatDynamic()}");
        var isStonePropEnough = stonePropCount != 0;
        ui.imgStoneProp.SetActive(isStonePropEnough);
    }

    // 更新熟练度经验
    private void updateDecomposeExp()
    {
        var bp = GameEntity.DataCtrl.Blueprint;
        var backpack = GameEntity.BackpackCtrl;
        var proficiencyLvData = BlueprintCfgHelper.GetShopProficiencyLvCfg(bp.GetProficiencyLv());

        // 这里的展示是指 分解时获得的经验道具和升级消耗的经验道具一样。
        var currentCount = backpack.GetPropsCount(proficiencyLvData.UpgradeNeedPropIds[0]);
        var exp = proficiencyLvData.UpgradeNeedPropNums[0];

        ui.PropProgress.SetValue((float)(currentCount / exp));
        ui.UpgradeNeedPropCount.SetText($"{currentCount}/{exp}");
    }

    private void UpdateProficiencyBtn()
    {
        ui.txtProficiencyLv.SetText($"Rank {GameEntity.DataCtrl.Blueprint.GetProficiencyLv()}");
        ui.LvReddot.SetActive(BlueprintCfgHelper.IsShopProficiencyLvCanUpgrade());
    }

    void UpdateBtnInfoPosition()
    {
        float w = ui.txtTittle_MyText.rectTransform.rect.width;
        float width = ui.BtnInfo.GetComponent<RectTransform>().rect.width;
        // Anchored x is half the title width plus half the button width plus 20; for example, 300
        // and 60 give 200.
        ui.BtnInfo.GetComponent<RectTransform>().SetAnchoredPosX(w / 2 + width / 2 + 20);
    }

    void UpdateStoneCount()
    {
        // Below level 100 this method changes nothing, and it never hides the node.
        if (GameEntity.DataCtrl.Blueprint.GetLv() >= 100)
        {
            ui.StoneCount.SetActive(true);
            var count = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.DivineStone);
            ui.txtCount.SetCurrencyCountText(count);
        }
    }

    //熟练度等级
    private void BtnProficiencyLv()
    {
        GameEntity.UICtrl.OpenWindow<UITechnicLevelWindow>();
    }

    private void OnBtnInfoClick()
    {
        GameEntity.UICtrl.OpenWindow<UIDisassemblyDetailWindow>();
    }

    public RectTransform GetFingerPos()
    {
        return uiUIDecomposeBagItem.GetFinger();
    }

    #region Event

    [EventBinding(GameEventDefines.Blueprint_ProficiencyLv_Change)]
    [EventBinding(GameEventDefines.Blueprint_ProficiencyLv_UpgradeEnd)]
    [EventBinding(GameEventDefines.Blueprint_ProficiencyLv_UpgradeStart)]
    [EventBinding(GameEventDefines.Event_ProficiencyLvMaterialNumChanged)]
    private void OnProficiencyLvChange(BaseEventArgs args)
    {
        UpdateProficiencyBtn();
        updateDecomposeExp();
        UpdateStoneCount();
    }

    #endregion
}
