/*
 * Drives a bag panel that shows unequipped gear, blueprints, gear materials and gear fragments in
 * a recycling grid, next to the auto-build, random-blueprint and decompose buttons. OnBeforeShow
 * rebuilds the per-slot best-income map first, then the four sorted source lists and the padded
 * per-tab cell counts, and only then tells the scroll view how many cells to lay out. The scroll
 * view calls back once per cell: each cell GameObject gets a wrapper the first time it appears,
 * and the cell index is mapped into one of the lists according to the current tab. Attribute-bound
 * event handlers re-run parts of this pipeline when gear, prints, fragments or auto-build state
 * change, and a keyed one-second timer refreshes the auto-build countdown.
 */
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;


public class UIGearBagItem : UIElement
{
    public UIGearBagItem()
    {
    }

    [UIViewBinding]
    private uiUIGearBagItem ui;

    private UICircularScrollView gearSV;

    private BagSelectTab curSelectTab;

    /// <summary>
    /// Key under which the countdown timer is registered with TimerCtrl, so a later call can remove
    /// the previous timer before adding a new one.
    /// </summary>
    private string AutoBuildTimerKey = "AutoBuildTimerKey";

    // 每行显示数量
    private int itemNumPerRow = 5;
    // 少于最小数量时补blank
    private int minShowNum = 20;

    // 装备集合
    private Dictionary<GameObject, UIGearBagCircItem> gearItems = new();

    // 按钮
    private Dictionary<Transform, BagSelectTab> tabBtns = new();


    // 各类资源数量
    private Dictionary<BagSelectTab, int> listCountByTab = new();

    // 装备集合
    private List<GearInfo> gears = new();
    
    // 图纸集合
    private List<PrintInfoWithCount> printInfos = new();
    
    // 装备材料集合【这里面只存了装备原材料和原材料的碎片】
    private List<int> gearMaterialPropIds = new();

    // 装备碎片集合
    private List<int> gearFragmentPropIdList = new List<int>();

    //每个区（槽位）收益最高的装备
    Dictionary<int, GearInfo> highestIncomeGearEachSlotId = new();

    UIUpgradeProcifiencyLvBtnItem uiUIUpgradeProcifiencyLvBtnItem = new UIUpgradeProcifiencyLvBtnItem();

    protected override async ETTask OnAwake()
    {
        // The proficiency-level button is awaited first, so it is fully set up before any listener
        // below can fire.
        await this.uiUIUpgradeProcifiencyLvBtnItem.Awake(ui.uiUIUpgradeProcifiencyLvBtnItem,this);
        
        ui.imgFinger.SetActive(false);
        // Both outlines are cached here so updateRandomBlueprintBtn can gray them or restore them
        // together with the button.
        btnRandomPrintOutLine = ui.BtnBuildRandomBlueprint.transform.Find("#txt").GetComponent<Text2DOutline>();
        txtRandomPrintOutLine = ui.txtRandomBlueprintCount_MyText.GetComponent<Text2DOutline>();
        ui.BtnBuild.AddListener(BtnBuild);
        ui.BtnDecomposeGear.AddListener(BtnDecomposeGear);
        ui.BtnDecomposePrint.AddListener(BtnDecomposePrint);
        ui.BtnSelect_All.AddListener(() => BtnSetSelect(BagSelectTab.All));
        ui.BtnSelect_Gear.AddListener(() => BtnSetSelect(BagSelectTab.Gear));
        ui.BtnSelect_Print.AddListener(() => BtnSetSelect(BagSelectTab.Print));
        ui.BtnSelect_Material.AddListener(() => BtnSetSelect(BagSelectTab.GearMaterial));
        ui.BtnBuildRandomBlueprint.AddListener(onClickBuildRandomBlueprint);

        gearSV = ui.GearSV.GetComponent<UICircularScrollView>();
        // From here on, every ShowList call on gearSV calls CircularCallBack for each cell it
        // binds.
        gearSV.Init(CircularCallBack);

        
        // Maps the button transforms to their tabs so UpdateTabBtn can toggle each button's
        // selected and unselected nodes. Dictionary.Add throws on a duplicate key, so this block
        // runs once per instance.
        tabBtns.Add(ui.BtnSelect_All.transform, BagSelectTab.All);
        tabBtns.Add(ui.BtnSelect_Gear.transform, BagSelectTab.Gear);
        tabBtns.Add(ui.BtnSelect_Print.transform, BagSelectTab.Print);
        tabBtns.Add(ui.BtnSelect_Material.transform, BagSelectTab.GearMaterial);
    }

    protected override void OnDestroy()
    {
        // Destroys every wrapper created for scroll cells, then the proficiency button awaited in
        // OnAwake.
        ClearGearItems();
        this.uiUIUpgradeProcifiencyLvBtnItem.Destroy();
    }

    public void OnBeforeShow()
    {
        // This must run before InitAllInfos, because the gear sort inside it reads
        // highestIncomeGearEachSlotId.
        SetHighestIncomeGearData();
        InitAllInfos();
        // Counts are filled before UpdateCircularScrollView, which reads the padded count for the
        // current tab.
        DynamicCalLayout();
        RefreshAutoIcon();
        UpdateCircularScrollView();
        updateRandomBlueprintNum();
        updateRandomBlueprintBtn();
        updateAutoBuildBtn();
        updateAutoBuildTime();
        updateTxtAutoBuild();
    }

