/*
 * Shows a main-screen email button only while the Email system is unlocked and at least one email
 * has a reward that can be collected, with that count as its label. RefreshUI runs on awake and
 * again on each email state change or Email system status event. A click first awaits a remote
 * data fetch and only then opens the email window.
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

public class UIMainEmailItem : UIElement
{
    [UIViewBinding]
    private uiUIMainEmailItem ui;

    protected override async ETTask OnAwake()
    {
        ui.EmailBtn_ButtonPress.AddListener(OnEmailBtnClick);
        RefreshUI();
    }

    protected override void OnDestroy()
    {

    }

    private void RefreshUI()
    {
        bool isSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Email);
        if (!isSystemUnlock)
        {
            ui.gameObject.SetActive(false);
            return;
        }
        int count = GameEntity.Email.CanGetEmailCount();
        // A count of zero hides the button as well, so the label is only written when it will be
        // seen.
        ui.gameObject.SetActive(count > 0);
        if (count > 0)
        {
            ui.ChestCount_MyText.SetText($"{count}");
        }
        
    }

    private void OnEmailBtnClick()
    {
        FetchAndOpenEmailWindow().Coroutine();
    }

    internal static async ETTask FetchAndOpenEmailWindow()
    {
        await GameEntity.Email.TryFetchRemoteData();
        GameEntity.UICtrl.OpenWindow<UIEmailWindow>();
    }


    [EventBinding("Event_OnEmailStateChange")]
    [SystemStatusEventBinding(SystemIDEnum.Email)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        RefreshUI();
    }
}
