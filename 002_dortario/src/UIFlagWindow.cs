/*
 * Hosts the flag screen: it awakens the short-info panel and the flag list as child elements,
 * shows the Thread and GoldThread balances, and drives the equip and upgrade buttons. The list is
 * awaited before any button is wired and before the fast-buy banner is set up, and the first full
 * redraw runs only after all of that. Later changes arrive as named events, and each handler
 * refreshes only the parts that event affects, while the child elements listen for their own
 * events. Hiding the window resets the shared UI selection in GameEntity.Flag.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System.Runtime.CompilerServices;
using UnityEngine.UI;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UIFlagWindow)]
public class UIFlagWindow : UIWindow
{
    [UIViewBinding] private uiUIFlagWindow ui;
    private UIFlagShortInfoItem flagShortInfoItem = new UIFlagShortInfoItem();
    private UIAllFlagsItem allFlagsItem = new UIAllFlagsItem();    
    /// <summary>
    /// The fast-buy banner is bound by its path under #MainContent and set to the same store
    /// product that the Thread button jumps to.
    /// </summary>
    private UICommonFastBuyBannerItem uiCommonFastBuyBannerItem = new UICommonFastBuyBannerItem(); // 快捷购买模块
        
    /// <summary>
    /// Text and outline colours for the level-up cost: the white pair when Thread covers the cost,
    /// the red pair when it does not.
    /// </summary>
    private readonly Color Color_TxtUpgrade_White = ColorUtils.HexToColor("FFFFFF");
    private readonly Color Color_OutlineUpgrade_White = ColorUtils.HexToColor("6A471E");
    private readonly Color Color_TxtUpgrade_Red = ColorUtils.HexToColor("FC5A55");
    private readonly Color Color_OutlineUpgrade_Red = ColorUtils.HexToColor("661D1B");

    #region 属性

    private int curLv => GameEntity.DataCtrl.Flag.GetLv();
    private int curRank => GameEntity.DataCtrl.Flag.GetRank();
    private int usingFlagId => GameEntity.DataCtrl.Flag.GetUsingFlag();
    private int selectFlagId => GameEntity.Flag.UISelectFlagId;
    /// <summary>
    /// True when the rank could be raised if cost were ignored. It decides whether the upgrade
    /// button acts as a rank upgrade or a level upgrade.
    /// </summary>
    private bool isCanUpgradeRank => FlagCfgHelper.IsFlagCanUpgradeRankRegardlessCost();

    #endregion

    #region UnityEngine生命周期

    protected override async ETTask OnAwake()
    {
        // The short-info panel is started without awaiting, unlike the flag list, which is awaited
        // before any listener is added.
        flagShortInfoItem.Awake(ui.uiUIFlagShortInfoItem).Coroutine();
        await allFlagsItem.Awake(ui.uiUIAllFlagsItem);

        ui.BtnClose.AddListener(ToCloseWindow);
        ui.BtnThread.AddListener(BtnThread);
        ui.BtnGoldThread.AddListener(BtnGoldThread);
        ui.BtnRankDetail.AddListener(BtnRankDetail);
        ui.BtnEquip.AddListener(BtnEquip);
        ui.BtnUpgrade.AddListener(BtnUpgrade);
	    
        // The null-conditional passes null to Awake when the banner node is absent, instead of
        // failing on this line.
        await uiCommonFastBuyBannerItem.Awake(transform.Find("#MainContent/#UICommonFastBuyBannerItem#")?.gameObject);
        uiCommonFastBuyBannerItem.InitView(StoreProductEnum.ws_purchase_currency_6);
        
        InitView();
    }

    protected override void OnDestroy()
    {
        flagShortInfoItem.Destroy();
        allFlagsItem.Destroy();
    }

    protected async override ETTask OnAfterHide()
    {
        GameEntity.Flag.ResetUISelectFlagId();
    }

    #endregion

    private void InitView()
    {
        UpdateUI();
    }

    #region 更新显示

    private void UpdateUI()
    {
        UpdateProp();
        flagShortInfoItem.UpdateUI();
        allFlagsItem.UpdateUI();
        UpdateBtns();
    }

    /// <summary>
    /// * 更新货币相关显示
    /// </summary> 
    private void UpdateProp() 
    {
        UpdateThread();
        UpdateGoldThread();
    }

    private void UpdateThread() 
    {
        ui.txtThreadNum.SetCurrencyCountText(GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.Thread));
    }

    private void UpdateGoldThread() 
    {
        ui.txtGoldThreadNum.SetCurrencyCountText(GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.GoldThread));
    }

    #endregion
    /// <summary>
    /// * 更新按钮显示
    /// </summary> 
    private void UpdateBtns() 
    {
        UpdateEquipBtn();
        UpdateUpgradeBtn();
    }

    /// <summary>
    /// 更新装备按钮
    /// </summary> 
    private void UpdateEquipBtn() 
    {
        bool isDressed = GameEntity.DataCtrl.Flag.IsDressedFlag();
        // The red dot depends only on whether any flag is dressed, so it can show even while the
        // button below is disabled.
        ui.btnEquipRedDot.SetActive(!isDressed);
        if (selectFlagId == usingFlagId)
        {
            ui.BtnEquip.interactable = false;
            UIHelper.SetBtnToColor(ui.BtnEquip, ButtonColor.Gray);
        }
        else
        {
            ui.BtnEquip.interactable = true;
            UIHelper.SetBtnToColor(ui.BtnEquip, ButtonColor.Blue);
        }
        // The text only differs when a flag is dressed and another flag is selected. When nothing
        // is dressed, or the equipped flag itself is selected, it shows Common_7.
        if (isDressed)
        {
            if (selectFlagId != usingFlagId)
            {
                ui.txtBtnEquip.SetTextID("Common_24");
            }
            else 
            {
                ui.txtBtnEquip.SetTextID("Common_7");

            }
        }
        else
        {
            ui.txtBtnEquip.SetTextID("Common_7");
        }
    }

    /// <summary>
    /// * 更新升级按钮
    /// </summary> 
    private void UpdateUpgradeBtn() 
    {
        // 已满级
        if (FlagCfgHelper.IsFlagLvMax())
        {
            // At max level the whole upgrade button is hidden, and neither of its child nodes is
            // changed.
            ui.BtnUpgrade.SetActive(false);
            return;
        }
        // 可进阶
        if (isCanUpgradeRank)
        {
            // The mode was chosen while ignoring cost, but the red dot uses the full check, so the
            // rank node can show without the dot.
            ui.BtnUpgradeRankNode.SetActive(true);
            ui.BtnUpgradeLvNode.SetActive(false);
            ui.btnUpgradeRedDot.SetActive(FlagCfgHelper.IsFlagCanUpgradeRank());
            return;
        }
        // 非进阶
        ui.BtnUpgradeRankNode.SetActive(false);
        ui.BtnUpgradeLvNode.SetActive(true);
        int cost = FlagCfgHelper.GetFlagUpgradeNeedThread(curLv);
        ui.txtUpgradeNeed.SetCurrencyCountText(cost);
        // The comparison is inclusive: with a cost of 500, a balance of 500 shows white and 499
        // shows red.
        if (GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.Thread) >= cost)
        {
            ui.txtUpgradeNeed.SetColor(Color_TxtUpgrade_White);
            ui.txtUpgradeNeed.GetComponent<Text2DOutline>().OutlineColor = Color_OutlineUpgrade_White;
        }
        else
        {
            ui.txtUpgradeNeed.SetColor(Color_TxtUpgrade_Red);
            ui.txtUpgradeNeed.GetComponent<Text2DOutline>().OutlineColor = Color_OutlineUpgrade_Red;
        }
    }

    #region UI事件
    private void BtnThread()
    {
        GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_currency_6);
    }

    private void BtnGoldThread() { }

    private void BtnRankDetail() 
    {
        GameEntity.UICtrl.OpenWindow<UIFlagDetailWindow>((UIFlagDetailWindow win) =>
        {
            win.InitView(selectFlagId);
        });
    }

    private void BtnEquip() 
    {
        GameEntity.Flag.ChangeUsingFlag(selectFlagId);
    }

    private void BtnUpgrade() 
    {
        // This uses the same cost-ignoring check as UpdateUpgradeBtn, so a click matches the mode
        // the button currently shows.
        if (FlagCfgHelper.IsFlagCanUpgradeRankRegardlessCost())
        {
            // 进阶升级 
            GameEntity.UICtrl.OpenWindow<UIFlagRankWindow>((UIFlagRankWindow win) =>
            {
                win.InitView(usingFlagId);
            });
            return;
        }
        int cost = FlagCfgHelper.GetFlagUpgradeNeedThread(curLv);
        // The level rises only when CostProps returns true for the Thread cost at the current
        // level; a false result leaves the level unchanged here.
        bool isEnough = GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Thread, cost);
        if (isEnough)
        {
            // 非进阶升级，直接升级
            GameEntity.Flag.UpradeLv();
        }
    }
    #endregion

    #region 事件驱动
    [EventBinding("Event_Thread_Change")]
    private void OnThreadChange(BaseEventArgs args) 
    {
        // The Thread balance affects both the counter and the cost colour on the upgrade button,
        // so both are redrawn.
        UpdateThread();
        UpdateUpgradeBtn();
    }

    [EventBinding("Event_GoldThread_Change")]
    private void OnGoldTreadChange(BaseEventArgs args)
    {
        UpdateGoldThread();
    }

    [EventBinding("Flag_Rank_Change")]
    private void OnFlagRankChange(BaseEventArgs args) 
    {
        UpdateUpgradeBtn();
    }

    [EventBinding("Flag_Lv_Change")]
    private void OnFlagLvChange(BaseEventArgs args) 
    {
        // Besides refreshing the button, a level-up opens the success window; the short-info panel
        // reacts to the same event with its own effect.
        UpdateUpgradeBtn();
        GameEntity.UICtrl.OpenWindow<UIFlagUpgradeSuccWindow>();
    }

    [EventBinding("Flag_UsingFlag_Change")]
    [EventBinding("Flag_UISelectFlag_Change")]
    private void OnEquipBtnShouldUpdate(BaseEventArgs args) 
    {
        // Only the equip button is redrawn here; the list and the info panel redraw through their
        // own bindings to these events.
        UpdateEquipBtn();
    }
    #endregion
}
