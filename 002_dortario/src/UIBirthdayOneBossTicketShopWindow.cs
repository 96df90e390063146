using CircularScrollView;
using ET;
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The binding id ties this window to its UI config entry; it must match the configured window id.
/// </summary>
[UIWindowConfigBinding(251)]
public class UIBirthdayOneBossTicketShopWindow : UIWindow
{
    [UIViewBinding]
    private uiUIBirthdayOneBossTicketShopWindow ui;

    private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

    private CircularScrollView.UICircularScrollView circularScrollView;
    
    /// <summary>
    /// Keyed by the pooled row GameObject, so each recycled row keeps one item wrapper that is
    /// reused rather than rebuilt on every scroll.
    /// </summary>
    private readonly Dictionary<GameObject, UIBirthdayOneBossTicketShopItem> itemDict = new();
    
    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        
        circularScrollView = ui.ScrollView.GetComponent<UICircularScrollView>();
        circularScrollView.Init(OnScrollView);
        
        // The row count comes from the current activity's pack list; an empty pack list shows no
        // rows.
        circularScrollView.ShowList(WorldBossCfgHelper.GetPackItemCount(GameEntity.DataCtrl.WorldBoss.CurActivityId));
    }

    protected override void OnDestroy()
    {
        // Item wrappers are not destroyed as rows recycle, so they are released together here when
        // the window closes.
        itemDict.Values.ForEach(e => e.Destroy());
        itemDict.Clear();
    }

    /// <summary>
    /// Called by the recycling list whenever a row object is bound to an index, so the same go
    /// arrives repeatedly with different numbers.
    /// </summary>
    private void OnScrollView(GameObject go, int number)
    {
        InitItem().Coroutine();

        // The wrapper is added to the dictionary only after its Awake completes, so a second
        // callback for the same go during that await also finds nothing and creates another
        // wrapper; Add then throws on the duplicate key.
        async ETTask InitItem()
        {
            if (!itemDict.TryGetValue(go, out var item))
            {
                item = new UIBirthdayOneBossTicketShopItem();
                await item.Awake(go);
                itemDict.Add(go, item);
            }

            // number is the list index handed by the scroll view and is passed as the config
            // lookup id.
            item.InitView(WorldBossCfgHelper.GetPackShopConfigById(dataService.CurActivityId, number));
        }
    }
    
    [EventBinding("WorldBoss_PackShop_ReachTimeRefresh")]
    private void OnPackShopReachTimeRefresh(BaseEventArgs args)
    {
        // Re-invokes OnScrollView for visible rows so they read the refreshed shop data without
        // rebuilding the list.
        circularScrollView.UpdateList();
    }
}
