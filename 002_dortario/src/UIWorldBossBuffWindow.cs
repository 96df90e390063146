/*
 * Popup for the world boss buff. It shows the HP and attack multipliers from config. On hide, it
 * always raises "WorldBoos_ADBuff_Watch", carrying true only when the video button closed it and
 * false for any other close.
 */
using System;
using UnityEngine;
using Dortario.Framework;
using DG.Tweening;
using ET;

[UIWindowConfigBinding(225)]
public class UIWorldBossBuffWindow : UIWindow
{
    [UIViewBinding]
    private uiUIWorldBossBuffWindow ui;

    bool isWatchAD = false;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);

        ui.BuffInfoValue1.SetText($"x{WorldBossCfgHelper.Const.HPFactor}");
        ui.BuffInfoValue2.SetText($"x{WorldBossCfgHelper.Const.ATKFactor}");

        ui.VideoButton.AddListener(OnClickVideoButton);
        return;
    }


    protected override void OnDestroy()
    {

    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Reset on each show so a choice from an earlier opening does not carry over.
        isWatchAD = false;
        await ETTask.CompletedTask;
    }

    protected override async ETTask OnBeforeHide()
    {
        // Fired on every hide, so listeners get false when the window is closed any way other than
        // the video button.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("WorldBoos_ADBuff_Watch", isWatchAD));
    }

    private void OnClickVideoButton()
    {
        isWatchAD = true;
        ToCloseWindow();
    }

}
