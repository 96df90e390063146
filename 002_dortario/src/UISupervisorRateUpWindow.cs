/*
 * Lists rate-up supervisors in a circular scroll view and opens a character details window when
 * one is clicked. InitRateUpIds must run after OnAwake, because it uses the scroll component
 * fetched there. It stores the ids, registers the item callback, sizes the list and updates it.
 * For each item, the callback binds a cached slot to the GameObject and fills it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(270)]
public class UISupervisorRateUpWindow : UIWindow
{
    [UIViewBinding]
    uiUISupervisorRateUpWindow ui;
    CircularScrollView.UICircularScrollView circular;
    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        circular = ui.ScrollArea.GetComponent<CircularScrollView.UICircularScrollView>();
    }

    protected override void OnDestroy()
    {
        ui.CloseButton.RemoveListener(ToCloseWindow);
    }
    public void InitRateUpIds(List<int> rateUpIds)
    {
        // Despite the field name, this holds the rate-up supervisor ids.
        cumulativeRewardIds = rateUpIds;
        // The callback is registered before ShowList and UpdateList, which are what request the
        // items.
        circular.Init(CircularCallBack);
        InitCircularScrollView();
        Refresh();
    }

    private void Refresh()
    {
        circular.UpdateList();
    }
    private void InitCircularScrollView()
    {
        circular.ShowList(cumulativeRewardIds.Count, true);
    }

    /// <summary>
    /// Starts the refresh without awaiting it, so this returns before a new slot finishes awaking.
    /// </summary>
    private void CircularCallBack(GameObject go, int number)
    {
        async ETTask RefreshSlotAsync()
        {
            // The scroll view hands back the same GameObjects, so each one gets a single slot that
            // is awoken only once and then reused.
            if (!cumulativeRewardSlotDict.TryGetValue(go, out UISupervisorCumulativeRewardSlot slot))
            {
                slot = new UISupervisorCumulativeRewardSlot();
                await slot.Awake(go);
                cumulativeRewardSlotDict.Add(go, slot);
            }
            // number is 1-based; number 1 reads cumulativeRewardIds[0].
            slot.Refresh(cumulativeRewardIds[number - 1], OnSupervisorClick);
        }
        RefreshSlotAsync().Coroutine();
    }

    void OnSupervisorClick(UISupervisorCumulativeRewardSlot slot)
    {
        if (slot != null)
        {
            GameEntity.UICtrl.OpenWindow<UISupervisorCharacterDetailsWindow>((win) =>
            {
                win.RefreshWindowWithoutBack(slot.SupervisorId);
            });
        }
    }
    /// <summary>
    /// Keyed by the GameObject the scroll view supplies.
    /// </summary>
    Dictionary<GameObject, UISupervisorCumulativeRewardSlot> cumulativeRewardSlotDict = new Dictionary<GameObject, UISupervisorCumulativeRewardSlot>();
    List<int> cumulativeRewardIds = new List<int>();
}
