/*
 * Offers one terrain upgrade for immediate purchase, either with diamonds or by watching an ad.
 * InitView picks the upgrade for the current terrain. UpdateShowState then decides which button is
 * visible, UpdateUpgradeInfo fills in the icon, name and description, and UpdateCostDiamond writes
 * the price. The chosen id is kept in currUpgradeId, and any negative value makes every update
 * method return early. Currency and revenue events re-run the state and price updates, and both
 * buttons end in AddUpgrade, which hands the id to GameEntity.Terrain.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UITerrainUpgradeImmediatelyGetItem : UIElement
{
    [UIViewBinding()]
    private uiUITerrainUpgradeImmediatelyGetItem ui;

    private int currUpgradeId = -1;
    Text2DOutline diamondOutline;

    protected override async ETTask OnAwake()
    {
        ui.AddUpgradeBtn_ButtonPress.AddListener(OnAddUpgradeBtnClick);
        ui.WatchAdBtn.AddListener(OnSuccWatchAd);

        diamondOutline = ui.CostCount_MyText.GetComponent<Text2DOutline>();
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(int upgradeId)
    {
        currUpgradeId = upgradeId;
        // The id from TerrainCfgHelper.GetRemainMinCostTerrainUpgradeId for the current terrain
        // overwrites the argument, and a negative result hides the whole element.
        currUpgradeId = TerrainCfgHelper.GetRemainMinCostTerrainUpgradeId(GameEntity.Terrain.CurrentTerrainId);
        if (currUpgradeId < 0)
        {
            ui.gameObject.SetActive(false);
            return;
        }

        UpdateShowState();
        UpdateUpgradeInfo();
        UpdateCostDiamond();
    }

    private void UpdateShowState()
    {
        // On activity terrains, or for ids missing from the current terrain's config, the previous
        // visibility is left untouched.
        if (currUpgradeId < 0 || GameEntity.Terrain.IsActivityTerrain)
            return;

        if (!TerrainCfgHelper.IsExistTerrainUpgrade(GameEntity.Terrain.CurrentTerrainId, currUpgradeId))
        {
            return;
        }

        var curUpgradeCfg = TerrainCfgHelper.GetTerrainUpgrade(GameEntity.Terrain.CurrentTerrainId, currUpgradeId);

        // The element only appears when the upgrade ad is unlocked and the player cannot afford
        // the upgrade's coin price; with enough coins it is hidden.
        bool isUnlockWatchAd = TerrainCfgHelper.IsUnlockTerrinUpgradeAd() && !GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Coin, curUpgradeCfg.NeedCoin);
        bool isCanWatchAd = TerrainCfgHelper.IsCanWatchTerrainUpgradeAd(GameEntity.Terrain.CurrentTerrainId);

        double curCostDiamond = TerrainCfgHelper.GetTerrainUpgradeDiamondCostCount(GameEntity.Terrain.CurrentTerrainId, currUpgradeId);
        bool isEnough = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, curCostDiamond);

        ui.gameObject.SetActive(isUnlockWatchAd);
        // When the element is visible, exactly one of the two buttons shows: the ad button while
        // an ad can be watched, otherwise the diamond button.
        ui.WatchAdBtn.gameObject.SetActive(isUnlockWatchAd & isCanWatchAd);
        ui.AddUpgradeBtn_ButtonPress.gameObject.SetActive(isUnlockWatchAd && !isCanWatchAd);

        // Graying only changes the look; the purchase still depends on CostProps in
        // OnAddUpgradeBtnClick.
        if (isEnough)
        {
            UIHelper.ResetBtnAndText2DOutline(ui.AddUpgradeBtn_ButtonPress, diamondOutline);
        }
        else
        {
            UIHelper.SetBtnAndText2DOutlineGray(ui.AddUpgradeBtn_ButtonPress, diamondOutline);
        }
    }

    private void UpdateUpgradeInfo()
    {
        if (currUpgradeId < 0)
        {
            return;
        }
        var curUpgradeCfg = TerrainCfgHelper.GetTerrainUpgrade(GameEntity.Terrain.CurrentTerrainId, currUpgradeId);

        ui.UpgradeItemIcon.SetSpritePath(TerrainCfgHelper.GetTerrainUpgradeIconPath(currUpgradeId));

        if (curUpgradeCfg.Type == TerrainUpgradeType.HireNewEmployee)
        {
            string empName = EmployeeCfgHelper.GetEmployeeName((int)curUpgradeCfg.Params_1);
            ui.UpgradeItemName.SetText(empName);
        }
        else
        {
            ui.UpgradeItemName.SetTextID(curUpgradeCfg.Name);
        }
        ui.UpgradeItemDesc.SetTextID(curUpgradeCfg.GetDesc());
    }

    private void UpdateCostDiamond()
    {
        if (currUpgradeId < 0)
        {
            return;
        }

        if (GameEntity.Terrain.IsActivityTerrain)
        {
            return;
        }

        if (!TerrainCfgHelper.IsExistTerrainUpgrade(GameEntity.DataCtrl.TerrainData.CurrentScene, currUpgradeId))
        {
            return;
        }

        ui.CostCount_MyText.SetCurrencyCountText(TerrainCfgHelper.GetTerrainUpgradeDiamondCostCount(GameEntity.DataCtrl.TerrainData.CurrentScene, currUpgradeId));

        // The text is rebuilt first and then the button image, so the button resizes to fit a
        // price string of a new length.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.CostCount_MyText.rectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.AddUpgradeBtn_ButtonPress.image.rectTransform);
    }

    private void OnAddUpgradeBtnClick()
    {
        double needCostDiamond = TerrainCfgHelper.GetTerrainUpgradeDiamondCostCount(GameEntity.Terrain.CurrentTerrainId, currUpgradeId);
        // The upgrade is granted and the spend is tracked only when the diamonds were actually
        // deducted.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needCostDiamond))
        {
            AddUpgrade();
            GameEntity.EventTrackCtrl.Event_gem_cost(ETCostDiamondType.gem_cost8, needCostDiamond);
        }
    }

    private void OnSuccWatchAd()
    {
        AddUpgrade(true);
    }

    void AddUpgrade(bool isWatchAd = false)
    {
        // When the saving pot is open, the fly-diamond effect starts from whichever button was
        // pressed.
        if (GameEntity.DataCtrl.SavingPot.IsOpen())
        {
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_SavingPot_FlyDiamond",
                isWatchAd ? ui.WatchAdBtn.transform.position : ui.AddUpgradeBtn_ButtonPress.transform.position));
        }
        // isWatchAd tells the terrain whether this purchase came from an ad.
        GameEntity.Terrain.AddUpgrade(currUpgradeId, isWatchAd);
    }

    [EventBinding("Event_Money_Change")]
    void OnCostDiamondChange(BaseEventArgs args)
    {
        // A change in the coin balance can cross the upgrade's coin price, which flips the
        // element's visibility.
        UpdateShowState();
    }

    /// <summary>
    /// 造价可能变化时消息监听
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_OnDeviceBuild")]
    [EventBinding("Event_OnDeviceUpgradeLvl")]
    [EventBinding("Event_OnTechnologyUpgraded")]
    [EventBinding("Event_OnDeviceProfitUpdated")]

    void OnRevenueChange(BaseEventArgs args)
    {
        // These events may change the diamond price, so only the price text is redone.
        UpdateCostDiamond();
    }

    [EventBinding("Event_Diamond_Change")]
    void OnDiamondCountChange(BaseEventArgs args)
    {
        // A diamond change affects both the gray state of the button and the displayed price.
        UpdateShowState();
        UpdateCostDiamond();
    }
}
