/*
 * Runs the settings window for automatic gear building. It builds two drawers of keyed items, one
 * for the blueprint cost per run and one for the minimum gear quality, and writes each choice into
 * GameEntity.AutoBuildGear.AutoBuildGear. OnAwake wires the buttons, creates both item sets and
 * the quality display item, then RefreshUI applies defaults through the CurNum and CurQuality
 * setters, which need those items to exist. The two drawers close each other through the
 * Blueprint_AutoWindowOpenDrawer event, which the window both raises and handles. A countdown
 * label follows the remaining auto-build time and refreshes on Blueprint_AutoBuildCountDownChange.
 */
using Dortario.Framework;
using Dortario.PB;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[UIWindowConfigBinding(152)]
public class UIAutoBuildGearWindow : UIWindow
{
    #region ui组件引用与缓存

    [UIViewBinding]
    private uiUIAutoBuildGearWindow ui;

    /// <summary>
    /// Local copy of the higher-income preference. It starts true to match the value RefreshUI
    /// pushes to the auto-build system, and OnClickToggle flips both together.
    /// </summary>
    private bool isChooseHigherIncome = true;

    #endregion
    #region 参数

    /// <summary>
    /// Array order sets the drawer order and the default, because RefreshUI selects the first
    /// entry.
    /// </summary>
    private EquipQuality[] qualityArray = new EquipQuality[] { EquipQuality.Normal1, EquipQuality.Rare1, EquipQuality.Epic1, EquipQuality.Legendary1, EquipQuality.Exotic1, EquipQuality.Antiquity1, EquipQuality.Tale1, EquipQuality.Relic1 };

    #region itemsDict and Item Height
    /// <summary>
    /// 品质 item
    /// </summary>
    private Dictionary<EquipQuality, UIQualityItem> qualityItems = new Dictionary<EquipQuality, UIQualityItem>(12);
    /// <summary>
    /// 当前品质
    /// </summary>
    private EquipQuality curQuality = EquipQuality.Normal1;

    /// <summary>
    /// 次数 item
    /// </summary>
    private Dictionary<int, UIAutoExploreNumItem> numItems = new Dictionary<int, UIAutoExploreNumItem>(12);
    /// <summary>
    /// 当前蓝图消耗数量
    /// </summary>
    private int[] displayNumsList = new int[0];

    private const int QUALITY_ITEM_HEIGHT = 55;
    /// <summary>
    /// 用于在 品质抽屉打开时进行显示
    /// </summary>
    private UIQualityItem displayQualityItem;
    #endregion

    private bool isQualityDrawerOpen = false;
    private bool isNumDrawerOpen = false;

    /// <summary>
    /// The setter moves the highlight from the old item to the new one, stores the choice in the
    /// auto-build system and repaints the display item. Both qualities must be keys of qualityItems
    /// and displayQualityItem must already exist, otherwise the indexer or UpdateQuality throws.
    /// </summary>
    private EquipQuality CurQuality
    {   //安全的获取数据与设置抽象
        get => curQuality;
        set
        {   //当品质更新时， 需要进行的操作
            qualityItems[curQuality].SelectItem(false);
            curQuality = value;
            qualityItems[curQuality].SelectItem(true);
            GameEntity.AutoBuildGear.AutoBuildGear.SetMinimumGearQuality(value);
            UpdateQuality();
        }
    }

    private bool IsSubscriptionWeeklyCard => GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard;

    /// <summary>
    /// Not cached: each read asks the auto-build system, so the window shows the cost stored there.
    /// </summary>
    private int curNum => GameEntity.AutoBuildGear.AutoBuildGear.GetBlueprintCost();
    private int CurNum
    {
        get => curNum;
        set
        {
            // Deselects the item for the cost held before the change, read from the system. The
            // new cost is then stored, and UpdateBlueprintCount highlights the item for the value
            // read back, so both costs must be keys of numItems.
            numItems[curNum].SelectItem(false);
            GameEntity.AutoBuildGear.AutoBuildGear.SetBlueprintCost(value);
            UpdateBlueprintCount();
        }
    }