    private void SetHighestIncomeGearData()
    {
        highestIncomeGearEachSlotId = BlueprintCfgHelper.GetHighestIncomeGearForEachSlotId();
    }


    /// <summary>
    /// Returns true only when this exact gear instance (matched by UniqueId, not GearId) is the
    /// slot's highest-income gear and is not currently dressed. It returns false when the slot has
    /// no entry in the map.
    /// </summary>
    private bool IsGearIncomeHighesetInSlotAndUndressed(GearInfo gearInfo)
    {
        int slot = BlueprintCfgHelper.GetSlotIdByGearId(gearInfo.GearId);
        if (highestIncomeGearEachSlotId.TryGetValue(slot, out var gearInfoInSlot))
        {
            return gearInfo.UniqueId == gearInfoInSlot.UniqueId &&
                   !GameEntity.DataCtrl.Blueprint.IsGearDressed(gearInfo.UniqueId);
        }

        return false;
    }

    //商品区布局自适应
    private void DynamicCalLayout()
    {
        // Centers the grid horizontally. The content width is 850 plus four column gaps (five
        // items per row), minus the RectMask2D's left (x) and right (z) padding. The left offset
        // becomes half of the leftover parent width. For example, with a parent width of 1080, a
        // spacing of 10 and no padding: 850 + 40 = 890, so (1080 - 890) / 2 = 95.
        float parentWidth = ui.GearSV.transform.parent.GetComponent<RectTransform>().rect.width;
        float itemWidth = 850;  
        
        // 计算 Spacing 宽度
        float spacingWidth = gearSV.m_Spacing.x * 4;
        itemWidth += spacingWidth;
        
        // 获取 Padding 信息
        var rectMask2D = ui.GearSV.transform.GetComponentInChildren<RectMask2D>();
        if (rectMask2D != null)
        {
            itemWidth += -(rectMask2D.padding.x + rectMask2D.padding.z);
        }
        
        float mov = (parentWidth - itemWidth) / 2;
        // When the parent is narrower than the content, the existing offset is left unchanged
        // instead of being set to a negative margin.
        if (mov < 0)
            return;
        var goRect = ui.GearSV.GetComponent<RectTransform>();
        goRect.offsetMin = new Vector2(mov, goRect.offsetMin.y);
    }
    
    private void ClearGearItems()
    {
        foreach (var circItem in gearItems.Values)
        {
            circItem.Destroy();
        }
        gearItems.Clear();
    }

    #region 初始化数据

    
    private void InitAllInfos()
    {
        // None is given a zero count so that a lookup for it finds a key. After padding, it shows
        // minShowNum blank cells.
        listCountByTab[BagSelectTab.None] = 0;
        InitGearInfos();
        InitPrintInfos();
        InitGearMaterialPropIds();
        InitGearPieceInfos();
        UpdateAllCountAndFillList();
    }

    

