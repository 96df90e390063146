/*
 * Main-screen entry for the new player pack. It is visible only if the pack has not been bought,
 * the current time is within its sell window, and the store shows that sub-page. It shows the time
 * left until the pack's end time, refreshed by a timer event, and a click asks the store to show
 * the pack window.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;
using Object = UnityEngine.Object;

public class UIMainNewPlayerPackItem : UIElement
{
    [UIViewBinding]
    private uiUIMainNewPlayerPackItem ui;

    protected override async ETTask OnAwake()
    {
        ui.Btn.onClick.AddListener(onClick);
        // The red dot starts hidden, is lit only by the unlock event, and is cleared on the next
        // click.
        ui.RedDot.SetActive(false);
        updateView();
    }

    protected override void OnDestroy()
    {
        
    }

    private void updateCountDown()
    {
        // Remaining seconds are the pack end time minus the current time. The label is written
        // even while the item is hidden.
        string txt = TimeFormatUtils.ToString((GameEntity.Store.NewPlayerPackEndTime - GameEntity.DateTime.Now).TotalSeconds, TimeUnit.Second, Language.ChineseSimplified);
        ui.txtCountDown.SetText(txt);
    }
    
    private void updateView()
    {
        // 1. 已经购买
        // 2. 商品已下架
        bool isHidden = GameEntity.DataCtrl.StoreData.IsPurchaseNewPlayerPack;
        bool isInTime = GameEntity.Store.IsInNewPlayerPackSellTime();
        bool show = !isHidden 
                    && isInTime
                    && StoreCfgHelper.IsStoreSubPageShow(StoreSubPageEnum.NewPlayerPack);
        SetActivatedState(show);
        updateCountDown();
    }

    private void onClick()
    {
        GameEntity.Store.TryShowNewPlayerPackWindow();
        if (ui.RedDot.gameObject.activeInHierarchy)
        {
            ui.RedDot.SetActive(false);
        }
    }

    #region 事件回调

    /// <summary>
    /// 倒计时刷新
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_Store_NewPlayerPackTimerUpdate")]
    private void onNewPlayerPackTimerUpdate(BaseEventArgs args)
    {
        updateCountDown();
    }

    /// <summary>
    /// 到达购买时间
    /// 购买时间结束
    /// 购买成功
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_Store_NewPlayerPackBuyTimeStart")]
    [EventBinding("Event_Store_NewPlayerPackBuyTimeEnd")]
    [EventBinding("Event_Store_NewPlayerPackBuySuccess")]
    private void OnNewPlayerPackBuyTimeEnd(BaseEventArgs args)
    {
        // Sell-start, sell-end and purchase events all rerun the same visibility check.
        updateView();
    }

    /// <summary>
    /// 商城到等级大礼包解锁
    /// </summary>
    /// <param name="args"></param>
    [SystemStatusEventBinding(SystemIDEnum.StoreSubPageNewPlayerPack)]
    private void OnNewPlayerPackUnlock(BaseEventArgs args)
    {
        ui.RedDot.SetActive(true);
        updateView();
    }

    #endregion
}
