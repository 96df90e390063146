/*
 * Drives one tab button of the battle pass window, identified by the PassEnum given to the
 * constructor. Select and Unselect restyle the tab, and the owner sets the red dot and lock
 * through the two setters. On the supervisor pass tab, a pulsing tip appears while the supervisor
 * is available and pass VIP is not active. The tip hides after 30 seconds, on click, or when the
 * VIP state event fires and that condition no longer holds. A click hides the tip and reports this
 * tab's PassEnum to the single stored listener.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorPassTabEnum : UIElement
{
    [UIViewBinding]
    private uiUISupervisorPassTabEnum ui;
    private UIBattlePassWindow.PassEnum _PassEnum;
    private System.Action<UIBattlePassWindow.PassEnum> callBack;
    private const string SELECTED_COLOR = "FFFFFF";
    private const string UNSELECTED_COLOR = "FFE4CD";
    private const string SELECTED_OUTLINE_COLOR = "4F2F18";
    private const string UNSELECTED_OUTLINE_COLOR = "5F3611";
    private Tween _DelayHideTipTween;
    private Tween _TipYoyoTween;

    public UISupervisorPassTabEnum(UIBattlePassWindow.PassEnum passEnum)
    {
        _PassEnum = passEnum;
    }

    protected override async ETTask OnAwake()
    {
        ui.Bg.AddListener(OnClickBtn);
        TryShowTips();
    }

    protected override void OnDestroy()
    {
        ui.Bg.RemoveListener(OnClickBtn);
    }

    private void TryShowTips()
    {
        if(_PassEnum != UIBattlePassWindow.PassEnum.SupervisorPass)
        {
            // If the delayed hide is still pending, Kill(true) completes it so its callback runs.
            // The tip is also hidden explicitly on the next line.
            _DelayHideTipTween?.Kill(true);
            _TipYoyoTween?.Kill();
            ui.Tip.gameObject.SetActive(false);
            return;
        }

        if(!GameEntity.Supervisor.IsSupervisorAvailable || GameEntity.DataCtrl.Supervisor.IsVipAble())
        {
            _DelayHideTipTween?.Kill(true);
            _TipYoyoTween?.Kill();
            ui.Tip.gameObject.SetActive(false);
            return;
        }

        // The old tweens are stopped first. Repeated calls, e.g. from the VIP event, then do not
        // stack pulse loops or hide timers.
        _DelayHideTipTween?.Kill(true);
        _TipYoyoTween?.Kill();

        // Scales to 1.1 over 2 seconds and back, looping until killed.
        _TipYoyoTween = ui.Tip.rectTransform.DOScale(1.1f, 2f).SetLoops(-1, LoopType.Yoyo);
        ui.Tip.gameObject.SetActive(true);
        _DelayHideTipTween = DOVirtual.DelayedCall(30f, () =>
        {
            ui.Tip.gameObject.SetActive(false);
        });
    }

    private void HideTips()
    {
        _DelayHideTipTween?.Kill(true);
        _TipYoyoTween?.Kill();
        ui.Tip.gameObject.SetActive(false);
    }

    [EventBinding("Supervisor_PassVipStateChanged")]
    private void OnPassVipChanged(BaseEventArgs args)
    {
        TryShowTips();
    }

    public void AddListener(System.Action<UIBattlePassWindow.PassEnum> listener)
    {
        // Replaces any earlier listener instead of adding to it.
        callBack = listener;
    }

    public void Select()
    {
        ui.Bg.GetComponent<Image>().SetAlpha(1);
        ui.ActiveIcon.gameObject.SetActive(true);
        ui.InActiveIcon.gameObject.SetActive(false);
        ui.Tips.SetColor(ColorUtils.HexToColor(SELECTED_COLOR));
        ui.Tips.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor(SELECTED_OUTLINE_COLOR);
        // The red dot sits at Y -9 when selected and at -37 when unselected.
        ui.RedDot.rectTransform.SetAnchoredPosY(-9);
    }

    public void Unselect()
    {
        ui.Bg.GetComponent<Image>().SetAlpha(0);
        ui.ActiveIcon.gameObject.SetActive(true);
        ui.InActiveIcon.gameObject.SetActive(true);
        ui.Tips.SetColor(ColorUtils.HexToColor(UNSELECTED_COLOR));
        ui.Tips.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor(UNSELECTED_OUTLINE_COLOR);
        ui.RedDot.rectTransform.SetAnchoredPosY(-37);
    }

    public void SetRedDotState(bool state)
    {
        ui.RedDot.gameObject.SetActive(state);
    }

    public void SetLockedState(bool locked)
    {
        ui.Locked.gameObject.SetActive(locked);
    }

    public void OnClickBtn()
    {
        HideTips();
        callBack?.Invoke(_PassEnum);
    }
}