    #endregion
    #region 生命周期
    protected override async ETTask OnAwake()
    {
        ui.btnChoosHigherIncome.AddListener(OnClickToggle);
        ui.CloseBtn.AddListener(ToCloseWindow);
        ui.startBtn.AddListener(onClickStart);
        ui.BtnQuality.AddListener(OnClickQualityDrawer);
        ui.obtainBtn.AddListener(TryObtainPrivilege);
        ui.BtnNum.AddListener(OnClickNumDrawer);

        ///初始化 次数
        displayNumsList = BlueprintCfgHelper.GetAutoBuildCost();
        // Order matters: the number drawer needs displayNumsList loaded first, and RefreshUI comes
        // last because its setters touch items from all three creation steps.
        await InitNumDrawer();
        ///初始化 品质
        await InitQualityDrawer();
        await InitItemOnQualityDrawer();

        RefreshUI();
    }

    /// <summary>
    /// The window creates these elements, so it destroys them itself. displayQualityItem uses ?.
    /// because it is only assigned after its async creation completes.
    /// </summary>
    protected override void OnDestroy()
    {
        //销毁 item
        foreach (var item in qualityItems.Values)
        {
            item.Destroy();
        }
        displayQualityItem?.Destroy();
        qualityItems.Clear();

        foreach (var item in numItems.Values)
        {
            item.Destroy();
        }
        numItems.Clear();
    }

    /// <summary>
    /// Runs on each show, unlike OnAwake, so both drawers start closed however the window was left.
    /// </summary>
    protected override async ETTask OnBeforeShow(object[] args)
    {
        ///初始隐藏抽屉
        ui.NListNode.SetActive(false);
        ui.QListNode.SetActive(false);
        ///重置抽屉关闭状态
        isQualityDrawerOpen = false;
        isNumDrawerOpen = false;
    }

    /// <summary>
    /// Applies defaults: the first listed cost and the first quality. This replaces the unlocked
    /// cost picked in InitNumDrawer, and an empty displayNumsList throws at index 0.
    /// </summary>
    private void RefreshUI()
    {
        UpdateQuality();
        RefreshAD();
        //刷新 收益优先 数据状态
        GameEntity.AutoBuildGear.AutoBuildGear.SetIsNeedHigherIncomeGear(true);
        //刷新次数
        CurNum = displayNumsList[0];
        //刷新品质
        CurQuality = qualityArray[0];
        //刷新倒计时
        updateAutoBuildTime();
    }
    #endregion
    #region 订阅刷新
    private void RefreshAD()
    {
        // The purchase prompt is hidden while the weekly card subscription is active.
        ui.BuyPrivilegeNode.SetActive(!IsSubscriptionWeeklyCard);
    }

