/*
 * Shows the player's blueprints in a five-column grid whose cells are reused while scrolling, and
 * keeps the highlighted cell in step with the Blueprint selection. InitPrintInfos rebuilds and
 * sorts prints_all, then pads it with empty slots. UpdateCircularScrollView tells the scroll view
 * the slot count, and CircularCallBack fills each reused cell GameObject from prints_all, wrapping
 * it in a UIPrintItem the first time that GameObject appears. Most events that arrive while the
 * panel is hidden only set needUpdate, and CheckNeedUpdate does the deferred rebuild when the
 * panel is activated. A looping finger tween can point at the grid until a print is selected.
 */
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using DG.Tweening;
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIPrintBagItem : UIElement
{
    [UIViewBinding]
    uiUIPrintBagItem ui;
    /// <summary>
    /// Initialized in OnAwake with CircularCallBack; ShowList must not run before that.
    /// </summary>
    UICircularScrollView printSV;
    /// <summary>
    /// Set only by PrintItemOnClick, so that a later click on another cell can clear this cell's
    /// highlight.
    /// </summary>
    UIPrintItem selectPrintItem;

    /// <summary>
    /// Used only for padding; DynamicCalLayout assumes five columns on its own through its fixed
    /// width and spacing * 4.
    /// </summary>
    private int itemNumPerRow = 5;
    /// <summary>
    /// Keyed by the reused cell GameObject, so each cell gets one wrapper that serves every index
    /// the cell later shows; ClearPrintItems destroys them all.
    /// </summary>
    Dictionary<GameObject, UIPrintItem> printItems = new Dictionary<GameObject, UIPrintItem>();
    List<PrintInfoWithCount> prints_all = new List<PrintInfoWithCount>();
    int minShowNum = 20;
    /// <summary>
    /// The same filler value is appended for every padding slot; its BlueprintId of -1 makes
    /// UpdatePrintItem draw an empty cell.
    /// </summary>
    PrintInfoWithCount emptyPrintInfoWithCount = new PrintInfoWithCount(new PrintInfo(-1), 0);
    /// <summary>
    /// Starts true so the first activation builds the list.
    /// </summary>
    bool needUpdate = true;
    /// <summary>
    /// Index into prints_all, not a UniqueId; -1 means nothing recorded. OnGearBuild reselects
    /// whatever print sits at this index after the list is sorted again.
    /// </summary>
    int selectIdx = -1;
    /// <summary>
    /// Captured once so each ShowFingerAnim restarts the relative yoyo from the same point instead
    /// of from wherever an earlier tween stopped.
    /// </summary>
    Vector3 fingerStartPos;
    bool isFingerShow;

    protected override async ETTask OnAwake()
    {
        base.SetParentWindow(GameEntity.UICtrl.GetOpenWindow<UIBuildGearWindow>());
        printSV = ui.PrintSV.GetComponent<UICircularScrollView>();
        // Registers the fill callback before any list is shown; the finger position is read before
        // any tween can move it.
        printSV.Init(CircularCallBack);
        fingerStartPos = ui.finger.transform.localPosition;
        DynamicCalLayout();
    }
    protected override void OnDestroy()
    {
        ClearPrintItems();
    }
    public override void SetActivatedState(bool activatedState)
    {
        base.SetActivatedState(activatedState);
        if (activatedState)
        {
            CheckNeedUpdate();
        }
    }
    #region Notify
    [EventBinding("Blueprint_Print_OwnedChange")]
    private void OnOwnedPrintChanged(BaseEventArgs args)
    {
        if (!this.gameObject.activeInHierarchy)
        {
            needUpdate = true;
            return;
        }
        // A change in owned prints changes which entries exist, so the list is rebuilt and sorted,
        // not only redrawn.
        InitPrintInfos();
        UpdateCircularScrollView();
    }
    //只接收到选择图纸实际上有数量的界面更新通知
    [EventBinding("Blueprint_CurSelectPrintInfoWithCount_Change")]
    private void OnCurSelectPrintInfoWithCountChange(BaseEventArgs args)
    {
        // Only records the index and does no redraw. If the uid is null or not in prints_all,
        // selectIdx keeps its old value.
        int? printUid = GameEntity.DataCtrl.Blueprint.GetCurSelectedPrintUid();
        if (printUid != null)
        {
            for (int i = 0; i < prints_all.Count; i++)
            {
                if (prints_all[i].UniqueId == printUid.Value)
                {
                    selectIdx = i;
                    return;
                }
            }
        }
    }
    //所需材料变化会影响材料不足时的颜色显示，故需刷新
    [EventBinding("Blueprint_AutoBuild_StartOne")]
    [EventBinding("Event_GearMaterialNumChanged")]
    private void OnGearMaterialChange(BaseEventArgs args)
    {
        if (!this.gameObject.activeInHierarchy)
        {
            needUpdate = true;
            return;
        }
        // Only redraws the existing cells; the sort order is not recomputed.
        UpdateCircularScrollView();
    }
    [EventBinding("Blueprint_Gear_Build")]
    private void OnGearBuild(BaseEventArgs args)
    {
        // Only events carrying EventArgsOne<int> lead to the rebuild.
        if (args is EventArgsOne<int> msg)
        {
            InitPrintInfos();
            // The rebuild may move prints, so the entry now at selectIdx becomes the selection if
            // it still has count > 0. During auto-build only BlueprintId 1 is reselected. Example:
            // selectIdx 3, the entry at index 3 now has count 2, not auto-building:
            // SetCurSelectedPrint gets that entry's UniqueId. Padding entries have count 0 and are
            // never reselected.
            if (selectIdx < prints_all.Count && selectIdx != -1)
            {
                if (prints_all[selectIdx].count > 0)
                {
                    if (!GameEntity.Blueprint.IsAutoBuilding)
                    {
                        GameEntity.Blueprint.SetCurSelectedPrint(prints_all[selectIdx].UniqueId);
                    }
                    else
                    {
                        if (prints_all[selectIdx].info.BlueprintId == 1)
                            GameEntity.Blueprint.SetCurSelectedPrint(prints_all[selectIdx].UniqueId);
                    }
                }
            }
            UpdateCircularScrollView();
        }
    }
    [EventBinding("Blueprint_AutoBuild_StartOne")]
    private void OnHasAutoBuild(BaseEventArgs args)
    {
        // The same event also goes to OnGearMaterialChange, which only redraws; this flag makes
        // the next CheckNeedUpdate rebuild the list as well.
        needUpdate = true;
    }
    #endregion
    #region Interface
    public GameObject Guide_GetFirstNormalPrint()
    {
        // Walks printItems in dictionary order, which need not match grid order, and returns the
        // first child of the first bound cell showing a Normal1-quality print, or null if there is
        // none.
        foreach (var iteam in printItems.Values)
        {
            var info = iteam.PrintInfoWithCount;
            if (info.HasValue && BlueprintCfgHelper.GetPrintQuality(info.Value.info.BlueprintId, false) == EquipQuality.Normal1)
            {
                return iteam.transform.GetChild(0).gameObject;
            }
        }
        return null;
    }
    public bool TryShowFingerAnim()
    {
        // Returns true only when it starts the tween: not auto-building, no finger already shown,
        // no print selected, and the first sorted entry has UniqueId > 0.
        if (GameEntity.Blueprint.IsAutoBuilding) return false;
        if (isFingerShow) return false;
        var o = GameEntity.DataCtrl.Blueprint.IsSelectedPrint();
        if (o) return false;
        if (prints_all.Count > 0 && prints_all[0].info.UniqueId > 0)
        {
            ShowFingerAnim();
            return true;
        }
        return false;
    }
    void ShowFingerAnim()
    {
        isFingerShow = true;
        // DOKill first so that looping tweens do not pile up on the finger.
        ui.finger.DOKill();
        ui.finger.SetActive(true);
        ui.finger.transform.localPosition = fingerStartPos;
        // Moves 50 units down relative to the start over 0.7 s, then back, without end.
        ui.finger.transform.DOLocalMoveY(-50, 0.7f).SetRelative().SetEase(Ease.OutSine).SetLoops(-1, LoopType.Yoyo);
    }
    public void TrySelectRandomPrint()
    {
        if (GameEntity.Blueprint.IsAutoBuilding) return;
        if (GameEntity.GuideCtrl.IsGuiding) return;
        if (prints_all.Count > 0)
        {
            // The sort puts random prints first, so index 0 is the only place one can be.
            var info = prints_all[0].info;
            if (info.UniqueId > 0 && info.BlueprintId == BlueprintCfgHelper.GetRandomPrintId())
            {
                GameEntity.Blueprint.SetCurSelectedPrint(info.UniqueId);
            }
        }
    }
    public void HideFingerAnim()
    {
        if (isFingerShow)
        {
            ui.finger.DOKill();
            ui.finger.SetActive(false);
            isFingerShow = false;
        }
    }
    public void ResetPos()
    {
        // (0, 1) scrolls to the top-left of the content.
        ui.PrintSV.normalizedPosition = new Vector2(0, 1);
    }
    /// <summary>
    /// 子面板SetActivatedState选项卡的刷新
    /// </summary>
    public void CheckNeedUpdate()
    {
        if (needUpdate)
        {
            // Cleared before the rebuild.
            needUpdate = false;
            InitPrintInfos();
            UpdateCircularScrollView();
        }
    }
    #endregion
    #region Method
    void ClearPrintItems()
    {
        foreach (var item in printItems.Values)
        {
            item.Destroy();
        }
        printItems.Clear();
    }
    void InitPrintInfos()
    {
        // Sort keys are computed once per print and cached by UniqueId, so the comparator makes no
        // config lookups. A repeated UniqueId overwrites the earlier key.
        var allPrintList = GameEntity.DataCtrl.Blueprint.GetAllBlueprints().ToList().GetPrintInfoWithCountList();
        var printSortCache = new Dictionary<int, (bool, EquipQuality, int, EquipSlot)>();
        foreach(var p in allPrintList)
        {
            var info = p.info;
            var isPrintIncomeHigherThanDressed = BlueprintCfgHelper.IsPrintIncomeHigherThanDressed(info);
            printSortCache[info.UniqueId] = (isPrintIncomeHigherThanDressed, BlueprintCfgHelper.GetPrintQuality(info.BlueprintId, false), info.Lv, BlueprintCfgHelper.GetPrintSlot(info.BlueprintId));
        }
        // Order: random prints; then prints whose income is higher than the dressed gear; then
        // higher quality; then higher Lv; then lower slot. Example: both non-random with higher
        // income and equal quality, Lv 5 and Lv 3, so the Lv 5 print comes first. List.Sort is not
        // stable, so fully tied entries may swap between rebuilds.
        allPrintList.Sort((a, b) =>
        {
            // This branch is checked for a before b; two random prints compare as equal so the
            // comparison stays symmetric.
            if (a.info.BlueprintId == BlueprintCfgHelper.GetRandomPrintId())
            {
                return b.info.BlueprintId == BlueprintCfgHelper.GetRandomPrintId() ? 0 : -1;
            }
            if (b.info.BlueprintId == BlueprintCfgHelper.GetRandomPrintId())
            {
                return 1;
            }
            var aInfo = printSortCache[a.UniqueId];
            var bInfo = printSortCache[b.UniqueId];
            // When exactly one print has higher income, that print comes first.
            if (aInfo.Item1 != bInfo.Item1)
            {
                if (aInfo.Item1 == false)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if(aInfo.Item2 != bInfo.Item2)
            {
                // The operands are reversed, so the higher value sorts first.
                return bInfo.Item2.CompareTo(aInfo.Item2);
            }
            else if(aInfo.Item3 != bInfo.Item3)
            {
                return bInfo.Item3.CompareTo(aInfo.Item3);
            }
            else
            {
                return aInfo.Item4.CompareTo(bInfo.Item4);
            }
        });
        // Replacing the list can leave selectIdx pointing at a different print.
        prints_all = allPrintList;
        FillListSizeToMultipleOfFiveWithMinNum(prints_all);
    }
    void FillListSizeToMultipleOfFiveWithMinNum(List<PrintInfoWithCount> list)
    {
        // Pads to a multiple of the row width first, then up to minShowNum. Example: 7 prints
        // become 10, then 20; 23 prints become 25 and the second loop adds nothing. Because 20 is
        // a multiple of 5, the result stays a multiple of five.
        while (list.Count % itemNumPerRow != 0)
        {
            list.Add(emptyPrintInfoWithCount);
        }
        while (list.Count < minShowNum)
        {
            list.Add(emptyPrintInfoWithCount);
        }
    }
    void UpdateCircularScrollView()
    {
        printSV.ShowList(prints_all.Count, false);
    }
    void CircularCallBack(GameObject go, int index)
    {
        // Runs without being awaited, so the scroll view does not wait for the cell to be filled.
        LoadPrintItem().Coroutine();

        async ETTask LoadPrintItem()
        {
            // The wrapper is added before awaiting Awake, so a repeat callback for the same cell
            // finds the wrapper and creates no second one.
            if (!printItems.ContainsKey(go))
            {
                UIPrintItem item = new UIPrintItem();
                printItems.Add(go, item);
                await item.Awake(go);
                item.SetOnClickAction(PrintItemOnClick);
            }
            var printItem = printItems[go];

            // The callback index is shifted down by one, so index 1 reads prints_all[0]; an index
            // outside the list gets the empty filler.
            PrintInfoWithCount printInfoWithCount = GetPrintInfoWithCountByIndex(index - 1);
            UpdatePrintItem(printItem, printInfoWithCount);
        }
    }
    void PrintItemOnClick(UIPrintItem item)
    {
        // A click toggles the selection. Clicking the selected print clears it. Clicking another
        // print clears the old highlight, selects the new print and runs the guide check. A cell
        // with no data ignores the click.
        var printInfoWithCount = item.PrintInfoWithCount;
        if (printInfoWithCount == null) return;
        if (GameEntity.DataCtrl.Blueprint.IsCurSelectedPrint(printInfoWithCount.Value.UniqueId))
        {
            GameEntity.Blueprint.SetCurSelectedPrint(null);
            selectPrintItem = null;
            item.SetSelected(false);
        }
        else
        {
            selectPrintItem?.SetSelected(false);
            GameEntity.Blueprint.SetCurSelectedPrint(printInfoWithCount.Value.UniqueId);
            selectPrintItem = item;
            item.SetSelected(true);
            //引导  选择图纸后
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterSelectPrint);
        }
    }
    void UpdatePrintItem(UIPrintItem item, PrintInfoWithCount printInfoWithCount)
    {
        // Padding entries get the empty view and skip selection, red dot and arrow.
        if (printInfoWithCount.info.BlueprintId <= 0)
        {
            item.InitEmptyView();
            return;
        }
        item.InitView(printInfoWithCount);
        // The highlight is read from the Blueprint data, so a reused cell never keeps a stale
        // highlight.
        bool isCurSelected = GameEntity.DataCtrl.Blueprint.IsCurSelectedPrint(printInfoWithCount.UniqueId);
        item.SetSelected(isCurSelected);
        var isPrintIncomeHigherThanDressed = BlueprintCfgHelper.IsPrintIncomeHigherThanDressed(printInfoWithCount.info);
        //图纸箱红点
        bool showRedDot = shouldShowGridReddot() && BlueprintCfgHelper.IsPrintCanBuildGear(printInfoWithCount.info);
        // Example: nothing is selected and the print can build gear but its income is not higher.
        // For BlueprintId 7 there is no red dot; for BlueprintId 1 the red dot shows.
        if (printInfoWithCount.info.BlueprintId != 1) showRedDot &= isPrintIncomeHigherThanDressed;
        item.SetRedDot(showRedDot);
        item.SetArrow(isPrintIncomeHigherThanDressed);
    }
    PrintInfoWithCount GetPrintInfoWithCountByIndex(int index)
    {
        var list = prints_all;
        if (list.IsOutOfIndex(index)) return emptyPrintInfoWithCount;
        return list[index];
    }
    bool shouldShowGridReddot()
    {
        // Returns false only when the current selection exists and has enough props to build; in
        // every other case grid red dots may show.
        var printUid = GameEntity.DataCtrl.Blueprint.GetCurSelectedPrintUid();
        if (printUid == null) return true;
        var isExistPrint = GameEntity.DataCtrl.Blueprint.TryGetBlueprintInfo(printUid.Value, out PrintInfo printInfo);
        if (!isExistPrint) return true;
        return !BlueprintCfgHelper.IsPropEnoughBuildGear(printInfo, out _);
    }
    //适配安全区，调整左右间距
    private void DynamicCalLayout()
    {
        // Centers five columns by moving the left edge by half the spare width. Example: parent
        // width 1080, spacing 20, padding 20 + 20, so scrollWidth = 850 + 80 - 40 = 890 and offset
        // = 95. A negative offset leaves the layout unchanged. Only offsetMin.x moves.
        var windowWidth = ui.PrintSV.transform.parent.GetComponent<RectTransform>().rect.width;
        var scrollWidth = 850 + printSV.m_Spacing.x * 4; //850为item大小+5*170(不含spacing) 
        var rectMask = ui.PrintSV.transform.GetComponentInChildren<RectMask2D>(); //rectmask默认有20*2间距
        if (rectMask != null) scrollWidth += -(rectMask.padding.x + rectMask.padding.z);
        var offset = (windowWidth - scrollWidth) / 2;
        if (offset < 0) return;
        var rect = ui.PrintSV.GetComponent<RectTransform>();
        rect.offsetMin = new Vector2(offset, rect.offsetMin.y);
    }
    #endregion
}
