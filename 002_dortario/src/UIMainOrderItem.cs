/*
 * Drives the main-screen product-order entry, which is visible only while the ProductOrder system
 * is unlocked. When visible, it shows an order-state look and the red dot. `UpdateView` gates on
 * the unlock check before calling `UpdateState` and `UpdateRedDot`. Separate events then refresh
 * the state, the CD countdown, the progress text or the red dot on their own. Clicking opens the
 * order window and clears the entrance red-dot flag.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Order;
using Dortario.PB;
using UnityEngine;

public class UIMainOrderItem : UIElement
{
    [UIViewBinding] private uiUIMainOrderItem ui;

    /// <summary>
    /// This is evaluated on each access, so it always reflects the current unlock status.
    /// </summary>
    private bool isSystemOpen => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ProductOrder);

    /// <summary>
    /// These colours are parsed once per instance. The grey colour goes with the locked-looking box
    /// sprite in the None and CD states.
    /// </summary>
    private readonly Color COLOR_NORMAL = ColorUtils.HexToColor("A47D54");
    private readonly Color COLOR_GRAY = ColorUtils.HexToColor("E2E2E2");

    protected override async ETTask OnAwake()
    {
        GameEntity.SystemCtrl.BindUIElement2System(SystemIDEnum.ProductOrder, this);

        ui.Btn.AddListener(Btn);
        UpdateView();
    }

    protected override void OnDestroy()
    {
    }

    #region 视图刷新

    private void UpdateView()
    {
        // When the system is locked, this returns before the state and red-dot visuals are set, so
        // those stay as they were.
        if (!isSystemOpen)
        {
            SetActivatedState(false);
            return;
        }

        SetActivatedState(true);
        UpdateState();
        UpdateRedDot();
    }

    private void UpdateState()
    {
        // Each case sets the background sprite, the icon tint, the progress text and the CD node
        // together. None and CD share the grey box, and WaitAccept and InProgress share the normal
        // box. Only InProgress and CD fill in their text, and an unlisted state leaves the
        // previous look in place.
        switch (GameEntity.DataCtrl.Order.CurOrderState)
        {
            case OrderState.None:
                ui.imgBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/MainWindow/Img_Order_Box_2.png");
                ui.imgOrder.SetColor(COLOR_GRAY);
                ui.txtProgress.SetActive(false);
                ui.CDNode.SetActive(false);
                break;
            case OrderState.WaitAccept:
                ui.imgBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/MainWindow/Img_Order_IcoBox.png");
                ui.imgOrder.SetColor(COLOR_NORMAL);
                ui.txtProgress.SetActive(false);
                ui.CDNode.SetActive(false);
                break;
            case OrderState.InProgress:
                ui.imgBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/MainWindow/Img_Order_IcoBox.png");
                ui.imgOrder.SetColor(COLOR_NORMAL);
                ui.txtProgress.SetActive(true);
                ui.CDNode.SetActive(false);
                UpdateProgress();
                break;
            case OrderState.CD:
                ui.imgBg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/MainWindow/Img_Order_Box_2.png");
                ui.imgOrder.SetColor(COLOR_GRAY);
                ui.txtProgress.SetActive(false);
                ui.CDNode.SetActive(true);
                UpdateCDLeftTime();
                break;
            default:
                break;
        }
    }

    private void UpdateCDLeftTime()
    {
        ui.txtCDLeftTime.SetText(TimeFormatUtils.ToString(OrderCfgHelper.GetCDLeftSeconds()));
    }

    private void UpdateProgress()
    {
        SingleOrderData order = GameEntity.DataCtrl.Order.GetInProgressOrder();
        // The text shows collected over required; for example, 3 collected of 10 needed gives
        // "3/10".
        ui.txtProgress.SetText($"{order.ProductGetNum}/{order.ProductNeedNum}");
    }

    private void UpdateRedDot()
    {
        bool hasRed = GameEntity.Order.IsOrderEntranceHasRedDot;
        ui.RedDot.SetActive(hasRed);
    }

    #endregion

    /// <summary>
    /// Disabling hides both the button and the red dot. Enabling shows only the button, so
    /// `UpdateView` must run afterwards to restore the red dot.
    /// </summary>
    public void SetComponentEnable(bool enable)
    {
        ui.Btn.SetActive(enable);
        if (!enable)
        {
            ui.RedDot.SetActive(false);
        }
    }

    private void Btn()
    {
        GameEntity.UICtrl.OpenWindow<UIOrderWindow>();
        // This clears the flag that `UpdateRedDot` reads once the player has opened the order
        // window.
        GameEntity.Order.IsOrderEntranceHasRedDot = false;
    }

    [SystemStatusEventBinding(SystemIDEnum.ProductOrder)]
    private void OnSystemOpen(BaseEventArgs args)
    {
        // `UpdateView` runs after the enable, so a system that is still locked is hidden again.
        SetComponentEnable(true);
        UpdateView();
    }

    [EventBinding("Order_State_Change")]
    private void OnOrderStateChange(BaseEventArgs args)
    {
        // A state change refreshes only the state visuals, not visibility or the red dot.
        UpdateState();
    }

    [EventBinding("Order_CD_TimerTick")]
    private void OnCDTimerTick(BaseEventArgs args)
    {
        UpdateCDLeftTime();
    }

    [EventBinding("Order_Progress_Change")]
    private void OnProgressChange(BaseEventArgs args)
    {
        UpdateProgress();
    }

    [EventBinding("Order_Entrance_RedDot_Change")]
    private void OnNeedUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