    #endregion
    #region 设置次数
    private void UpdateBlueprintCount()
    {
        numItems[CurNum].SelectItem(true);
        ui.NumDisplay.text = CurNum.ToString();
    }
    #endregion
    #region 倒计时
    private void updateAutoBuildTime()
    {
        if (GameEntity.AutoBuildGear.HaveAutoBuildTime)
        {
            ui.txtCountDown.SetActive(true);
            // Remaining time is the end time minus now, and its TotalSeconds goes to the formatter
            // for the Preference_4 text. For example, 90 seconds left is passed as 90.
            var sec = GameEntity.DataCtrl.Blueprint.GetAutoBuildEndTime() - GameEntity.DateTime.Now;
            ui.txtCountDown.SetTextID("Preference_4", TimeFormatUtils.ToString(sec.TotalSeconds));
        }
        else
        {
            ui.txtCountDown.SetActive(false);
        }
    }
    #endregion
    #region 设置品质
    /// <summary>
    /// Reads the field rather than the setter, so it only repaints: it highlights the current item
    /// and shows the quality without stars on the display item.
    /// </summary>
    private void UpdateQuality()
    {
        qualityItems[curQuality].SelectItem(true);
        displayQualityItem.InitItemWithoutStar(curQuality);
    }
    #endregion
    #region U图元素的初始化与抽屉大小设置
    /// <summary>
    /// 初始化蓝图消耗次数
    /// </summary>
    /// <returns></returns>
    private async ETTask InitNumDrawer()
    {
        foreach (var num in displayNumsList)
        {
            // A cost already present ends the whole method, not just this entry, so later costs,
            // the default pick and the resize are skipped. A repeat call after a finished one
            // therefore does nothing.
            if (numItems.ContainsKey(num))
            {
                return;
            }
            UIAutoExploreNumItem item = await GameEntity.UICtrl.CreateElement<UIAutoExploreNumItem>(ui.NumContent.transform, "Assets/ResBundles/Prefabs/UI/Explore/AutoExplore/UIAutoExploreNumItem.prefab");

            numItems.Add(num, item);
            item.InitItem(num, AutoNumItemEnum.AutoBuild);
            // Each listener captures its own num. A locked cost shows the lock tip of the system
            // that unlocks it, and a cost above the RandomPrint stock (e.g. stock 3, cost 5) shows
            // a shortage tip. Only an accepted cost is stored and closes the drawer.
            item.transform.GetComponent<ButtonPress>().AddListener(delegate
            {
                if (!BlueprintCfgHelper.IsCostUnlock(num))
                {
                    var sysID = BlueprintCfgHelper.GetSysIDByBlueprintCost(num);
                    GameEntity.TipCtrl.SystemLockTip((SystemIDEnum)sysID);
                    return;
                }
                if (GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.RandomPrint) < num)
                {
                    GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Tips_1", GameEntity.LanguageCtrl.GetById("propsName47")));
                    return;
                }
                CurNum = num;
                ///自动关闭抽屉
                ui.NListNode.SetActive(false);
                isNumDrawerOpen = false;
            });
        }

        //初始选择一个系统数值对应的蓝图消耗
        foreach (var item in displayNumsList)
        {
            // Picks the first unlocked cost in list order. If none is unlocked, the cost the
            // system already held stays.
            if (BlueprintCfgHelper.IsCostUnlock(item))
            {
                CurNum = item;
                break;
            }
        }

