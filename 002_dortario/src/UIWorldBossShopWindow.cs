/*
 * World boss pack shop window, bound to window config 228, that lists the current activity's packs
 * in a circular scroll view. Rows are recycled GameObjects. Each row gets one UIWorldBossShopItem,
 * created on first use and kept in itemDict. The row is re-initialized with the pack at its index
 * whenever the scroll view calls back. The time-refresh event asks the scroll view to update its
 * list.
 */
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

// ---------------------- MonoBehaviour组件类 ----------------------
public class uiUIWorldBossShopWindow : MonoBehaviour
{
    public ButtonPress CloseButton;
    public ScrollRect ScrollView;

    private void Awake()
    {
        CloseButton = transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
        ScrollView = transform.Find("#Content/ScrollView#").GetComponent<ScrollRect>();
    }
}
// ---------------------- 视图类 ----------------------
[UIWindowConfigBinding(228)] 
public class UIWorldBossShopWindow : UIWindow
{
    [UIViewBinding] 
    private uiUIWorldBossShopWindow ui;

    private UICircularScrollView circularScrollView;
    /// <summary>
    /// Keyed by the row GameObject, so a recycled row reuses its view instead of creating another.
    /// </summary>
    private readonly Dictionary<GameObject, UIWorldBossShopItem> itemDict = new Dictionary<GameObject, UIWorldBossShopItem>();
    private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;
    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        circularScrollView = ui.ScrollView.GetComponent<UICircularScrollView>();
        circularScrollView.Init(OnScrollView);
        // The row count comes from the activity that is current when the window opens.
        circularScrollView.ShowList(WorldBossCfgHelper.GetPackItemCount(GameEntity.DataCtrl.WorldBoss.CurActivityId));
    }

    protected override void OnDestroy()
    {
        // Views are destroyed with the window; the row GameObjects are not touched here.
        itemDict.Values.ForEach(e=> e.Destroy());
        itemDict.Clear();
    }

    private void OnScrollView(GameObject go, int number)
    {
        OnScrollViewAsync(go, number).Coroutine();
    }
    
    private async ETTask OnScrollViewAsync(GameObject go, int number)
    {
        if (!itemDict.TryGetValue(go, out var item))
        {
            item = new UIWorldBossShopItem();
            await item.Awake(go);
            itemDict.Add(go, item);
        }
        item.InitView(WorldBossCfgHelper.GetPackShopConfigById(dataService.CurActivityId,number));
    }
    
    [EventBinding(GameEventDefines.WorldBoss_PackShop_ReachTimeRefresh)]
    private void OnPackShopReachTimeRefresh(BaseEventArgs args)
    {
        circularScrollView.UpdateList();
    }
}
