/*
 * Drives the main-screen flip box entry. The button shows only while the FlipBox system is
 * unlocked, its red dot follows the flip box enable check, and a click opens the start window. A
 * countdown event carries the remaining seconds: the time label appears only for a positive value,
 * and the red dot is rechecked on each tick.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;
using Object = UnityEngine.Object;
using UnityEngine.Events;
using UnityEngine.Rendering;


public class UIMainFlipBoxItem : UIElement
{
    [UIViewBinding]
    private uiUIMainFlipBoxItem ui;

    protected override async ETTask OnAwake()
    {
        ui.Btn.onClick.AddListener(OnClickBtn);
        UpdateShowBtn();
        ui.LeftTimeBg.SetActive(false);
    }

    protected override void OnDestroy()
    {

    }

    [SystemStatusEventBinding(SystemIDEnum.FlipBox)]
    public void UpdateShowBtn(BaseEventArgs args = null)
    {
        bool isSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.FlipBox);
        if (isSystemUnlock)
        {
            SetActivatedState(true);
            UpdateUI();
        }
        else
        {
            SetActivatedState(false);
        }
    }

    private void UpdateUI()
    {
        UpdateRedDot();
    }


    private void UpdateRedDot()
    {
        bool isShow = GameEntity.FlipBox.IsFlipBoxEnable();
        ui.RedDot.SetActive(isShow);
    }

    private void OnClickBtn()
    {
        GameEntity.UICtrl.OpenWindow<UIFlipBoxStartWindow>();
    }

    [EventBinding("FlipBox_CountDown")]
    private void OnInCD(BaseEventArgs args)
    {
        // Hidden first so that an event without a double payload leaves the label off.
        ui.LeftTimeBg.SetActive(false);
        if (args is EventArgsOne<double> arg)
        {
            double time = arg.param1;
            ui.LeftTimeBg.SetActive(time > 0);
            if (time > 0)
            {
                ui.leftTime.SetText(TimeFormatUtils.ToString(time, TimeUnit.Second, Language.ChineseSimplified));
            }
        }
        UpdateRedDot();
    }
}