        AdjustNumDrawerSize();
    }
    /// <summary>
    /// 匹配抽屉尺寸
    /// </summary>
    private void AdjustNumDrawerSize()
    {
        // Allows one 60-unit row per item plus one extra row, so 4 costs give 60 * 5 = 300.
        // sizeDelta is only written when the height differs.
        float drawerHeight = 60 * (numItems.Count + 1);
        RectTransform drawerRect = ui.NListNode.GetComponent<RectTransform>();
        var size = drawerRect.sizeDelta;
        if (size.y != drawerHeight)
        {
            size.y = drawerHeight;
            drawerRect.sizeDelta = size;
        }
    }
    /// <summary>
    /// 初始化品质抽屉
    /// </summary>
    private async ETTask InitQualityDrawer()
    {
        foreach (var quality in qualityArray)
        {
            // Entries whose underlying enum value is 0 get no item.
            if (quality == 0) continue;
            // As in the number drawer, an existing key ends the whole method and skips
            // AdjustQualityDrawerSize.
            if (qualityItems.ContainsKey(quality))
            {
                return;
            }
            UIQualityItem item = await GameEntity.UICtrl.CreateElement<UIQualityItem>(ui.QualityContent.transform, "Assets/ResBundles/Prefabs/UI/Explore/AutoExplore/UIQualityItem.prefab");

            qualityItems.Add(quality, item);
            //构建item
            item.InitItemWithoutStar(quality);
            // Each listener captures its own quality. Choosing applies it through CurQuality and
            // closes the drawer, with no lock or stock check.
            item.transform.GetComponent<ButtonPress>().AddListener(delegate
            {
                ///设置数值
                CurQuality = quality;
                ///自动关闭抽屉
                ui.QListNode.SetActive(false);
                isQualityDrawerOpen = false;
            });
        }

        AdjustQualityDrawerSize();
    }

    private async ETTask InitItemOnQualityDrawer()
    {
        //初始化收取显示的一个 item
        if (displayQualityItem == null)
        {
            // Created once into ItemDisplayNode from the same prefab as the drawer items. It shows
            // the chosen quality outside the drawer list.
            displayQualityItem = await GameEntity.UICtrl.CreateElement<UIQualityItem>(ui.ItemDisplayNode.transform, "Assets/ResBundles/Prefabs/UI/Explore/AutoExplore/UIQualityItem.prefab");
        }
    }
    /// <summary>
    /// 匹配抽屉尺寸
    /// </summary>
    private void AdjustQualityDrawerSize()
    {
        // Uses the same sizing as the number drawer, so 8 quality entries, none skipped, give 60 *
        // 9 = 540.
        float drawerHeight = 60 * (qualityItems.Count + 1);
        RectTransform drawerRect = ui.QListNode.GetComponent<RectTransform>();
        var size = drawerRect.sizeDelta;
        if (size.y != drawerHeight)
        {
            size.y = drawerHeight;
            drawerRect.sizeDelta = size;
        }
    }
    #endregion
    #region 设置是否有更高收益时的选择
    private void OnClickToggle()
    {
        isChooseHigherIncome = !isChooseHigherIncome;
        ui.imgChoosHigherIncome.SetActive(isChooseHigherIncome);
        GameEntity.AutoBuildGear.AutoBuildGear.SetIsNeedHigherIncomeGear(isChooseHigherIncome);
    }
    #endregion
    #region 交互接口
    /// <summary>
    /// Only checks that at least one RandomPrint blueprint is held, not that the stock covers the
    /// chosen cost. On success it starts building and closes the window.
    /// </summary>
    private void onClickStart()
    {
        //检查玩家是否存在可用的蓝图
        if (GameEntity.DataCtrl.Blueprint.GetRandomPrintNum() > 0)
        {
            GameEntity.AutoBuildGear.StartAutoBuild();
            ToCloseWindow();
            return;
        }
        GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Tips_1", GameEntity.LanguageCtrl.GetById("propsName47")));
    }
    private void OnClickNumDrawer()
    {
        isNumDrawerOpen = !isNumDrawerOpen;
        ui.NListNode.SetActive(isNumDrawerOpen);
        // Raised whether the drawer opened or closed. OnDrawerChange receives 1 and closes the
        // quality drawer, so at most one drawer stays open.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Blueprint_AutoWindowOpenDrawer", 1));
    }
    private void TryObtainPrivilege()
    {
        if (IsSubscriptionWeeklyCard) return;
        GameEntity.UICtrl.OpenWindow<UIPrivilegeWindow>();
    }
    private void OnClickQualityDrawer()
    {
        isQualityDrawerOpen = !isQualityDrawerOpen;
        ui.QListNode.SetActive(isQualityDrawerOpen);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Blueprint_AutoWindowOpenDrawer", 2));
    }
    #endregion
    #region 事件响应
    [EventBinding("Blueprint_AutoWindowOpenDrawer")]
    private void OnDrawerChange(BaseEventArgs args)
    {
        // 1 means the number drawer was toggled and 2 the quality drawer, and each closes the
        // other drawer. Any other payload type or value is ignored.
        if (!(args is EventArgsOne<int> eventArgs)) return;
        if (eventArgs.param1 == 1)
        {
            ui.QListNode.SetActive(false);
            isQualityDrawerOpen = false;
        }
        else if(eventArgs.param1 == 2)
        {
            ui.NListNode.SetActive(false);
            isNumDrawerOpen = false;
        }
    }
    [EventBinding("Blueprint_AutoBuildCountDownChange")]
    private void AutoBuildCountDownChange(BaseEventArgs args)
    {
        // Recomputes the countdown text whenever the system reports a change.
        updateAutoBuildTime();
    }
    #endregion
}
