/*
 * Shows a scrolling list of per-level values for a manager, a renovated device or the upgrade-prop
 * ad, with the current level marked. Each public refresh method sets the title and header icon. It
 * then stores an id, the current and max level, and a function from (id, level) to the shown
 * value, and asks the circular scroll view for maxLv rows. The scroll view calls CircularCallBack
 * for each row object, which creates and caches one item per GameObject and fills it from the
 * stored fields. All cached items are destroyed with the window.
 */
using System.Collections.Generic;
using CircularScrollView;
using ET;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// path: UI/Manager/UIManagerProfitWindow
/// 升级经理/库存的加成详细数据
/// </summary>
[Dortario.Framework.UIWindowConfigBinding(114)]
public class UIManagerProfitWindow : Dortario.Framework.UIWindow
{
    [Dortario.Framework.UIViewBinding] private uiUIManagerProfitWindow ui;

    private UICircularScrollView mainSV;

    private int id;
    private int curLv;
    private int maxLv;

    /// <summary>
    /// Keyed by row GameObject because the circular scroll view reuses row objects; each object
    /// gets one item, created on first use.
    /// </summary>
    private Dictionary<GameObject, UIIPropProfitItem> profitItems = new Dictionary<GameObject, UIIPropProfitItem>();

    protected override async ETTask OnAwake()
    {
        mainSV = ui.ScrollRect.GetComponent<UICircularScrollView>();
        // Registers the row callback once; every later ShowList reuses it.
        mainSV.Init(CircularCallBack);
        ui.closeBtn.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        foreach (var item in profitItems.Values)
        {
            item.Destroy();
        }

        profitItems.Clear();
    }

    #region 刷新

    public void RefreshUIByManagerId(int managerId)
    {
        SetIconNode(ManagerCfgHelper.GetManagerCfg(managerId));
        RefreshUI(
            managerId,
            GameEntity.DataCtrl.Manager.GetManagerLv(managerId),
            ManagerCfgHelper.GetManagerMaxLv(managerId),
            ManagerCfgHelper.GetBuffMultuplier);

        UpdateTittleByManagerID(managerId);
    }

    public void RefreshUIByDeviceId(int deviceId)
    {
        SetIconNode(ManagerCfgHelper.GetManagerCfgByDeviceId(deviceId));
        RefreshUI(
            deviceId,
            GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceId),
            DeviceRenovateCfgHelper.GetDeviceMaxRenovateLv(deviceId),
            DeviceRenovateCfgHelper.GetDeviceRenovateIncomeMultiplier);

        UpdateTittle(deviceId);
    }

    public void RefreshUI4UpgradePropAd()
    {
        SetIconNode(null);

        // Prop ad list: there is no manager header icon, and the title is the name of the current
        // scene's upgrade prop.
        int propId = ActivityTerrainCfgHelper.GetUpgradePropId(GameEntity.DataCtrl.TerrainData.CurrentScene);
        ui.TitleText.SetText(GamePropCfgHelper.GetPropName(propId));

        curLv = GameEntity.DataCtrl.AdData.CurUpgradePropAdLv;
        maxLv = AdsCfgHelper.GetUpgradePropMaxLv();
        // The value per level is the reward count from that level's ad config; the id argument is
        // not used.
        GetMultiplierFunc = (a, lv) => { return AdsCfgHelper.GetUpgradePropCfg(lv).CurRewardNum; };
        mainSV.ShowList(maxLv, true);
    }

    private System.Func<int, int, double> GetMultiplierFunc;

    /// <summary>
    /// The fields are assigned before ShowList because the row callback reads them.
    /// </summary>
    private void RefreshUI(int id, int curLv, int maxLv, System.Func<int, int, double> GetMultiplierFunc)
    {
        this.id = id;
        this.curLv = curLv;
        this.maxLv = maxLv;

        this.GetMultiplierFunc = GetMultiplierFunc;
        mainSV.ShowList(maxLv, true);
    }

    private void UpdateTittle(int deviceId)
    {
        var productCfg = DeviceCfgHelper.GetProductCfgByDeviceId(deviceId);
        string Name = GameEntity.LanguageCtrl.GetById(productCfg.Name());
        bool IsElevator = DeviceCfgHelper.IsElevatorDevice(deviceId);
        ui.TitleText.SetDynamicText(DynamicTextEnum.UIManagerProfitWindow_1, IsElevator, Name);
    }

    /// <summary>
    /// 更新标题
    /// </summary>
    private void UpdateTittleByManagerID(int managerId)
    {
        var cfg = ManagerCfgHelper.GetManagerCfg(managerId);

        // Device managers get the product name plus the elevator flag, and patrol and merge
        // managers get fixed texts. Any other type leaves the title as it was.
        if (cfg.managerType == (int)ManagerType.Device)
        {
            var deviceId = ManagerCfgHelper.GetDeviceId(managerId);
            var productCfg = DeviceCfgHelper.GetProductCfgByDeviceId(deviceId);
            string Name = GameEntity.LanguageCtrl.GetById(productCfg.Name());
            bool IsElevator = DeviceCfgHelper.IsElevatorDevice(deviceId);
            ui.TitleText.SetDynamicText(DynamicTextEnum.UIManagerProfitWindow_1, IsElevator, Name);
        }
        else if (cfg.managerType == (int)ManagerType.Patrol)
        {
            ui.TitleText.SetDynamicText(DynamicTextEnum.UIManagerProfitWindow_2);
        }
        else if (cfg.managerType == (int)ManagerType.Merge)
        {
            ui.TitleText.SetTextID("Manager_28");
        }
    }

    #endregion

    #region 滚动列表

    private void CircularCallBack(GameObject go, int index)
    {
        async ETTask InitItem()
        {
            // The entry is added before awaiting Awake, so a repeat callback for the same object
            // during the await finds it instead of creating a second item.
            if (!profitItems.ContainsKey(go))
            {
                var item = new UIIPropProfitItem();
                profitItems.Add(go, item);
                await item.Awake(go, null);
            }

            var managerItem = profitItems[go];
            RefreshManagerItem(managerItem, index);
        }

        // Coroutine runs the task without awaiting it, so the callback returns to the scroll view
        // at once.
        InitItem().Coroutine();
    }

    private void RefreshManagerItem(UIIPropProfitItem item, int index)
    {
        // The row index is used as the level directly; the row whose index equals curLv is marked
        // current, e.g. index 4 when curLv is 4.
        int showLv = index;

        item.SetContent(showLv, GetMultiplierFunc(id, showLv), showLv == curLv);
    }

    #endregion

    /// <summary>
    /// 根据经理的类型不同 设置上方的标题Icon
    /// </summary>
    private void SetIconNode(Data_Manager cfg)
    {
        // A null cfg, as for the prop ad, hides both header icons.
        if (cfg == null)
        {
            ui.ItemBg.SetActive(false);
            ui.ItemBg2.SetActive(false);
            return;
        }

        // Device managers use ItemBg2 with SkillIcon2; all other types use ItemBg with SkillIcon.
        ui.ItemBg.SetActive(cfg.managerType != (int)ManagerType.Device);
        ui.ItemBg2.SetActive(cfg.managerType == (int)ManagerType.Device);

        if (cfg.managerType == (int)ManagerType.Device)
            ui.SkillIcon2.SetSpritePath(cfg.skillsIconPath);
        else
            ui.SkillIcon.SetSpritePath(cfg.skillsIconPath);
    }
}
