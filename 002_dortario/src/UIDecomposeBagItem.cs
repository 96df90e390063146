/*
 * Drives the decompose bag, a scroll view in rows of five that lists the gears the player can pick
 * for breaking down. InitGearInfos builds gears_all: it drops dressed gears, sorts the rest and
 * pads the list with placeholders. The scroll view's callback binds each cell to one entry of that
 * list through a cached UIGearBagCircItem. Clicks, select-all and clearing all edit the
 * decomposeGears set and then report it through decomposeListChangeInvoker.
 * SetHighestIncomeGearData must run before InitGearInfos, because the sort and the up markers read
 * its per-slot map; OnAwake and the owned-gear event both keep that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIDecomposeBagItem : UIElement
{
    [UIViewBinding] private uiUIDecomposeBagItem ui;
    /// <summary>
    /// DynamicCalLayout uses a literal 5 for the same row width, so keep the two in step.
    /// </summary>
    private int itemNumPerRow = 5; // 一行固定几个格子
    /// <summary>
    /// Minimum list length after padding; because it is a multiple of itemNumPerRow, the padded
    /// length stays a whole number of rows.
    /// </summary>
    private int minShowNum = 20;

    protected override async ETTask OnAwake()
    {
        // 初始化事件添加
        ui.BtnDecompose.AddListener(BtnDecomposeConfirm);
        // Toggles the property, not the field, so the check image and the selection set follow the
        // new value.
        ui.SelectAllBtn.AddListener(() => { IsCheckSelectAll = !IsCheckSelectAll; });
        gearSV = ui.GearSV.GetComponent<UICircularScrollView>();
        gearSV.Init(CircularCallBack);
        // 初始化数据
        SetHighestIncomeGearData();
        // 同一帧动态布局会
        GameEntity.TimerCtrl.NextFrame(DynamicCalLayout);
    }

    protected override void OnDestroy()
    {
        ClearGearItems();
    }

    private UICircularScrollView gearSV;
    /// <summary>
    /// Gears marked for decomposition; every change to it, including the clear after decomposing,
    /// is followed by a call to decomposeListChangeInvoker.
    /// </summary>
    private HashSet<GearInfo> decomposeGears = new(); // 要分解的道具
    /// <summary>
    /// One controller per scroll-view cell GameObject, created on first use in CircularCallBack and
    /// reused whenever that cell shows another index.
    /// </summary>
    private Dictionary<GameObject, UIGearBagCircItem> gearItems = new();
    /// <summary>
    /// Sorted undressed gears followed by emptyGearInfo padding; a cell's callback index minus one
    /// selects its entry.
    /// </summary>
    private List<GearInfo> gears_all = new();

    // 是底部是否显示全选
    private bool isCheckSelectAll;

    // 识别装备部位，是否
    private Dictionary<int /* PositionId */, GearInfo> highestIncomeGearForEachSlotId;
    /// <summary>
    /// Placeholder used both for padding and for out-of-range indices.
    /// </summary>
    private GearInfo emptyGearInfo = new GearInfo(-1, 0, EquipQuality.Normal1, 0, new AffixType[0]);

    private bool IsCheckSelectAll
    {
        get => isCheckSelectAll;
        // Setting true adds the fitting gears to the selection; setting false empties the whole
        // selection, including gears picked by hand.
        set
        {
            isCheckSelectAll = value;
            ui.SelectAllCheck.SetActive(value);
            if (value)
            {
                SelectAllFit();
            }
            else
            {
                ClearAllSelect();
            }
        }
    }

    private void CircularCallBack(GameObject go, int index)
    {
        // A local async function lets a new cell's controller finish Awake before its first
        // update, while the outer callback runs it with Coroutine() and does not await it.
        async ETTask UpdateItemAsync()
        {
            if (!gearItems.ContainsKey(go))
            {
                var item = new UIGearBagCircItem();
                item.SetOnClickAction(OnGearItemClick);
                gearItems.Add(go, item);
                await item.Awake(go, this);
            }

            var gearItem = gearItems[go];
            // The callback index minus one is the list position, so index 1 shows gears_all[0].
            UpdateGearItem(gearItem, index - 1);
        }

        UpdateItemAsync().Coroutine();
    }

    private void UpdateGearItem(UIGearBagCircItem item, int index)
    {
        var gearInfo = GetGearInfoByIndex(index);
        // Padding and missing entries get the empty view and skip the state lookups below.
        if (gearInfo.UniqueId <= 0)
        {
            item.InitEmptyView();
            return;
        }

        item.InitView(gearInfo);

        var isDressed = GameEntity.DataCtrl.Blueprint.IsGearDressed(gearInfo.UniqueId);
        item.SetDressed(isDressed);

        var isNew = GameEntity.DataCtrl.Blueprint.IsGearNew(gearInfo.UniqueId);
        item.SetNew(isNew);

        // The up marker shows only on the gear that has the highest income for its slot and is not
        // dressed.
        var isUp = IsGearIncomeHighestInSlotAndUndressed(gearInfo);
        item.SetUp(isUp);

        var isDecomposed = decomposeGears.Contains(gearInfo);
        item.SetDecomposed(isDecomposed);
    }

    private GearInfo GetGearInfoByIndex(int index)
    {
        var list = gears_all;
        if (list.IsOutOfIndex(index))
        {
            return emptyGearInfo;
        }

        return list[index];
    }

    /// <summary>
    /// Searches the cached cells one by one, skips inactive ones and matches by UniqueId; it
    /// returns null when no active cell holds the gear.
    /// </summary>
    private UIGearBagCircItem GetGearItemByGearInfo(GearInfo gearInfo)
    {
        foreach (var kvp in gearItems)
        {
            if (!kvp.Key.activeInHierarchy)
            {
                continue;
            }

            if (kvp.Value.GearInfo != null && kvp.Value.GearInfo.Value.UniqueId == gearInfo.UniqueId)
            {
                return kvp.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// The listener receives the live set after the change, so it always sees the current
    /// selection.
    /// </summary>
    private void AddGearToDecomposeList(GearInfo gearInfo)
    {
        decomposeGears.Add(gearInfo);
        decomposeListChangeInvoker?.Invoke(decomposeGears);
    }

    private void RemoveGearFromDecomposeList(GearInfo gearInfo)
    {
        decomposeGears.Remove(gearInfo);
        decomposeListChangeInvoker?.Invoke(decomposeGears);
    }

    // 智能全选时需要知道哪些装备是最优的
    private void SetHighestIncomeGearData()
    {
        highestIncomeGearForEachSlotId = BlueprintCfgHelper.GetHighestIncomeGearForEachSlotId();
    }

    // 装备收益是否是该部位最高的
    private bool IsGearIncomeHighestInSlotAndUndressed(GearInfo gearInfo)
    {
        // Depends on highestIncomeGearForEachSlotId being filled first; a slot with no entry gives
        // false.
        var slotId = BlueprintCfgHelper.GetSlotIdByGearId(gearInfo.GearId);
        return highestIncomeGearForEachSlotId.TryGetValue(slotId, out GearInfo maxInfo) &&
               gearInfo.UniqueId == maxInfo.UniqueId &&
               !GameEntity.DataCtrl.Blueprint.IsGearDressed(gearInfo.UniqueId);
    }

    /// <summary>
    /// The order matters: the selection is emptied first so the refilled list starts unselected,
    /// and gears_all must be rebuilt before ShowList reads its count.
    /// </summary>
    public void InitUI()
    {
        // 每次打开界面清空投入分解的装备
        ClearDecomposeGearItems();
        InitGearInfos();
        UpdateCircularScrollView();
    }

    private void DynamicCalLayout()
    {
        // 动态调整其父节点布局
        // 包括
        // 1 item size；
        // 2 item spacing
        // 3 左右内边距
        var rectMask2d = ui.GearSV.transform.GetComponentInChildren<RectMask2D>();
        var gearSVWidth = ui.GearSV.transform.parent.GetComponent<RectTransform>().rect.width;
        // The row is 170 times 5 plus four spacings, less the mask's left and right padding. For
        // example, a parent width of 1000, spacing 10 and no mask give 850 + 40 = 890, so sidePad
        // is 55.
        var gearsWidth = 170 * 5 + gearSV.m_Spacing.x * (5 - 1);
        if (rectMask2d != null)
        {
            gearsWidth += -(rectMask2d.padding.x + rectMask2d.padding.z);
        }

        var sidePad = (gearSVWidth - gearsWidth) / 2;
        // A parent narrower than the row leaves the layout unchanged rather than applying a
        // negative inset.
        if (sidePad < 0)
        {
            return;
        }

        var gearSVRect = ui.GearSV.GetComponent<RectTransform>();
        // Only the left offset moves in by sidePad; the right and vertical offsets are kept.
        gearSVRect.offsetMin = new Vector2(sidePad, gearSVRect.offsetMin.y);
    }

    public void SetSelectAll(bool isSelectAll = false)
    {
        // Goes through the property, so the default false also empties the current selection.
        IsCheckSelectAll = isSelectAll;
    }

    private Action<IEnumerable<GearInfo>> decomposeListChangeInvoker;

    /// <summary>
    /// Only one listener is kept; a later call replaces the earlier one.
    /// </summary>
    public void SetDecomposeListChangeInvoker(Action<IEnumerable<GearInfo>> invoker)
    {
        decomposeListChangeInvoker = invoker;
    }

    // 删除所有装备
    private void ClearGearItems()
    {
        foreach (var ctrl in gearItems.Values)
        {
            ctrl.Destroy();
        }

        gearItems.Clear();
    }

    [EventBinding(GameEventDefines.Blueprint_Gear_OwnedChange)]
    private void OnOwnedGearChanged(BaseEventArgs args)
    {
        // Highest-income data is refreshed first because the sort cache reads it. The scroll view
        // redraws only while open; otherwise InitUI redraws it on the next show.
        SetHighestIncomeGearData();
        InitGearInfos();
        if (IsOpening)
        {
            UpdateCircularScrollView();
        }
    }

    // 初始化装备信息
    private void InitGearInfos()
    {
        var gearInfos = GameEntity.DataCtrl.Blueprint.GetAllGears();
        gears_all = new List<GearInfo>(gearInfos.Length);
        foreach (var gearInfo in gearInfos)
        {
            if (!GameEntity.DataCtrl.Blueprint.IsGearDressed(gearInfo.UniqueId)) // 装备中的装备不可分解
                gears_all.Add(gearInfo);
        }

        // 预先填充排序数据
        var gearSortCache = new Dictionary<int, (bool isInSlotHighest, EquipQuality quality, int Lv, EquipSlot
            slotPositionIndex)>();
        // Sort keys are computed once per gear, so the comparer does not call the config helpers
        // on every comparison.
        foreach (var gearInfo in gears_all)
        {
            gearSortCache[gearInfo.UniqueId] = (IsGearIncomeHighestInSlotAndUndressed(gearInfo), gearInfo.Quality,
                gearInfo.Lv, BlueprintCfgHelper.GetGearSlot(gearInfo.GearId));
        }

        // 排序规则： 装备部位收益  品质 等级 槽位
        gears_all.Sort((a, b) =>
        {
            // Order: per-slot highest first, then higher quality, then higher level, then lower
            // slot. For example, two non-highest gears of equal quality at levels 5 and 8 put the
            // level-8 gear first.
            var (statusA, qualityA, lvA, slotA) = gearSortCache[a.UniqueId];
            var (statusB, qualityB, lvB, slotB) = gearSortCache[b.UniqueId];
            if (statusA != statusB)
            {
                return statusA ? -1 : 1;
            }

            if (qualityA != qualityB)
            {
                return qualityB.CompareTo(qualityA);
            }

            if (lvA != lvB)
            {
                return lvB.CompareTo(lvA);
            }

            return slotA.CompareTo(slotB);
        });

        // Padding is added after sorting, so empty cells sit at the end of the list.
        FillListSizeToMultipleOfFiveWithMinNum(gears_all);
    }


    // 界面滚动需要一页一页。 所以确保一行5个格子。 同时保证至少有四行的内容，不然内容太少，看起来不舒服
    private void FillListSizeToMultipleOfFiveWithMinNum(List<GearInfo> list)
    {
        // Example: 13 gears grow to 15 in this loop and then to 20 in the next; 23 gears become 25
        // and the second loop adds none. An empty list gets 20 placeholders.
        while (list.Count % itemNumPerRow != 0)
        {
            list.Add(emptyGearInfo);
        }

        while (list.Count < minShowNum)
        {
            list.Add(emptyGearInfo);
        }
    }

    // 更新装备列表信息
    private void UpdateCircularScrollView()
    {
        var gearInfos = gears_all;
        gearSV.ShowList(gearInfos.Count, true);
    }

    // 单击回调
    private void OnGearItemClick(UIGearBagCircItem item)
    {
        // A cell without a GearInfo ignores the click.
        if (item.GearInfo == null)
        {
            return;
        }

        var gearInfo = item.GearInfo.Value;

        // 点击已投入分解的装备 取消分解
        if (decomposeGears.Contains(gearInfo))
        {
            item.SetDecomposed(false);
            RemoveGearFromDecomposeList(gearInfo);
            return;
        }

        // 点击装备为某部件无穿戴收益最高的装备 弹窗
        bool isMaxEquipmentIncome = BlueprintCfgHelper.IsGearIncomeHigherThanDressed(gearInfo);
        bool isDressed = GameEntity.DataCtrl.Blueprint.IsGearDressed(gearInfo.UniqueId);
        // The confirmation appears only while the daily notice is not disabled and the gear either
        // beats the dressed gear's income or is dressed. Only the first button marks the gear, the
        // second button has no action, and the toggle is wired to SetDisableNoticeToday_Gear.
        if (GameEntity.DataCtrl.Blueprint.IsDiableNoticeToday_Gear() == false && (isMaxEquipmentIncome || isDressed))
        {
            var tittle = GameEntity.LanguageCtrl.GetById("UIBuildGearWindow_5");
            var desc = GameEntity.LanguageCtrl.GetById("UIDecomposeGearWindow_3");
            var btnOneText = GameEntity.LanguageCtrl.GetById("UIDecomposeGearWindow_4");
            var btnTwoText = GameEntity.LanguageCtrl.GetById("Common_44");
            GameEntity.UICtrl.OpenWindow<UICommonNotification>(tip =>
            {
                tip.InitViewTwoBtn(tittle, desc, btnOneText, btnTwoText, () =>
                {
                    item.SetDecomposed(true);
                    AddGearToDecomposeList(gearInfo);
                },
                    null, UICommonNotification.BtnColor.Red, UICommonNotification.BtnColor.Green)
                    .AddToggle(GameEntity.LanguageCtrl.GetById("UIPrintConvertWindow_5"), GameEntity.DataCtrl.Blueprint.SetDisableNoticeToday_Gear, false);
            });

            // Returns without marking the gear; it is selected only if the player confirms.
            return;
        }

        item.SetDecomposed(true);
        AddGearToDecomposeList(gearInfo);
    }

    public void ClearDecomposeGearItems()
    {
        // Cells not created yet need no reset, because UpdateGearItem reads decomposeGears when it
        // binds a cell.
        foreach (var (_, item) in gearItems)
        {
            // 清空装备分解状态
            item.SetDecomposed(false);
        }

        decomposeGears.Clear();
        decomposeListChangeInvoker?.Invoke(decomposeGears);
    }

    // 将选中的装备分解
    private void DecomposeGears()
    {
        // The IDs are copied before ClearDecomposeGearItems empties the set; swapping these two
        // steps would send an empty list.
        var decomposeGearUniqueIds = decomposeGears.Select(item => item.UniqueId).ToList();
        ClearDecomposeGearItems();
        GameEntity.Blueprint.DecomposeGears(decomposeGearUniqueIds);
    }

    private void SelectAllFit()
    {
        var selectOneClickList = new List<GearInfo>();
        foreach (var item in gears_all)
        {
            if (item.GearId == -1)
            {
                // 最后是补的空s
                continue;
            }

            if (!IsGearIncomeHighestInSlotAndUndressed(item))
            {
                selectOneClickList.Add(item);
            }
        }

        decomposeGears.AddRange(selectOneClickList);

        decomposeListChangeInvoker?.Invoke(decomposeGears);
        gearSV.UpdateList();
    }

    private void ClearAllSelect()
    {
        foreach (var (_, item) in gearItems)
        {
            item.SetDecomposed(false);
        }

        decomposeGears.Clear();
        decomposeListChangeInvoker?.Invoke(decomposeGears);
    }


    private void BtnDecomposeConfirm()
    {
        // 确定分解
        if (decomposeGears.Count <= 0)
        {
            // An empty selection shows a tip and sends nothing.
            GameEntity.TipCtrl.Tip("UIDecomposeGearWindow_2");
            return;
        }
        DecomposeGears();
        // Also turns off the select-all check, which clears the set through ClearAllSelect and
        // reports it again.
        IsCheckSelectAll = false;
    }

    public RectTransform GetFinger()
    {
        // Forwarded by UIDecomposeWindow.GetFingerPos.
        return ui.finger.GetComponent<RectTransform>();
    }
}
