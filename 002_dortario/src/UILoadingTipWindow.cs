/*
 * Closes itself after a given number of seconds. The pending delay timer is dropped whenever the
 * window is re-initialized, hidden or destroyed, so a stale timer cannot close it later.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 加载时进度条_old
/// </summary>
[UIWindowConfigBinding(602)]
public class UILoadingTipWindow : UIWindow
{
    private TimerEvent timer;

    protected override async ETTask OnAwake()
    {
        SetAudioID(-1, -1);
    }

    protected override void OnDestroy()
    {
        ClearTimer();
    }

    protected override async ETTask OnAfterHide()
    {
        ClearTimer();
    }

    public void InitTip(float loadingSeconds)
    {
        ClearTimer();
        timer = GameEntity.TimerCtrl.Delay(loadingSeconds, () =>
        {
            // Nulled before closing so a later ClearTimer finds no already fired timer to remove.
            timer = null;
            ToCloseWindow();
        }, true);
    }

    private void ClearTimer()
    {
        if (timer != null)
        {
            GameEntity.TimerCtrl.RemoveTimer(timer);
            timer = null;
        }
    }
}
