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

    /// <summary>
    /// Latest index requested for a row whose wrapper is still awaiting its Awake.
    /// </summary>
    private readonly Dictionary<GameObject, int> awakingNumbers = new();
    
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

        // The wrapper is added to the dictionary before its Awake is awaited; a second callback
        // for the same go during that await only records its index, which the first callback
        // applies once Awake completes.
        async ETTask InitItem()
        {
            if (!itemDict.TryGetValue(go, out var item))
            {
                item = new UIBirthdayOneBossTicketShopItem();
                itemDict.Add(go, item);
                awakingNumbers[go] = number;
                await item.Awake(go);
                if (awakingNumbers.TryGetValue(go, out var latest))
                {
                    number = latest;
                }
                awakingNumbers.Remove(go);
            }
            else if (awakingNumbers.ContainsKey(go))
            {
                awakingNumbers[go] = number;
                return;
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
