/*
 * Shows two bag panels, print and prop, behind a pair of tab buttons, and keeps at most one of
 * them active. OnAwake starts both panels' Awake without waiting for them, maps each tab's
 * transform to its bag type, and routes tab clicks to SetBagType. SetBagType is the one path that
 * updates tab visuals, panel activation and the no-blueprint warning, in that order. Most other
 * public methods forward to the print panel. The warning also refreshes on its own when the
 * owned-print event fires.
 */
using Dortario.Framework;
using ET;
using System;
using System.Collections.Generic;

public class UIBuildGearBagsItem : UIElement
{
    public enum BagType
    {
        None,
        Print,
        Prop
    }

    [UIViewBinding] uiUIBuildGearBagsItem ui;
    BagType selectBagType;
    /// <summary>
    /// Maps each tab button's transform to the bag type it selects; UpdateBtns walks this map to
    /// restyle both tabs.
    /// </summary>
    Dictionary<UnityEngine.Transform, BagType> tabBtns = new();

    UIPrintBagItem uiUIPrintBagItem = new UIPrintBagItem();
    UIPropBagItem uiUIPropBagItem = new UIPropBagItem();
    public Action CheckNeedUpdatePrintBag { get => uiUIPrintBagItem.CheckNeedUpdate; }

    protected override async ETTask OnAwake()
    {
        // These calls are not awaited, so both panels may still be initializing when the tab
        // listeners are attached.
        uiUIPrintBagItem.Awake(ui.uiUIPrintBagItem).Coroutine();
        uiUIPropBagItem.Awake(ui.uiUIPropBagItem).Coroutine();

        tabBtns.Add(ui.BtnPrintTab.transform, BagType.Print);
        tabBtns.Add(ui.BtnPropTab.transform, BagType.Prop);
        ui.BtnPrintTab.AddListener(() =>
        {
            SetBagType(BagType.Print);
        });
        ui.BtnPropTab.AddListener(() =>
        {
            SetBagType(BagType.Prop);
        });
    }

    protected override void OnDestroy()
    {
        uiUIPrintBagItem.Destroy();
        uiUIPropBagItem.Destroy();
    }

    /// <summary>
    /// ResetPos runs even when SetBagType returns early, so reopening on the current tab still
    /// resets that panel.
    /// </summary>
    public void OpenWindowWithBagType(BagType type)
    {
        SetBagType(type);
        if (type == BagType.Print)
        {
            uiUIPrintBagItem.ResetPos();
        }
        else if (type == BagType.Prop)
        { 
            uiUIPropBagItem.ResetPos();
        }
    }

    bool ShouldShowNoBPWarning => GameEntity.DataCtrl.Blueprint.GetAllBlueprints().Length == 0;

    public void TrySelectRandomPrint()
    {
        uiUIPrintBagItem.TrySelectRandomPrint();
    }

    public bool TryShowFingerAnim()
    {
        return uiUIPrintBagItem.TryShowFingerAnim();
    }

    public void HideFingerAnim()
    {
        uiUIPrintBagItem.HideFingerAnim();
    } 
    
    void SetBagType(BagType type)
    {
        // selectBagType starts as None, so the first Print or Prop call always gets through.
        // Passing None clears both tab highlights but leaves panel activation as it was, because
        // UpdateBags handles only Print and Prop.
        if (selectBagType == type)
        {
            return;
        }
        selectBagType = type;
        UpdateBtns();
        UpdateBags();
        RefreshWarning();
    }

    void UpdateBtns()
    {
        foreach (var kv in tabBtns)
        {
            var btn = kv.Key;
            // Each tab needs children named SelectNode and NoSelectNode; if either is missing, the
            // SetActive call below fails.
            var select = btn.Find("SelectNode");
            var noSelect = btn.Find("NoSelectNode");

            bool show = kv.Value == selectBagType;
            select.SetActive(show);
            noSelect.SetActive(!show);
            if (show)
            {
                // Moving the selected tab to the last sibling makes Unity UI draw it above the
                // other tab.
                btn.SetAsLastSibling();
            }
        }
    }
    
    void UpdateBags()
    {
        if (selectBagType == BagType.Print)
        {
            uiUIPrintBagItem.SetActivatedState(true);
            uiUIPropBagItem.SetActivatedState(false);
        }
        else if (selectBagType == BagType.Prop)
        {
            uiUIPrintBagItem.SetActivatedState(false);
            uiUIPropBagItem.SetActivatedState(true);
        }
    }

    [EventBinding("Blueprint_Print_OwnedChange")]
    void RefreshWarning(BaseEventArgs args = null)
    {
        ui.NoBPWarning.SetActive(ShouldShowNoBPWarning);
    }
    #region 引导用
    public UnityEngine.GameObject Guide_GetFirstNormalPrint()
    {
        return uiUIPrintBagItem.Guide_GetFirstNormalPrint();
    }
    #endregion
}
