/*
 * Lists the growth packs for the pay tag and pack ids captured once in OnAwake. Callers call
 * Refresh to size the list, scroll to the first unclaimed pack, and update the buy button and
 * countdown. Rows are cached growth items keyed by reused GameObject. Bound events close the
 * window when the pack state becomes Close, refresh the countdown on time changes, update the buy
 * button after purchase and update the list after a claim.
 */
using Dortario.Framework;
using Sirenix.Utilities;
using System.Collections.Generic;
using UnityEngine;
using CircularScrollView;
using ET;

[UIWindowConfigBinding(273)]
public class UISupervisorGrowthWindow : UIWindow
{
    [UIViewBinding] private uiUISupervisorGrowthWindow ui;

    private UICircularScrollView circular;
    private StoreProductEnum currentPayTag;
    private readonly Dictionary<GameObject, UISupervisorGrowthItem> growthItemDict = new Dictionary<GameObject, UISupervisorGrowthItem>();
    private List<int> growthPackIdList = new List<int>();
    
    protected override async ETTask OnAwake()
    {
        // The pay tag and id list are snapshots; later changes are not picked up by this window.
        currentPayTag = GameEntity.DataCtrl.Supervisor.CurrentGrowthPackPayTag;
        growthPackIdList = GameEntity.Supervisor.GetCurrentGrowthPackIdList();
        circular = ui.ContentScrollArea.GetComponent<UICircularScrollView>();
        circular.Init(CircularCallBack);
        ui.BuyBtn.AddListener(OnBuyBtn);
        ui.CloseBtn.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        growthItemDict.Values.ForEach(item => item.Destroy());
        growthItemDict.Clear();
    }

    public void Refresh()
    {
        circular.ShowList(growthPackIdList.Count);
        // FindIndex gives -1 when every pack is claimed, and the scroll is then skipped. For ids
        // [a, b, c] with only a claimed, it scrolls to index 1.
        var firstIndex = growthPackIdList.FindIndex(packId=>!GameEntity.DataCtrl.Supervisor.HasClaimedGrowthPackId(packId));
        if (firstIndex >= 0)
        {
            circular.MoveToIndex(firstIndex, 4);
        }        
        RefreshBtnState();
        RefreshCountdown();
    }

    private void RefreshCountdown()
    {
        string countDownStr = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Supervisor.GetCloseTimestamp());
        ui.CountDownText.SetTextID("SprintAct_3", countDownStr);
    }
    
    private void CircularCallBack(GameObject go, int number)
    {
        async ETTask RefreshItem()
        {
            if (!growthItemDict.TryGetValue(go, out UISupervisorGrowthItem item))
            {
                item = new UISupervisorGrowthItem();
                await item.Awake(go);
                growthItemDict.Add(go, item);
            }
            // The row number is 1-based, so row 1 shows growthPackIdList[0].
            await item.Refresh(growthPackIdList[number - 1]);
        }

        RefreshItem().Coroutine();
    }

    
    private void RefreshBtnState()
    { 
        // The buy button is hidden once the growth pack has been purchased.
        ui.BuyBtn.gameObject.SetActive(!GameEntity.DataCtrl.Supervisor.HasPurchasedGrowthPack);
        ui.PriceText.SetText(GameEntity.IAPCtrl.GetLocalPrice(currentPayTag));
    }
    
    private void OnBuyBtn()
    {
        // Buys only when the captured tag is in the configured growth-pack tag list.
        if (!SupervisorConfigHelper.GetGrowPackPayTagList().Contains(currentPayTag))
        {
            return;
        }
        GameEntity.Store.Buy(currentPayTag);
    }

    [EventBinding("Supervisor_OnGrowthPackStateChanged")]
    private void OnGrowthPackStateChanged(BaseEventArgs args)
    {
        if (GameEntity.Supervisor.CurrentGrowthPackState == SupervisorGrowthPackState.Close)
        {
            ToCloseWindow();
        }
    }

    [EventBinding("Supervisor_OnGrowthPackTimeChanged")]
    private void OnSupervisorCountdown(BaseEventArgs arg)
    {
        RefreshCountdown();
    }
    
    [EventBinding("Supervisor_OnPurchasedGrowthPack")]
    private void OnPurchasedGrowthPack(BaseEventArgs args)
    {
        RefreshBtnState();
    }
    
    [EventBinding("Supervisor_OnClaimedGrowthPack")]
    private void OnClaimedGrowthPack(BaseEventArgs args)
    {
        // Asks the scroll view to update its rows so each item re-reads its claim state.
        circular.UpdateList();
    }
}
