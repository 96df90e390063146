/*
 * Builds the total revenue window out of seven row elements. Each row is awoken on its bound view
 * in OnAwake and destroyed in OnDestroy. Every show refreshes all rows. The blueprint row's
 * refresh is async and is started without waiting, while the others run synchronously. The return
 * reward row is shown only while that reward is open. Its state-change event toggles and refreshes
 * it, then the window layout is rebuilt.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UITotalRevenueWindow)]
public class UITotalRevenueWindow : UIWindow
{
    [UIViewBinding]
    uiUITotalRevenueWindow ui;

    /// <summary>
    /// The elements are created with the window and only bound to their views in OnAwake.
    /// </summary>
    UITotalRevenueEvaluaeItem uiUITotalRevenueEvaluaeItem = new UITotalRevenueEvaluaeItem();
    UITotalRevenueBlueprintItem uiUITotalRevenueBlueprintItem = new UITotalRevenueBlueprintItem();
    UITotalRevenueDoubleRevenueByMoneyItem uiUITotalRevenueDoubleRevenueByMoneyItem = new UITotalRevenueDoubleRevenueByMoneyItem();
    UITotalRevenueDoubleRevenueByAdItem uiUITotalRevenueDoubleRevenueByAdItem = new UITotalRevenueDoubleRevenueByAdItem();
    UITotalRevenueBlueprintChestItem uiUITotalRevenueBlueprintChestItem = new UITotalRevenueBlueprintChestItem();
    UITotalRevenue4xRevenueByMoneyItem uiUITotalRevenue4xRevenueByMoneyItem = new UITotalRevenue4xRevenueByMoneyItem();
    UITotalRevenueReturnPlayerItem uiUITotalRevenueReturnPlayerItem = new UITotalRevenueReturnPlayerItem();

    protected override async ETTask OnAwake()
    {
        this.ui.CloseBtn.AddListener(this.ToCloseWindow);

        // Each Awake is started with Coroutine and not awaited, so the calls run back to back.
        this.uiUITotalRevenueEvaluaeItem.Awake(this.ui.uiUITotalRevenueEvaluaeItem).Coroutine();
        this.uiUITotalRevenueBlueprintItem.Awake(this.ui.uiUITotalRevenueBlueprintItem).Coroutine();
        this.uiUITotalRevenueDoubleRevenueByMoneyItem.Awake(this.ui.uiUITotalRevenueDoubleRevenueByMoneyItem).Coroutine();
        this.uiUITotalRevenueDoubleRevenueByAdItem.Awake(this.ui.uiUITotalRevenueDoubleRevenueByAdItem).Coroutine();
        this.uiUITotalRevenueBlueprintChestItem.Awake(this.ui.uiUITotalRevenueBlueprintChestItem).Coroutine();
        this.uiUITotalRevenue4xRevenueByMoneyItem.Awake(this.ui.uiUITotalRevenue4xRevenueByMoneyItem).Coroutine();
        this.uiUITotalRevenueReturnPlayerItem.Awake(this.ui.uiUITotalRevenueReturnPlayerItem).Coroutine();
    }

    protected override void OnDestroy()
    {
        this.uiUITotalRevenueEvaluaeItem.Destroy();
        this.uiUITotalRevenueBlueprintItem.Destroy();
        this.uiUITotalRevenueDoubleRevenueByMoneyItem.Destroy();
        this.uiUITotalRevenueDoubleRevenueByAdItem.Destroy();
        this.uiUITotalRevenueBlueprintChestItem.Destroy();
        this.uiUITotalRevenue4xRevenueByMoneyItem.Destroy();
        this.uiUITotalRevenueReturnPlayerItem.Destroy();
    }

    protected override async ETTask OnAfterShow(params object[] args)
    {
        this.RefreshUI();
    }

    private void RefreshUI()
    {
        uiUITotalRevenueEvaluaeItem.RefreshUI();
        // This refresh is not awaited. Gear items it creates may appear after the rebuilds below,
        // and the row rebuilds its own gear group once they are done.
        uiUITotalRevenueBlueprintItem.RefreshUI().Coroutine();
        this.uiUITotalRevenueDoubleRevenueByMoneyItem.RefreshUI();
        this.uiUITotalRevenue4xRevenueByMoneyItem.RefreshUI();
        this.uiUITotalRevenueDoubleRevenueByAdItem.RefreshUI();
        this.uiUITotalRevenueBlueprintChestItem.RefreshUI();
        updateReturnRewardItem();
        // The Bottom layout is rebuilt first, then the background, after every row has set its
        // visibility.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Bottom.transform as RectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Bg_Image.rectTransform);
    }

    private void updateReturnRewardItem()
    {
        
        var isOpen = GameEntity.ReturnRewardCtrl.IsOpen;
        // The row is hidden while the reward is closed, and its countdown is computed only while
        // the reward is open.
        this.uiUITotalRevenueReturnPlayerItem.SetActivatedState(isOpen);
        if (isOpen)
        {
            this.uiUITotalRevenueReturnPlayerItem.RefreshUI();
        }
    }
    [EventBinding("Event_ReturnReward_StateChange")]
    void onReturnRewardStateChange(BaseEventArgs arg)
    {
        // The handler acts only on EventArgsOne<int>. The int itself is not read; IsOpen is
        // queried instead.
        if(arg is EventArgsOne<int> open)
        {
            updateReturnRewardItem();
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Bottom.transform as RectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Bg_Image.rectTransform);
        }            
    }
}