    /// <summary>
    ///     更新随机图纸按钮文本
    /// </summary>
    private void updateRandomBlueprintNum()
    {
        // The raw random-blueprint count is passed through the currency formatter before display.
        var showNum = UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.DataCtrl.Blueprint.GetRandomPrintNum());
        ui.txtRandomBlueprintCount_MyText.SetText($"{showNum}");
    }

    private void updateAutoBuildTime()
    {
        if (GameEntity.AutoBuildGear.HaveAutoBuildTime)
        {
            // Removing the old timer first keeps repeated calls, such as one per show or per
            // time-change event, from stacking several countdowns under the same key.
            GameEntity.TimerCtrl.RemoveTimerByKey(AutoBuildTimerKey);
            // This ticks every second with a repeat count of -1. The timer is removed by key only
            // when the countdown reaches zero or when this method runs again.
            GameEntity.TimerCtrl.AddTimer(AutoBuildTimerKey, 1f, -1, () =>
            {
                var endTime = GameEntity.DataCtrl.Blueprint.GetAutoBuildEndTime();
                var now = GameEntity.DateTime.Now;
                // The remaining time is measured against GameEntity.DateTime.Now on each tick, so
                // the display follows the stored end time rather than counting down locally.
                var ts = endTime - now;
                ui.txtAutoBuildTime.SetText(TimeFormatUtils.ToString(ts.TotalSeconds));
                BaseEntity.EventCtrl.TriggerEvent("Blueprint_AutoBuildCountDownChange");
                // At zero or below, auto-build is ended and the timer is removed, and the
                // time-change event fires. That event drives AutoBuildTimeChange, which
                // re-evaluates the button state.
                if (ts.TotalSeconds <= 0)
                {
                    GameEntity.AutoBuildGear.EndAutoBuild();
                    GameEntity.TimerCtrl.RemoveTimerByKey(AutoBuildTimerKey);
                    BaseEntity.EventCtrl.TriggerEvent("Blueprint_AutoBuildTimeChange");
                }
            });
        }
    }

    private void updateAutoBuildBtn()
    {
        //具有自动打造时间需要隐藏
        if (GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard)
        {
            ui.imgAutoBuildAD.SetActive(false);
            ui.txtAutoBuildTime.SetActive(false);
        }
        else
        {
            var haveAutoBuildTime = GameEntity.AutoBuildGear.HaveAutoBuildTime;
            ui.imgAutoBuildAD.SetActive(!haveAutoBuildTime);
            ui.txtAutoBuildTime.SetActive(haveAutoBuildTime);
        }
    }

    private void updateRandomBlueprintBtn()
    {
        var isBuilding = GameEntity.AutoBuildGear.IsBuilding;
        var isAutoBuilding = GameEntity.AutoBuildGear.AutoBuildGear.IsAutoBuilding;
        var canBuild = GameEntity.DataCtrl.Blueprint.GetRandomPrintNum() > 0;
        // The button is grayed out when a single build is running, auto-build is running, or no
        // random blueprints are left. Its text outlines are grayed out along with it.
        if (isBuilding || isAutoBuilding || !canBuild)
        {
            UIHelper.SetBtnToColor(ui.BtnBuildRandomBlueprint, ButtonColor.Gray);
            UIHelper.SetText2DOutlineColorGray(btnRandomPrintOutLine);
            UIHelper.SetText2DOutlineColorGray(txtRandomPrintOutLine);
        }
        else
        {
            UIHelper.ResetBtnColor(ui.BtnBuildRandomBlueprint);
            UIHelper.ResetText2DOutlineColor(btnRandomPrintOutLine);
            UIHelper.ResetText2DOutlineColor(txtRandomPrintOutLine);
        }
    }
    
    private void InitGearInfos()
    {
        // Dressed gear is skipped, so the gear list and its count cover only gear in the bag.
        var ownedGears = GameEntity.DataCtrl.Blueprint.GetAllGears();
        gears = new List<GearInfo>(ownedGears.Length);

        //去除已装备的
        foreach (var item in ownedGears)
        {
            if (!GameEntity.DataCtrl.Blueprint.IsGearDressed(item.UniqueId))
            {
                gears.Add(item);
            }
        }

        //排序：品质-等级
        var gearSortCache = new Dictionary<int, (bool isInAmSlotAndUndressed, EquipQuality quality, int level, EquipSlot slot)>();
        foreach (var gear in gears)
        {
            gearSortCache[gear.UniqueId] = (
                IsGearIncomeHighesetInSlotAndUndressed(gear),
                gear.Quality,
                gear.Lv,
                BlueprintCfgHelper.GetGearSlot(gear.GearId)
            );
        }
        // Order: the highest-income undressed gear of its slot first, then higher quality, then
        // higher level, then ascending slot. For example, an epic level-3 gear sorts ahead of a
        // rare level-9 gear unless the rare one is flagged as highest in its slot.
        gears.Sort((a, b) =>
        {
            var sa = gearSortCache[a.UniqueId];
            var sb = gearSortCache[b.UniqueId];
            if (sa.isInAmSlotAndUndressed != sb.isInAmSlotAndUndressed)
            {
                return sa.isInAmSlotAndUndressed ? -1 : 1;
            }

            if (sa.quality != sb.quality)
            {
                return sb.quality.CompareTo(sa.quality);
            }

            if (sa.level != sb.level)
            {
                return sb.level.CompareTo(sa.level);
            }

            return sa.slot.CompareTo(sb.slot); // 按槽位排序, 确保Dictionary的Key按固定顺序遍历
        });
        
        listCountByTab[BagSelectTab.Gear] = gears.Count;
    }

    private void InitPrintInfos()
    {
        // Raw blueprints are grouped into PrintInfoWithCount entries by PrintInfoExtend before
        // sorting.
        var infoWithCount = PrintInfoExtend.GetPrintInfoWithCountList(GameEntity.DataCtrl.Blueprint.GetAllBlueprints()
            .ToList());


        //排序：品质-等级
        var printSortCache = new Dictionary<int, (bool isInAmSlotAndUndressed, EquipQuality quality, int level, EquipSlot slot)>();
        foreach (var print in infoWithCount)
        {
            var printInfo = print.info;

            // For blueprints, the first sort key is whether this blueprint's income beats the
            // dressed gear. It is stored in the same tuple shape as the gear cache.
            var isIncomeHigher = BlueprintCfgHelper.IsPrintIncomeHigherThanDressed(printInfo);
            printSortCache[printInfo.UniqueId] = (
                isIncomeHigher,
                BlueprintCfgHelper.GetPrintQuality(printInfo.BlueprintId),
                printInfo.Lv,
                BlueprintCfgHelper.GetPrintSlot(printInfo.BlueprintId)
            );
        }

        infoWithCount.Sort((a, b) =>
        {
            // The random blueprint always sorts to the front. Two random blueprints compare equal,
            // and otherwise the cached keys apply in the same order as for gear.
            if (a.info.BlueprintId == BlueprintCfgHelper.GetRandomPrintId())
            {
                return b.info.BlueprintId == BlueprintCfgHelper.GetRandomPrintId() ? 0 : -1;
            }

            if (b.info.BlueprintId == BlueprintCfgHelper.GetRandomPrintId())
            {
                return 1;
            }

            var sa = printSortCache[a.UniqueId];
            var sb = printSortCache[b.UniqueId];
            if (sa.isInAmSlotAndUndressed != sb.isInAmSlotAndUndressed)
            {
                return sa.isInAmSlotAndUndressed ? -1 : 1;
            }

            if (sa.quality != sb.quality)
            {
                return sb.quality.CompareTo(sa.quality);
            }

            if (sa.level != sb.level)
            {
                return sb.level.CompareTo(sa.level);
            }

            return sa.slot.CompareTo(sb.slot); // 按槽位排序, 确保Dictionary的Key按固定顺序遍历
        });
        printInfos = infoWithCount;
        listCountByTab[BagSelectTab.Print] = printInfos.Count;
    }



    //拿到当前有的装备原材料和装备原材料的碎片
    private void InitGearMaterialPropIds()
    {
        // Keeps only the material prop ids configured as GearMaterial of which the backpack holds
        // at least one, so empty materials get no cell.
        gearMaterialPropIds = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.GearMaterial)
            .Where(item => GameEntity.BackpackCtrl.GetPropsCount(item) > 0).ToList();
        listCountByTab[BagSelectTab.GearMaterial] = gearMaterialPropIds.Count;
    }


    private void InitGearPieceInfos()
    {
        // Uses the same positive-count filter for props configured as GearPiece. The result feeds
        // only the All tab and its own count.
        gearFragmentPropIdList = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.GearPiece).
            Where(item => GameEntity.BackpackCtrl.GetPropsCount(item) > 0).ToList();
        listCountByTab[BagSelectTab.GearFragment] = gearFragmentPropIdList.Count;
    }

    private void UpdateAllCountAndFillList()
    {
        // The All tab's count is the sum of all four lists, before padding.
        var all = gears.Count + printInfos.Count + gearMaterialPropIds.Count + gearFragmentPropIdList.Count;
        listCountByTab[BagSelectTab.All] = all;
        FillListCountDicToMultipleOfFiveWithMinNum();
    }

    /// <summary>
    ///     填至itemNumPerRow的倍数  少于minShowNum补blank
    /// </summary>
    private void FillListCountDicToMultipleOfFiveWithMinNum()
    {
        //填至itemNumPerRow的倍数
        foreach (var tab in listCountByTab.Keys.ToList())
        {
            var count = listCountByTab[tab];
            if (count % itemNumPerRow != 0)
            {
                count = (count / itemNumPerRow + 1) * itemNumPerRow;
            }

            //补blank
            if (count < minShowNum)
            {
                count = minShowNum;
            }

            listCountByTab[tab] = count;
        }
    }
    #endregion
    
    #region 更新刷新显示
    /// <summary>
    /// Shows the padded count, so the cells past the real items are bound as empty views.
    /// </summary>
    private void UpdateCircularScrollView()
    {
        var cnt = GetListCountByTab(curSelectTab);
        gearSV.ShowList(cnt);
    }

    private void CircularCallBack(GameObject go, int index)
    {
        // The wrapper is registered before Awake is awaited, so a second callback for the same
        // cell arriving in the meantime reuses it instead of creating another.
        async ETTask UpdateItemAsync()
        {
            if (!gearItems.ContainsKey(go))
            {
                var item = new UIGearBagCircItem();
                gearItems.Add(go, item);
                await item.Awake(go, this);
            }

            var gearItem = gearItems[go];
            // The callback index is reduced by one before lookup, so callback index 1 maps to list
            // position 0.
            UpdateGearItem(gearItem, index - 1);
        }

        // This starts the async update without waiting for it. The callback itself returns before
        // a new wrapper has finished Awake.
        UpdateItemAsync().Coroutine();
    }

    /// <summary>
    ///     更新装备item
    /// </summary>
    private void UpdateGearItem(UIGearBagCircItem item, int index)
    {
        // All badge flags are reset on every bind, so a reused cell does not keep the new, dressed
        // or up badges from its previous content.
        bool isNew = false;
        bool isDressed = false;
        bool isUp = false;
        bool isDecomposed = false;

        var (itemType, itemInfo) = GetItemInfoByIndex(index);
        if (itemType == UIGearBagCircItemType.Gear)
        {
            var gearInfo = (GearInfo) itemInfo!;
            item.InitView(gearInfo);
            isDressed = GameEntity.DataCtrl.Blueprint.IsGearDressed(gearInfo.UniqueId);
            // A gear shows the up arrow only when it is its slot's highest-income undressed gear
            // and BlueprintCfgHelper also reports its income as higher than the dressed gear.
            isUp = IsGearIncomeHighesetInSlotAndUndressed(gearInfo) && BlueprintCfgHelper.IsGearIncomeHigherThanDressed(gearInfo); ;
            isNew = GameEntity.DataCtrl.Blueprint.IsGearNew(gearInfo.UniqueId);
        }
        else if (itemType == UIGearBagCircItemType.Print)
        {
            var printInfo = (PrintInfoWithCount) itemInfo!;
            isNew = GameEntity.DataCtrl.Blueprint.IsPrintNew(printInfo.info.UniqueId);
            item.InitView(printInfo);
            isUp = BlueprintCfgHelper.IsPrintIncomeHigherThanDressed(printInfo.info);
        }
        else if (itemType == UIGearBagCircItemType.GearMaterial)
        {
            var propId = (int) itemInfo!;
            item.InitView(propId);
        }
        else if (itemType == UIGearBagCircItemType.GearFragment)
        {
            var propId = (int) itemInfo!;
            item.InitGearFragmentView(propId);
        }
        else
        {
            // Padding positions, and any index past the data, fall through to an empty view.
            item.InitEmptyView();
        }

        item.SetNew(isNew);
        item.SetDressed(isDressed);
        item.SetUp(isUp);
        item.SetDecomposed(isDecomposed);
    }

    private (UIGearBagCircItemType, object?) GetItemInfoByIndex(int index)
    {
        // The All tab lays the lists out one after another: fragments, then gear, then blueprints,
        // then materials. For example, with 2 fragments, 3 gear, 4 blueprints and 1 material,
        // index 3 maps to gears[1], index 6 maps to printInfos[1], index 9 maps to the material,
        // and indices 10 to 19 are blank.
        if (curSelectTab == BagSelectTab.All)
        {
            if (index < gearFragmentPropIdList.Count)
            {
                var propId = gearFragmentPropIdList[index];
                return (UIGearBagCircItemType.GearFragment, propId);
            }
            else if (index < gearFragmentPropIdList.Count + gears.Count)
            {
                var gearInfo = gears[index - gearFragmentPropIdList.Count];
                return (UIGearBagCircItemType.Gear, gearInfo);
            }
            else if (index < gearFragmentPropIdList.Count + gears.Count + printInfos.Count)
            {
                var printInfo = printInfos[index - gears.Count - gearFragmentPropIdList.Count];
                return (UIGearBagCircItemType.Print, printInfo);
            }
            else if (index < gearFragmentPropIdList.Count + gears.Count + printInfos.Count +
                     gearMaterialPropIds.Count)
            {
                var propId = gearMaterialPropIds[index - gears.Count - printInfos.Count - gearFragmentPropIdList.Count];
                return (UIGearBagCircItemType.GearMaterial, propId);
            }

            return (UIGearBagCircItemType.None, null);
        }

        // Single-list tabs index their list directly, and out-of-range positions (the padding)
        // return None.
        if (curSelectTab == BagSelectTab.Gear)
        {
            if (gears.IsOutOfIndex(index))
            {
                return (UIGearBagCircItemType.None, null);
            }

            var gearInfo = gears[index];
            return (UIGearBagCircItemType.Gear, gearInfo);
        }

        if (curSelectTab == BagSelectTab.Print)
        {
            if (printInfos.IsOutOfIndex(index))
            {
                return (UIGearBagCircItemType.None, null);
            }

            var printInfo = printInfos[index];
            return (UIGearBagCircItemType.Print, printInfo);
        }

        if (curSelectTab == BagSelectTab.GearMaterial)
        {
            if (gearMaterialPropIds.IsOutOfIndex(index))
            {
                return (UIGearBagCircItemType.None, null);
            }

            var propId = gearMaterialPropIds[index];
            return (UIGearBagCircItemType.GearMaterial, propId);
        }

        // Any other tab value, including GearFragment, which has no branch of its own, yields an
        // empty cell for every index.
        return (UIGearBagCircItemType.None, null);
    }


    private int GetListCountByTab(BagSelectTab tab)
    {
        // The indexer throws if the tab was never counted, which is why InitAllInfos fills every
        // key before the first refresh.
        return listCountByTab[tab];
    }
    #endregion
    
    #region 页面状态切换时ui同步

    /// <summary>
    ///     设置选项
    /// </summary>
    public void SetSelectTab(BagSelectTab tab, bool isShowFinger = false)
    {
        // The finger is played before the same-tab check, so a request to show it takes effect
        // even when the tab does not change.
        if (isShowFinger)
        {
            PlayFinger();
        }

        // Selecting the current tab again returns early, skipping the button and list refresh.
        if (curSelectTab == tab)
        {
            return;
        }

        curSelectTab = tab;
        UpdateBtns();
        UpdateTabBtn();
        UpdateCircularScrollView();
    }

    /// <summary>
    ///     更新按钮显示
    /// </summary>
    private void UpdateBtns()
    {
        // The gear-decompose button needs both the Gear or All tab and the unlocked decompose
        // system. The print-convert button depends only on the Print tab.
        var decomposeSysOpen =  GameEntity.DataCtrl.SystemStatus.IsSystemUnlock(SystemIDEnum.GearDecompose);
        
        ui.BtnDecomposeGear.SetActive((curSelectTab == BagSelectTab.Gear || curSelectTab == BagSelectTab.All) && decomposeSysOpen);
        ui.BtnDecomposePrint.SetActive(curSelectTab == BagSelectTab.Print);
    }

    private void UpdateTabBtn()
    {
        foreach (var btn in tabBtns)
        {
            var select = btn.Value == curSelectTab;
            // Each tab button is expected to have SelectNode and NoSelectNode children. Exactly
            // one of them is shown, depending on whether the button's tab is current.
            var select1 = btn.Key!.Find("SelectNode");
            var select2 = btn.Key!.Find("NoSelectNode");
            select1.SetActive(select);
            select2.SetActive(!select);
        }
    }
    #endregion
    
    #region 指引
    public void PlayFinger()
    {
        // No guide finger is shown while auto-building or when the backpack holds no random
        // blueprint.
        if (GameEntity.AutoBuildGear.AutoBuildGear.IsAutoBuilding)
        {
            return;
        }

        if (GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.RandomPrint) < 1)
        {
            return;
        }

        GameEntity.Finger.PlayFingerAuto(ui.imgFinger.rectTransform, 2, 50, 2, 1, .2f);
    }

    public void CheckHideFinger()
    {
        // Tweens on the finger are killed before it is hidden, so a running guide animation does
        // not keep moving a hidden image.
        if (ui.imgFinger.gameObject.activeSelf)
        {
            ui.imgFinger.DOKill();
            ui.imgFinger.SetActive(false);
        }
    }
    #endregion
    
    #region 按钮事件
    /// <summary>
    ///     按钮事件
    /// </summary>
    private void BtnSetSelect(BagSelectTab tab)
    {
        SetSelectTab(tab);
    }

    private void BtnDecomposeGear()
    {
        GameEntity.UICtrl.OpenWindow<UIDecomposeWindow>();
    }

    private void BtnDecomposePrint()
    {
        GameEntity.UICtrl.OpenWindow<UIPrintConvertWindow>();
    }

    /// <summary>
    ///     自动打造
    /// </summary>
    private void BtnBuild()
    {
        CheckHideFinger();
        // Without the subscription and without held time, the click opens a rewarded ad. Its
        // callback stores an end time of now plus the configured number of minutes and fires the
        // time-change event.
        if (!GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard)
        {
            //无自动打造时间则弹窗看广告
            if (!GameEntity.AutoBuildGear.HaveAutoBuildTime)
            {
                GameEntity.AdsCtrl.ShowReward(ETVideoType.auto_build,
                    new VideoCallBacks(new VideoCallBack(() =>
                    {
                        //　赋值一个Now, 不然每次不同位置拿到的可能不一样
                        var now = GameEntity.DateTime.Now;
                        // The time is taken from a single read of Now, so the end time is derived
                        // from one consistent instant.
                        var time = now.AddMinutes(NormalCfgHelper.Data.AutoBuildTime);
                        GameEntity.DataCtrl.Blueprint.SetAutoBuildEndTime(time);
                        BaseEntity.EventCtrl.TriggerEvent("Blueprint_AutoBuildTimeChange");
                    })));
            }
        }

        // This check reads the state again after the ad branch. On the ad path, the window opens
        // or auto-build toggles only if time is already held when this line runs.
        if (GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard ||
            GameEntity.AutoBuildGear.HaveAutoBuildTime)
        {
            //正在自动打造则暂停
            if (GameEntity.AutoBuildGear.AutoBuildGear.IsAutoBuilding)
            {
                // Clicking while auto-building ends the build and marks it paused, which
                // RefreshAutoIcon shows with the pause sprite.
                GameEntity.AutoBuildGear.EndAutoBuild();
                GameEntity.AutoBuildGear.AutoBuildGear.IsPuase = true;
            }
            else // 点击按钮开启自动打造
            {
                // A single build in progress blocks opening the auto-build window.
                if (!GameEntity.AutoBuildGear.IsBuilding)
                {
                    GameEntity.UICtrl.OpenWindow<UIAutoBuildGearWindow>();
                }
            }
        }
    }

    private void onClickBuildRandomBlueprint()
    {
        /*随机图纸数量大于零才能打造*/
        if (GameEntity.DataCtrl.Blueprint.GetRandomPrintNum() > 0)
        {
            if (GameEntity.AutoBuildGear.AutoBuildGear.IsAutoBuilding)
            {
                return;
            }

            if (GameEntity.AutoBuildGear.IsBuilding)
            {
                return;
            }

            // BuildOnce is started as a fire-and-forget coroutine, and the button state is
            // refreshed later through the IsBuilding event.
            GameEntity.AutoBuildGear.BuildOnce().Coroutine();
        }
        else
        {
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Tips_1",GameEntity.LanguageCtrl.GetById("propsName47")));
        }
    }

    #endregion
    
    /// <summary>
    /// Same test as IsGearIncomeHighesetInSlotAndUndressed: true only for the slot's highest-income
    /// gear instance when it is not dressed.
    /// </summary>
    private bool IsGearIncomeHighestInSlotAndUndressed(GearInfo gearInfo)
    {
        int slot = BlueprintCfgHelper.GetSlotIdByGearId(gearInfo.GearId);
        if (highestIncomeGearEachSlotId.TryGetValue(slot, out var gearInfoInSlot))
        {
            return gearInfo.UniqueId == gearInfoInSlot.UniqueId &&
                   !GameEntity.DataCtrl.Blueprint.IsGearDressed(gearInfo.UniqueId);
        }

        return false;
    }
    
    private Text2DOutline btnRandomPrintOutLine;
    private Text2DOutline txtRandomPrintOutLine;

    #region 监听事件

    /// <summary>
    /// The decompose button stays hidden until the system unlocks. This handler re-evaluates it at
    /// the moment of unlocking.
    /// </summary>
    [SystemStatusEventBinding(SystemIDEnum.GearDecompose)]
    private void OnGearDecomposeSysOpen(BaseEventArgs args)
    {
        UpdateBtns();
    }

    [EventBinding("Event_GearPieceNumChanged")]
    private void OnEquipPieceCountChanged(BaseEventArgs args)
    {
        // Each data handler below returns while the panel is not open. The lists are rebuilt in
        // OnBeforeShow when it is shown again.
        if(!IsOpening) return;
        InitGearPieceInfos();
        // After changing one list, the All total and the padding have to be recomputed before the
        // scroll view is refreshed, or its count would be stale.
        UpdateAllCountAndFillList();
        UpdateCircularScrollView();
    }


    [EventBinding("Blueprint_Gear_Composite")]
    private void OnGearComposite(BaseEventArgs? args)
    {
        if(!IsOpening) return;
        InitGearInfos();
        UpdateAllCountAndFillList();
        UpdateCircularScrollView();
    }


    [EventBinding("Blueprint_Gear_OwnedChange")]
    private void OnOwnedGearChanged(BaseEventArgs? args)
    {
        if(!IsOpening) return;
        // Ownership changes can change which gear is best in a slot, so the map is rebuilt before
        // the gear list is sorted.
        SetHighestIncomeGearData();
        InitGearInfos();
        UpdateAllCountAndFillList();
        UpdateCircularScrollView();
    }


    [EventBinding("Blueprint_Gear_DressedChange")]
    private void OnGearDressedAndUndressed(BaseEventArgs? args)
    {
        if(!IsOpening) return;
        // The map is not rebuilt on dress changes, and the sort still reflects them because the
        // undressed check reads the dressed state at call time.
        InitGearInfos();
        UpdateAllCountAndFillList();
        UpdateCircularScrollView();
    }

    [EventBinding("Blueprint_Print_OwnedChange")]
    private void OnOwnedPrintChanged(BaseEventArgs? args)
    {
        if(!IsOpening) return;
        // Only the random-blueprint label is refreshed here. The button's state is handled by
        // updateBuildBtn on the same event.
        updateRandomBlueprintNum();
    }

    [EventBinding("Blueprint_Gear_NewChange")]
    private void OnGearNewChange(BaseEventArgs args)
    {
        if(!IsOpening) return;
        if (args is EventArgsOne<int> gearArgsOne)
        {
            int gearUniqueId = gearArgsOne.param1;
            // Only a cell currently bound to this gear is updated, and nothing happens when the
            // gear is not in any cell.
            var circItem = GetCircItemByGearUniqueId(gearUniqueId);
            bool isNew = GameEntity.DataCtrl.Blueprint.IsGearNew(gearUniqueId);
            circItem?.SetNew(isNew);
        }
    }

    [EventBinding("Blueprint_ShineGearAndSlot")]
    private void OnNeedShine(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> slotIdArgsOne)
        {
            int slotId = slotIdArgsOne.param1;
            foreach (var circItem in gearItems.Values)
            {
                // GearInfo is a nullable value read through .Value. Only cells holding gear in the
                // requested slot that is the slot's highest-income undressed gear are told to
                // shine.
                if (!circItem.GearInfo.Equals(null) && circItem.GearInfo != null)
                {
                    int newSlotId = BlueprintCfgHelper.GetSlotIdByGearId(circItem.GearInfo.Value.GearId);
                    if (slotId == newSlotId && IsGearIncomeHighestInSlotAndUndressed(circItem.GearInfo.Value))
                    {
                        circItem.Shine();
                    }
                }
            }
        }
    }
    [EventBinding("Blueprint_AutoBuild_Start")]
    [EventBinding("Blueprint_AutoBuild_Stop")]
    [EventBinding("Blueprint_AutoBuild_Pause")]
    [EventBinding("Blueprint_IsAutoBuildChange")]
    [EventBinding("Blueprint_IsAutoBuildPause")]
    private void OnAutoBuildStateChange(BaseEventArgs? args)
    {
        // This handler has no IsOpening guard, so the auto-build icon and label update on every
        // one of these events.
        RefreshAutoIcon();
        updateTxtAutoBuild();
    }
    
    [EventBinding("Blueprint_IsBuilding_ValueChange")]
    [EventBinding("Blueprint_IsAutoBuildChange")]
    [EventBinding("Blueprint_Print_OwnedChange")]
    private void updateBuildBtn(BaseEventArgs? args)
    {
        updateRandomBlueprintBtn();
    }
    /// <summary>
    /// Subscription changes and time changes both affect which auto-build indicator shows, whether
    /// the countdown runs, and the random-blueprint button.
    /// </summary>
    [EventBinding("Blueprint_AutoBuildTimeChange")]
    [EventBinding("Event_Store_SubscriptionWeeklyCard_Succ")]
    [EventBinding("Event_Store_WeeklyCard_PastDue")]
    private void AutoBuildTimeChange(BaseEventArgs? args)
    {
        updateAutoBuildBtn();
        updateAutoBuildTime();
        updateRandomBlueprintBtn();
        
    }
    #endregion


    #region 获取item

    
    private UIGearBagCircItem GetCircItemByGearInfo(GearInfo gearInfo)
    {
        // Scans the pooled cells, so it finds a gear only while some cell is currently bound to it
        // and returns null otherwise. The lookups below work the same way for other item types.
        foreach (var go in gearItems)
        {
            var circItem = go.Value;
            if (circItem.ItemType == UIGearBagCircItemType.Gear)
            {
                var itemGeatInfo = circItem.GearInfo;
                if (itemGeatInfo != null && itemGeatInfo.Value.UniqueId == gearInfo.UniqueId)
                {
                    return go.Value;
                }
            }
        }

        return null;
    }
    
    /// <summary>
    /// Same scan as GetCircItemByGearInfo, matched by the gear's UniqueId alone.
    /// </summary>
    private UIGearBagCircItem GetCircItemByGearUniqueId(int gearUniqueId)
    {
        foreach (var go in gearItems)
        {
            var circItem = go.Value;
            if (circItem.ItemType == UIGearBagCircItemType.Gear)
            {
                var itemGeatInfo = circItem.GearInfo;
                if (itemGeatInfo != null && itemGeatInfo.Value.UniqueId == gearUniqueId)
                {
                    return go.Value;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Matches cells bound to a blueprint by the UniqueId of the blueprint inside the
    /// PrintInfoWithCount.
    /// </summary>
    private UIGearBagCircItem GetCircItemByPrintUniqueId(int printUniqueId)
    {
        foreach (var go in gearItems)
        {
            var circItem = go.Value;
            if (circItem.ItemType == UIGearBagCircItemType.Print)
            {
                var itemPrintInfo = circItem.PrintInfoWithCount;
                if (itemPrintInfo != null && itemPrintInfo.Value.info.UniqueId == printUniqueId)
                {
                    return go.Value;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Matches cells bound to a material by its prop id, and returns null when no cell holds that
    /// material.
    /// </summary>
    private UIGearBagCircItem GetCircItemByGearMaterialPropId(int gearMaterialPropId)
    {
        foreach (var go in gearItems)
        {
            var circItem = go.Value;
            if (circItem.ItemType == UIGearBagCircItemType.GearMaterial)
            {
                var propId = circItem.GearMaterialPropId;
                if (propId != null && propId.Value == gearMaterialPropId)
                {
                    return go.Value;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Matches cells bound to a fragment by its prop id. Fragment cells appear only on the All tab.
    /// </summary>
    private UIGearBagCircItem GetCircItemByGearFragmentPropId(int gearFragmentPropId)
    {
        foreach (var go in gearItems)
        {
            var circItem = go.Value;
            if (circItem.ItemType == UIGearBagCircItemType.GearFragment)
            {
                var propId = circItem.FragmentPropId;
                if (propId != null && propId.Value == gearFragmentPropId)
                {
                    return go.Value;
                }
            }
        }

        return null;
    }

    #endregion

    #region 自动打造按钮
        private void RefreshAutoIcon()
        {
            var isAutoBuild = GameEntity.AutoBuildGear.AutoBuildGear.IsAutoBuilding ;
            var isPause = GameEntity.AutoBuildGear.AutoBuildGear.IsPuase;

            // Any running rotation is killed first, so that re-entering the auto-building state
            // does not stack a second infinite spin.
            this.ui.imgAutoBuild.transform.DOKill();
            
            //暂停显示暂停按钮
            if (isPause)
            {
                this.ui.imgAutoBuild.color = ColorUtils.HexToColor("FFFFFF");
                this.ui.BtnBuild.image.SetSpritePath(
                    "Assets/GameMain/ArmyRes/UISpritesInAtlas/Blueprint/Btn_Bag_Tech_2.png");
            }
            else
            {
                //不自动打造时显示为点击触发
                if (!isAutoBuild)
                {
                    this.ui.imgAutoBuild.color = ColorUtils.HexToColor("FFF9B8");
                    this.ui.BtnBuild.image.SetSpritePath(
                        "Assets/GameMain/ArmyRes/UISpritesInAtlas/Blueprint/Btn_Bag_Tech.png");
                }
                else //自动打造中则处于自动转动状态
                {
                    this.ui.imgAutoBuild.color = ColorUtils.HexToColor("FFFFFF");
                    // This is an infinite, linear, relative 360-degree turn on z every 2 seconds.
                    // It runs until the next call kills it.
                    this.ui.imgAutoBuild.transform
                        .DORotate(new Vector3(0, 0, -360), 2, RotateMode.Fast)
                        .SetEase(Ease.Linear)
                        .SetRelative(true)
                        .SetLoops(-1);
                    this.ui.BtnBuild.image.SetSpritePath(
                        "Assets/GameMain/ArmyRes/UISpritesInAtlas/Blueprint/Btn_Bag_Tech_3.png");
                }
            }

        }
        
    private void updateTxtAutoBuild()
    {
        // The paused state is not checked here: the label follows only auto-building and the
        // subscription. Each branch selects a language key that is then applied with SetTextID.
        var isAutoBuild = GameEntity.AutoBuildGear.AutoBuildGear.IsAutoBuilding ;
                
        string txt = "";
        if (isAutoBuild)
        {
            //自动打造中
            txt = "UIExploreWindow_4";
        }
        else
        {
            if (GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard)
            {
                //订阅状态下无限自动打造
                txt = "UIAutoForgeWindow_11";
            }
            else
            {
                txt = "UIAutoForgeWindow_6";
            }
        }
        ui.txtAutoBuild.SetTextID(txt);
    }

    #endregion


    /// <summary>
    /// Lets the guide find the clickable button of the cell showing a given gear. It returns null
    /// when no cell is bound to that gear, for example when it is scrolled out of the pool.
    /// </summary>
    public GameObject Guide_GetGearItemByGearInfo(GearInfo gearInfo)
    {
        var item = GetCircItemByGearInfo(gearInfo);
        if (item == null)
        {
            return null;
        }

        return item.transform.Find("HasNode/Btn").gameObject;
    }
}
