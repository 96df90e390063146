/*
 * Lists the player's prints in a recycled circular scroll view and lets the player pick which ones
 * to convert. InitUI loads and sorts the prints, pads the list with empty slots and sizes the
 * scroll view. The view's callback binds each reused row GameObject to a UIPrintItem2 and fills
 * it. Clicks, select-all and the confirm button all edit one selection set, and each edit passes
 * the set to the invoker. Confirm sends the selected unique ids to
 * GameEntity.Blueprint.DecomposePrints and empties the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using UIElement = Dortario.Framework.UIElement;
using UIPrintInfo = PrintInfo;

public class UIPrintConvertTab : UIElement
{
    [UIViewBinding]
    private uiUIPrintConvertTab ui;

    /// <summary>
    /// This is the row width. The list is padded to a multiple of it, so the last row is completed
    /// with empty slots.
    /// </summary>
    private int itemNumPerRow = 5;
    /// <summary>
    /// This is the fewest slots shown, so a short list still fills the grid with empty cells.
    /// </summary>
    private int minShowNum = 20;
    private Action<IEnumerable<UIPrintInfo>> invoker = null;
    /// <summary>
    /// Holds the selected prints. Because it is a set, re-adding a chosen print adds no duplicate,
    /// though the invoker is still called.
    /// </summary>
    private HashSet<UIPrintInfo> prints2Convert = new HashSet<UIPrintInfo>();
    /// <summary>
    /// Maps each recycled row GameObject to its wrapper, so each GameObject gets one item that is
    /// reused on later callbacks.
    /// </summary>
    private Dictionary<GameObject, UIPrintItem2> printItems = new Dictionary<GameObject, UIPrintItem2>();
    private UICircularScrollView printSV;

    private List<UIPrintInfo> allPrintsData2Show = new List<UIPrintInfo>();
    /// <summary>
    /// This one padding entry is added for every empty slot in the list.
    /// </summary>
    private UIPrintInfo emptyPrintInfo = new UIPrintInfo(-1, 0);
    
    private bool isCheckSelectAll = false;

    /// <summary>
    /// Setting this also shows or hides the check mark. Setting it true selects every fitting
    /// print; setting it false clears every selection, including prints picked by hand.
    /// </summary>
    private bool IsCheckSelectAll
    {
        get => isCheckSelectAll;
        set
        {
            isCheckSelectAll = value;
            ui.SelectAllCheck.SetActive(value);
            if (value)
                SelectAllFit();
            else
                ClearAllSelect();
        }
    }

    protected override async ETTask OnAwake()
    {
        ui.BtnDecompose.AddListener(BtnConvertConfirm);
        printSV = ui.PrintSV.GetComponent<UICircularScrollView>();
        // Init registers CircularCallBack, which the view calls with a row GameObject and an index
        // whenever that row needs content.
        printSV.Init(CircularCallBack);

        ui.SelectAllBtn.AddListener(() =>
        {
            IsCheckSelectAll = !IsCheckSelectAll;
        });
    }

    protected override void OnDestroy()
    {
        ClearGearItems();
    }

    #region public funcs

    public void InitUI()
    {
        InitPrintInfos();
        UpdateCircularScrollView();
    }

    public void SetPrintConvertListChangeInvoker(Action<IEnumerable<UIPrintInfo>> invoker)
    {
        this.invoker = invoker;
    }

    #endregion

    #region private funcs

    private void ClearGearItems()
    {
        foreach (UIPrintItem2 item in printItems.Values)
        {
            item.Destroy();
        }
        printItems.Clear();
    }

    private void InitPrintInfos()
    {
        // Sort order: highest quality first, then highest level, then lowest slot.
        allPrintsData2Show = GameEntity.DataCtrl.Blueprint.GetAllDirBlueprints()
            .OrderByDescending(item => BlueprintCfgHelper.GetPrintQuality(item.BlueprintId))
            .ThenByDescending(item => item.Lv)
            .ThenBy(item => BlueprintCfgHelper.GetPrintSlot(item.BlueprintId))
            .ToList();
        FillListSizeToMultipleOfFiveWithMinNum(allPrintsData2Show);
    }

    /// <summary>
    /// Pads first to a multiple of the row width, then up to the minimum. For example, 7 prints
    /// become 10 and then 20, while 23 prints become 25.
    /// </summary>
    private void FillListSizeToMultipleOfFiveWithMinNum(List<UIPrintInfo> list)
    {
        while (list.Count % itemNumPerRow != 0) list.Add(emptyPrintInfo);
        while (list.Count < minShowNum) list.Add(emptyPrintInfo);
    }

    private void UpdateCircularScrollView()
    {
        List<UIPrintInfo> listData = allPrintsData2Show;
        // ShowList receives only the count; each row's content is pulled later through
        // CircularCallBack.
        printSV.ShowList(listData.Count);
    }

    /// <summary>
    /// The first time a GameObject appears, a new item is created and awoken. Its dictionary entry
    /// is added before the await, so a later callback for the same GameObject reuses it instead of
    /// creating a second item.
    /// </summary>
    private async void CircularCallBack(GameObject go, int index)
    {
        UIPrintItem2 item2;
        if (!printItems.ContainsKey(go))
        {
            item2 = new UIPrintItem2();
            item2.SetOnClickAction(OnPrintItemClick);
            printItems.Add(go, item2);
            await item2.Awake(go);
        }
        else
        {
            item2 = printItems[go];
        }

        // The view's indices start at 1, so index - 1 maps to the list. An index outside the list
        // yields the empty entry.
        UIPrintInfo printInfo = GetPrintInfoByIndex(index - 1);
        UpdatePrintItem(item2, printInfo);
    }
    
    private void UpdatePrintItem(UIPrintItem2 item, UIPrintInfo printInfo)
    {
        // Padding entries (UniqueId <= 0) show the empty view and carry no new or selected state.
        if (printInfo.UniqueId <= 0)
        {
            item.InitEmptyView();
            return;
        }

        item.InitView(printInfo);
        bool isNew = GameEntity.DataCtrl.Blueprint.IsPrintNew(printInfo.UniqueId);
        item.SetNew(isNew);
        // Selection is re-applied on every fill, because a recycled row may have shown a different
        // print before.
        bool isSelected = prints2Convert.Contains(printInfo);
        item.SetSelected(isSelected);
    }

    private UIPrintInfo GetPrintInfoByIndex(int index)
    {
        List<UIPrintInfo> listData = allPrintsData2Show;
        if (listData.IsOutOfIndex(index)) return emptyPrintInfo;
        return listData[index];
    }

    /// <summary>
    /// Unselects every bound row, empties the set and reports the empty set, so listeners see zero
    /// prints.
    /// </summary>
    public void ClearDecomposePrintItems()
    {
        foreach (var kv in printItems)
        {
            kv.Value.SetSelected(false);
        }

        prints2Convert.Clear();
        invoker?.Invoke(prints2Convert);
    }

    /// <summary>
    /// This public entry point takes a unique id; ids that the blueprint data does not know are
    /// ignored.
    /// </summary>
    public void AddPrintToConvertList(int printUid)
    {
        if (GameEntity.DataCtrl.Blueprint.TryGetBlueprintInfo(printUid, out var info))
        {
            AddPrintToConvertList(info);
        }
    }

    private void AddPrintToConvertList(UIPrintInfo info)
    {
        prints2Convert.Add(info);
        // Only a row currently showing this print is updated here. Other prints get their state
        // from UpdatePrintItem when scrolled into view.
        GetPrintItemByPrintInfo(info)?.SetSelected(true);
        invoker?.Invoke(prints2Convert);
    }

    private void RemovePrintFromConvertList(UIPrintInfo info)
    {
        prints2Convert.Remove(info);
        GetPrintItemByPrintInfo(info)?.SetSelected(false);
        invoker?.Invoke(prints2Convert);
    }
    
    /// <summary>
    /// Searches the bound rows linearly by UniqueId and returns null when no row shows the print.
    /// </summary>
    private UIPrintItem2 GetPrintItemByPrintInfo(UIPrintInfo gearInfo)
    {
        foreach (var kv in printItems)
        {
            if (kv.Value.PrintInfo is {} itemPrintInfo && itemPrintInfo.UniqueId == gearInfo.UniqueId)
            {
                return kv.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Clicking a selected print unselects it. Otherwise the print is added at once, unless today's
    /// notice is enabled and the print beats the dressed one. In that case a two-button notice
    /// opens: its first action adds the print, and its toggle can disable the notice. isNeedFlyTip
    /// marks the cases that add directly.
    /// </summary>
    private void OnPrintItemClick(UIPrintItem2 item)
    {
        UIPrintInfo? info = item.PrintInfo;
        if (info == null) return;
        if (prints2Convert.Contains((UIPrintInfo)info))
        {
            RemovePrintFromConvertList(info.Value);
        }
        else
        {
            bool isNeedFlyTip = false;
            if (!GameEntity.DataCtrl.Blueprint.IsDiableNoticeToday_Print())
            {
                if (BlueprintCfgHelper.IsPrintBetterThanDressed((UIPrintInfo) info))
                {
                    GameEntity.UICtrl.OpenWindow<UICommonNotification>(tip =>
                    {
                        tip.InitViewTwoBtn(
                                GameEntity.LanguageCtrl.GetById("UIPrintConvertWindow_2"),
                                GameEntity.LanguageCtrl.GetById("UIPrintConvertWindow_3"),
                                GameEntity.LanguageCtrl.GetById("UIPrintConvertWindow_4"),
                                GameEntity.LanguageCtrl.GetById("Common_44"),
                                () => { AddPrintToConvertList((UIPrintInfo) info); },
                                null,
                                UICommonNotification.BtnColor.Red,
                                UICommonNotification.BtnColor.Green)
                            .AddToggle(GameEntity.LanguageCtrl.GetById("UIPrintConvertWindow_5"), GameEntity.DataCtrl.Blueprint.SetDisableNoticeToday_Print, false);
                    });
                }
                else
                {
                    isNeedFlyTip = true;
                }
            }
            else
            {
                isNeedFlyTip = true;
            }
            if (isNeedFlyTip)
            {
                AddPrintToConvertList((UIPrintInfo) info);
            }
        }
    }
    
    private void BtnConvertConfirm()
    {
        // With nothing selected, a tip is shown and nothing is converted.
        if (prints2Convert.Count <= 0)
        {
            GameEntity.TipCtrl.Tip("UIPrintConvertWindow_1");
            return;
        }

        DecomposePrints();
        // Resets select-all after converting. Its clear step finds nothing, since the set is
        // already empty.
        IsCheckSelectAll = false;
    }
    
    private void DecomposePrints()
    {
        // The ids are copied out before ClearDecomposePrintItems empties the set.
        List<int> printUniqueIds = prints2Convert.Select(item => item.UniqueId).ToList();
        ClearDecomposePrintItems();
        GameEntity.Blueprint.DecomposePrints(printUniqueIds);
    }

    private void SelectAllFit()
    {
        foreach (UIPrintInfo curInfo in allPrintsData2Show)
        {
            // Padding entries are recognised by matching the empty entry's BlueprintId and Lv.
            if (curInfo.BlueprintId == emptyPrintInfo.BlueprintId && curInfo.Lv == emptyPrintInfo.Lv)
                continue;
            bool isHigherThanDressed = BlueprintCfgHelper.IsPrintIncomeHigherThanDressed(curInfo);
            // Prints whose income is higher than the dressed one are left unselected.
            if (!isHigherThanDressed)
            {
                AddPrintToConvertList(curInfo);
            }
        }
    }

    private void ClearAllSelect()
    {
        // The loop walks the list rather than the set, so removing from the set inside the loop
        // does not disturb the enumeration.
        foreach (UIPrintInfo curInfo in allPrintsData2Show)
        {
            if (prints2Convert.Contains(curInfo))
            {
                RemovePrintFromConvertList(curInfo);
            }
        }
    }

    #endregion

    #region listeners

    /// <summary>
    /// The data is reloaded whenever owned prints change, but the view is redrawn only while the
    /// tab is open; InitUI redraws it on the next show.
    /// </summary>
    [EventBinding("Blueprint_Print_OwnedChange")]
    private void OnNeedRefreshUI(BaseEventArgs args)
    {
        InitPrintInfos();
        if (IsOpening) UpdateCircularScrollView();
    }

    #endregion
}
