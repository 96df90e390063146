/*
 * Lists the boss pack shop in a recycling circular scroll view. OnAwake requests one cell per pack
 * of the current activity. OnScrollView ties each recycled cell GameObject to one shop item
 * controller, then reuses that controller and only re-initialises it with the config for the
 * cell's number.
 */
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UINewYearBossTicketShopWindow)]
public class UINewYearBossTicketShopWindow: UIWindow
{
    [UIViewBinding]
    private uiUINewYearBossTicketShopWindow ui;

    /// <summary>
    /// Keyed by cell GameObject, so each recycled cell gets its controller once and keeps it until
    /// the window is destroyed.
    /// </summary>
    private readonly Dictionary<GameObject, UINewYearBossTicketShopItem> itemDict = new Dictionary<GameObject, UINewYearBossTicketShopItem>();
    private UICircularScrollView circularScrollView;
    
    private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;
    
    protected override async ETTask OnAwake()
    {
        this.ui.CloseButton.AddListener(this.ToCloseWindow);

        this.circularScrollView = this.ui.ScrollView.GetComponent<UICircularScrollView>();
        this.circularScrollView.Init(this.OnScrollView);
        this.circularScrollView.ShowList(WorldBossCfgHelper.GetPackItemCount(GameEntity.DataCtrl.WorldBoss.CurActivityId),true);
    }

    protected override void OnDestroy()
    {
        this.itemDict.Values.ForEach(e=>e.Destroy());
        this.itemDict.Clear();
    }
    
    private void OnScrollView(GameObject go, int number)
    {
        async ETTask RefreshItem()
        {
            if (!this.itemDict.TryGetValue(go, out var itemUI))
            {
                itemUI = new UINewYearBossTicketShopItem();
                await itemUI.Awake(go, null);
                this.itemDict.Add(go, itemUI);
            }
            // The cell number is passed as the id for the pack config lookup.
            itemUI.InitView(WorldBossCfgHelper.GetPackShopConfigById(dataService.CurActivityId, number));
        }

        RefreshItem().Coroutine();
    }

    [EventBinding("WorldBoss_PackShop_ReachTimeRefresh")]
    private void OnPackShopReachTimeRefresh(BaseEventArgs args)
    {
        // Asks the scroll view to update its list when the pack shop's time refresh event fires.
        this.circularScrollView.UpdateList();
    }
}
