/*
 * Shows the blueprint shop rank promotion panel. On awake it binds an info item and a condition
 * item to child views. After each show it refreshes both items together. The promotion button
 * starts a rank upgrade once every check passes. A local upgrading flag links the click handler to
 * the event handlers: data-change events are ignored from the click until the upgrade-end event
 * refreshes the view and clears the flag.
 */
using Dortario.Framework;
using System;
using UnityEngine;
using ET;


[UIWindowConfigBindingAttribute(72)]
public class UIBlueprintRankPromotionWindow : UIWindow
{
    [UIViewBindingAttribute]
    uiUIBlueprintRankPromotionWindow ui;

    UIBlueprintRankPromotionInfoItem uiUIBlueprintRankPromotionInfoItem = new UIBlueprintRankPromotionInfoItem();
    UIBlueprintRankPromotionConditionItem uiUIBlueprintRankPromotionConditionItem = new UIBlueprintRankPromotionConditionItem();

    Text2DOutline promotionBtnDescOutline;

    /// <summary>
    /// Set only by a click that reaches StartUpgradeRank and cleared only in OnRankPromoteSucc;
    /// while it is true, OnUpgradeRank skips its refresh.
    /// </summary>
    bool isRankUpgrading;
    protected override async ETTask OnAwake()
    {
        await uiUIBlueprintRankPromotionInfoItem.Awake(ui.uiUIBlueprintRankPromotionInfoItem, this);
        await uiUIBlueprintRankPromotionConditionItem.Awake(ui.uiUIBlueprintRankPromotionConditionItem, this);

        promotionBtnDescOutline = ui.PromotionBtnDesc.GetComponent<Text2DOutline>();

        ui.CloseBtn.AddListener(ToCloseWindow);
        ui.PromotionBtn.onClick.AddListener(OnPromotionBtnClick);
    }

    protected override void OnDestroy()
    {
        uiUIBlueprintRankPromotionInfoItem.Destroy();
        uiUIBlueprintRankPromotionConditionItem.Destroy();  
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Resets the info item's displayed rank before the window appears; the full refresh waits
        // until OnAfterShow.
        uiUIBlueprintRankPromotionInfoItem.SetDispRank2Default();
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
        RefreshUI();
    }
    void RefreshUI()
    {
        if (BlueprintCfgHelper.IsShopRankMax())
        {
            ui.Bottom.gameObject.SetActive(false);
        }
        else
        {
            ui.Bottom.gameObject.SetActive(true);
        }

        uiUIBlueprintRankPromotionInfoItem.RefreshUI();
        uiUIBlueprintRankPromotionConditionItem.RefreshUI();

        RefreshButtonState();

        // Rebuilds the background layout at once so its size matches the just-toggled Bottom and
        // the refreshed items in this frame.
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Bg_Image.rectTransform);
    }

    void RefreshButtonState()
    {
        if (BlueprintCfgHelper.IsShopRankCanUpgrade()) {
            UIHelper.ResetBtnAndText2DOutline(ui.PromotionBtn,new Text2DOutline[] { promotionBtnDescOutline });
        }
        else {
            UIHelper.SetBtnAndText2DOutlineGray(ui.PromotionBtn, new Text2DOutline[] { promotionBtnDescOutline });
        }
    }

    void OnPromotionBtnClick()
    {
        int curRank = GameEntity.DataCtrl.Blueprint.GetRank();
        var bpEntity = GameEntity.Blueprint;

        if (BlueprintCfgHelper.IsShopRankMax())
        {
            return;
        }
        if (GameEntity.DataCtrl.Blueprint.IsRankUpgrading())
        {
            return;
        }
        // Both checks are read first so the tip names the exact blocker: neither met gives
        // Tips_22, tasks unfinished gives Tips_21, experience not full gives Tips_20.
        bool isAllTaskCompleted = BlueprintCfgHelper.IsShopRankTaskAllCompleted(curRank);
        bool isExpFull = BlueprintCfgHelper.IsShopExpFull();
        if (!isAllTaskCompleted && !isExpFull) {
            GameEntity.TipCtrl.Tip("Tips_22");
            return;
        }

        if (!isAllTaskCompleted)
        {
            GameEntity.TipCtrl.Tip("Tips_21");
            return;
        }

        if (!isExpFull)
        {
            GameEntity.TipCtrl.Tip("Tips_20");
            return;
        }

        // A click that passes every earlier check but fails this one returns with no tip and
        // leaves the flag unset.
        if (!BlueprintCfgHelper.IsShopLvMaxWithLimit()) {
            return;
        }

        isRankUpgrading = true;
        //启动升级.
        GameEntity.Blueprint.StartUpgradeRank();
    }

    [EventBindingAttribute("ShopRankTask_StatusChange")]
    [EventBindingAttribute("ShopRankTask_ProgressUpdate")]
    [EventBindingAttribute("Bluprint_ShopExp_Change")]
    [EventBindingAttribute("ShopRankTask_Refresh")]
    [EventBindingAttribute("ShopRankTask_AfterGetTaskAward")]
    void OnUpgradeRank(BaseEventArgs args)
    {
        if (isRankUpgrading) {
            return;
        }

        RefreshUI();
    }

    [EventBindingAttribute("Blueprint_ShopRank_UpgradeEnd")]
    void OnRankPromoteSucc(BaseEventArgs args)
    {
        // Refreshes directly, since RefreshUI does not read the flag, then clears the flag so
        // later task and experience events refresh the view again.
        GameEntity.UICtrl.OpenWindow<UIBlueprintRankPromotionResultWindow>(win =>
        {
            win.InitView();
        });
        RefreshUI();
        isRankUpgrading = false;
    }
}
