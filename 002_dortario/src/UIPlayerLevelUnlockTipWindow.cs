/*
 * A tip window whose close button hides it. OnAwake wires that button and then calls RefreshUI.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 成长达到要求点击解锁的提示界面
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.PlayerLevelUnlockTipWindow)]
public class UIPlayerLevelUnlockTipWindow : UIWindow
{
    [UIViewBinding] private uiUIPlayerLevelUnlockTipWindow ui;

    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);

        RefreshUI();
    }

    private void RefreshUI()
    {
    }


    protected override void OnDestroy()
    {
    }


    private void OnCloseBtnClick()
    {
        // Starts the Hide task without awaiting it.
        Hide().Coroutine();
    }
}
