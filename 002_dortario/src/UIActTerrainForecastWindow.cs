/*
 * Lists the upcoming activity-terrain events, one pooled UIActTerrainForecastItem per entry in
 * SubsequentActivityTimeInfoList. Items are created lazily, reused across refreshes and destroyed
 * with the window. Countdown events refresh the first item's time. A state change either refreshes
 * that item or, on entering CountDown, closes the window.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;

[UIWindowConfigBinding(208)]
public class UIActTerrainForecastWindow : UIWindow
{
    [UIViewBinding]
    uiUIActTerrainForecastWindow ui = null;

    /// <summary>
    /// Pool of row elements. It only grows, and spare rows are hidden rather than destroyed.
    /// </summary>
    private List<UIActTerrainForecastItem> items = new List<UIActTerrainForecastItem>();

    protected override async ETTask OnAwake()
    {
        ui.BtnClose.AddListener(ToCloseWindow);
    }
    protected override void OnDestroy()
    {
        items.ForEach(item => item.Destroy());
        items.Clear();
    }

    protected async override ETTask OnBeforeShow(params object[] args)
    {
        InitView();
    }

    private void InitView()
    {
        UpdateItemList();
    }

    private void UpdateItemList()
    {
        // Fire-and-forget, so OnBeforeShow returns before the rows finish loading.
        UpdateItemListAsync().Coroutine();
    }

    private async ETTask UpdateItemListAsync()
    {
        int infoCount = GameEntity.ActivityTerrain.SubsequentActivityTimeInfoList.Count;
        // Creates only the rows that are missing. For example, 5 entries with 3 existing rows
        // creates 2 more, while 3 entries with 5 rows creates none.
        int count = infoCount - items.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIActTerrainForecastItem>(ui.ItemsParent.transform, "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActTerrainForecastItem.prefab", this);
                items.Add(item);
            }
        }

        for (int i = 0; i < items.Count; i++)
        {
            var item = items[i];
            // Rows beyond the current entry count are hidden. They stay in the pool for a later
            // refresh.
            if (i >= infoCount)
            {
                item.SetActivatedState(false);
                continue;
            }
            item.SetActivatedState(true);
            // Time infos and activity ids are indexed in parallel, so SubsequentActivityIds needs
            // at least as many entries as the time list.
            item.InitView(GameEntity.ActivityTerrain.SubsequentActivityTimeInfoList[i], GameEntity.ActivityTerrain.SubsequentActivityIds[i]);
        }
    }

    private void UpdateCurItem()
    {
        // Row 0 is the nearest upcoming activity, the only one refreshed by events.
        if (items.Count > 0)
        {
            items[0].UpdateView();
        }
    }

    private void UpdateCurItemTime()
    {
        if (items.Count > 0)
        {
            items[0].UpdateTime();
        }
    }

    [EventBinding("ActivityTerrain_CountDown")]
    private void OnActivityTerrainCountDown(BaseEventArgs args)
    {
        UpdateCurItemTime();
    }

    [EventBinding("ActivityTerrain_StateChange")]
    private void OnActivityTerrainStateChange(BaseEventArgs args)
    {
        // Entering CountDown closes the forecast window; any other new state just redraws the
        // first row.
        if (GameEntity.ActivityTerrain.State == ActivityTerrainState.CountDown)
        {
            if (GameEntity.UICtrl.HasOpen<UIActTerrainForecastWindow>())
            {
                ToCloseWindow();
            }
            return;
        }
        UpdateCurItem();

    }
}
