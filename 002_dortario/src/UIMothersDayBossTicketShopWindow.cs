/*
 * Fills a recycled scroll list with pack-shop entries for the current world boss activity. On
 * awake the circular scroll view is sized from the activity's configured pack item count, and it
 * calls OnScrollView with a cell GameObject and row number whenever a cell needs content. Each
 * cell object gets one shop-item view, created lazily and cached in itemDict, while pendingRowDict
 * covers the awaited Awake so the latest row asked for that object is the one shown. A refresh
 * event asks the scroll view to update its list, and destroy tears down the cached items.
 */
using CircularScrollView;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(262)]
public class UIMothersDayBossTicketShopWindow : UIWindow
{
    [UIViewBinding]
    private uiUIMothersDayBossTicketShopWindow ui;

    private UICircularScrollView circularScrollView;
    /// <summary>
    /// One view per cell GameObject, reused whenever the scroll view recycles that object for
    /// another row.
    /// </summary>
    private readonly Dictionary<GameObject, UIMothersDayBossTicketShopItem> itemDict = new Dictionary<GameObject, UIMothersDayBossTicketShopItem>();
    /// <summary>
    /// Cells whose view is still inside its awaited Awake, mapped to the most recent row requested
    /// for them.
    /// </summary>
    private readonly Dictionary<GameObject, int> pendingRowDict = new Dictionary<GameObject, int>();

    private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        circularScrollView = ui.ScrollView.GetComponent<UICircularScrollView>();
        circularScrollView.Init(OnScrollView);
        var dailyMaxCount = WorldBossCfgHelper.GetPackItemCount(GameEntity.DataCtrl.WorldBoss.CurActivityId);
        circularScrollView.ShowList(dailyMaxCount, true);
    }

    protected override void OnDestroy()
    {
        itemDict.Values.ForEach(e => e.Destroy());
        itemDict.Clear();
    }

    private void OnScrollView(GameObject go, int number)
    {
        async ETTask ShowItem()
        {
            // Stays as the callback's row unless the object was asked for again during Awake.
            // Example: row 3 starts creation, a recycle asks for row 7 before Awake ends, so row
            // becomes 7.
            var row = number;
            if (!itemDict.TryGetValue(go, out var item))
            {
                if (pendingRowDict.ContainsKey(go))
                {
                    pendingRowDict[go] = number;
                    return;
                }

                pendingRowDict[go] = number;
                item = new UIMothersDayBossTicketShopItem();
                // Added to the cache only after Awake completes; a second callback for the same
                // object before then only records the latest row number to show.
                await item.Awake(go);
                itemDict.Add(go, item);
                row = pendingRowDict[go];
                pendingRowDict.Remove(go);
            }

            // The row number is passed straight through as the config id for the current activity.
            item.InitView(WorldBossCfgHelper.GetPackShopConfigById(dataService.CurActivityId, row));
        }

        ShowItem().Coroutine();
    }

    [EventBinding(GameEventDefines.WorldBoss_PackShop_ReachTimeRefresh)]
    private void OnPackShopReachTimeRefresh(BaseEventArgs args)
    {
        circularScrollView.UpdateList();
    }
}
