/*
 * One reusable row in a terrain upgrades list; it shows an upgrade's icon, name, description and
 * coin price, and buys the upgrade with coins. OnShow loads a Data_TerrainUpgrade into the row,
 * keeping it in curCfg and its id in m_TerrainUpgradeId, and rebinds the click handler. The coin
 * price lives in Upgrade_CostButton.Cost, which both the affordability check and the purchase
 * read. Coin change events recolor the button and toggle the red dot, and gear change events
 * refresh the icon for related device upgrades.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UITerrainUpgradesItem : UIElement
{
    [UIViewBindingAttribute()]
    private uiUITerrainUpgradesItem m_UIUI;


    public int m_TerrainUpgradeId;
    private Data_TerrainUpgrade curCfg;

    private Text2DOutline text2d;

    protected override async ETTask OnAwake()
    {
        // Suspends until the view binding has been assigned, since text2d is read from it; ??=
        // keeps a component that is already cached.
        await new WaitUntil(() => m_UIUI != null);
        text2d ??= m_UIUI.Price.GetComponent<Text2DOutline>();
    }

    protected override void OnDestroy()
    {
    }

    public async ETTask OnShow(Data_TerrainUpgrade cfg)
    {
        await new WaitForEndOfFrame();
        m_UIUI.Upgrade_Button.onClick.RemoveAllListeners(); //避免循环利用时写覆盖
        this.m_TerrainUpgradeId = cfg.UpgradeId;
        curCfg = cfg;
        // Cost must be set before UpdateUpgradeCostRedDotVisibility runs at the end, because that
        // method compares the coin balance against it.
        m_UIUI.Upgrade_CostButton.Cost = cfg.NeedCoin;
        UpdateIcon();
        UpdateName();
        m_UIUI.UpgradeDescription.SetText(cfg.GetDesc(), "");
        m_UIUI.Upgrade_Button.onClick.AddListener(OnClickUpgrade);
        m_UIUI.Price.SetCurrencyCountText(cfg.NeedCoin);

        UpdateUpgradeCostRedDotVisibility();
    }

    private void UpdateIcon()
    {
        m_UIUI.UpgradeIcon.SetSpritePath(TerrainCfgHelper.GetTerrainUpgradeIconPath(curCfg.UpgradeId), false);

        // The sub icon comes from the upgrade type's SubIconPath, not from the upgrade id.
        m_UIUI.SubIcon.SetSpritePath(TerrainCfgHelper.GetTerrainUpgradeType(curCfg.Type).SubIconPath);
    }

    void UpdateName()
    {
        if (curCfg.Type == TerrainUpgradeType.HireNewEmployee)
        {
            string empName = EmployeeCfgHelper.GetEmployeeName((int)curCfg.Params_1);
            m_UIUI.UpgradeName.SetText(empName);
        }
        else
        {
            m_UIUI.UpgradeName.SetTextID(curCfg.Name);
        }
    }

    void UpdateUpgradeCostRedDotVisibility()
    {
        bool isEnough = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Coin, m_UIUI.Upgrade_CostButton.Cost);
        // The red dot and a green button both mean the current coins cover the price; otherwise
        // the button turns gray.
        this.m_UIUI.RedDot.SetActive(isEnough);

        UpdateUpgradeBtn(isEnough);
    }

    private void UpdateUpgradeBtn(bool isEnough)
    {
        if (isEnough)
        {
            UIHelper.SetBtnToColorInCircScroll(m_UIUI.Upgrade_Button.image, ButtonColor.Green);
            text2d.SetText2DOutLineColorGreenInCircScroll();
        }
        else
        {
            UIHelper.SetBtnToColorInCircScroll(m_UIUI.Upgrade_Button.image, ButtonColor.Gray);
            text2d.SetText2DOutLineColorGrayInCircScroll();
        }
    }

    void OnClickUpgrade()
    {
        // CostProps must succeed before the saving pot event fires and the upgrade is added, so a
        // failed deduction does nothing.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Coin, m_UIUI.Upgrade_CostButton.Cost))
        {
            if (GameEntity.DataCtrl.SavingPot.IsOpen())
            {
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_SavingPot_FlyDiamond",
                    m_UIUI.Upgrade_Button.transform.position));
            }
            GameEntity.Terrain.AddUpgrade(this.m_TerrainUpgradeId);
        }
    }

    [EventBinding("Event_Currency_Change")]
    void OnCurrencyChanged(BaseEventArgs baseEventArgs)
    {
        // Inactive rows skip the refresh; they recheck their coins on the next OnShow.
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }
        // Only three-parameter currency args whose first value is Coin trigger a refresh.
        var args = baseEventArgs as EventArgsThree<CurrencyEnum, bool, double>;
        if (args == null)
        {
            return;
        }

        if (args.param1 == CurrencyEnum.Coin)
        {
            UpdateUpgradeCostRedDotVisibility();
        }
    }

    [EventBinding("Blueprint_Gear_DressedChange")]
    void OnDressedGearChange(BaseEventArgs args)
    {
        var eventArgs = args as EventArgsOne<int>;
        if (eventArgs != null)
        {
            if (curCfg == null)
            {
                return;
            }
            // Only speed and income upgrades target a device: Params_1 is read as that device id,
            // and the event's value is checked as a slot id against it.
            if (curCfg.Type == TerrainUpgradeType.DeviceSpeedAdd || curCfg.Type == TerrainUpgradeType.DeviceIncomeAdd)
            {
                var destDeviceId = (int)curCfg.Params_1;
                var destGearId = eventArgs.param1;
                var isRelated = BlueprintCfgHelper.IsDeviceIdRelatedToSlotId(destDeviceId, destGearId);
                if (isRelated)
                {
                    UpdateIcon();
                }
            }
        }
        
    }
}
