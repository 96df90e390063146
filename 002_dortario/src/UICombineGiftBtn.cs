/*
 * Drives the combined gift-pack entry and its season countdown. Init hides the entry when there is
 * no config and stops early if the pack is closed. Otherwise it sets the icon and starts a
 * countdown timer while the season end is still ahead. All timer calls use one shared key, so add
 * and remove refer to the same timer.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

#region 视图对象

#region 触发器

#endregion


#endregion

public class UICombineGiftBtn : UIElement
{
    [UIViewBinding] private uiUICombineGiftBtn ui;

    private const string UICombineGiftBtnTimer = nameof(UICombineGiftBtnTimer);

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        Init();
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(UICombineGiftBtnTimer, false);
    }

    void Init()
    {
        var data = ActivityGiftPackCfgHelper.GetActivityCombineGiftCfg();
        if (data == null)
        {
            ui.SetActive(false);
            return;
        }

        if (CheckClose())
        {
            return;
        }
        
        ui.Btn.image.SetSpritePath(data.MainIconPath);
        if ((GameEntity.ActivityTerrain.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp) > 0)
        {
            // The countdown is called once before the timer is added, so the label is filled
            // before the first tick.
            OnCountDown();
            GameEntity.TimerCtrl.AddTimer(UICombineGiftBtnTimer, 1, -1, OnCountDown);
        }
    }

    void OnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIActivityCombineGiftPack>((win) => { win.InitView(); });
    }

    void OnCountDown()
    {
        long secondsOfTimeZone = GameEntity.ActivityTerrain.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp;
        // Negative remaining time is clamped to 0. For example, an end time of 1000 checked at
        // 1005 gives -5, which becomes 0; the label then shows zero and the timer is removed.
        secondsOfTimeZone = secondsOfTimeZone > 0 ? secondsOfTimeZone : 0;
        ui.CountDownTxt.SetText(TimeFormatUtils.ToStringUpToHour(secondsOfTimeZone));
        if (secondsOfTimeZone <= 0)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(UICombineGiftBtnTimer, false);
        }
    }

    /// <summary>
    /// Shows the entry only while the pack is open, and stops the countdown when it is closed.
    /// UIActMainWindow also calls this after a combine purchase, so it can free gift slot 4.
    /// </summary>
    public bool CheckClose()
    {
        var isClose = ActivityGiftPackCfgHelper.IsCombineBundleClose();
        ui.SetActive(isClose == false);

        if (isClose)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(UICombineGiftBtnTimer, false);
        }
        return isClose;
    }
}
