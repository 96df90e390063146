/*
 * A tab button that reports its tab type to a registered callback when the inactive tab is
 * clicked. RegisterButton should run before any click; until then a click does nothing. SetActive
 * swaps which of the two tab images is visible, and SetRedDotState toggles the red dot.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIEasterTab : UIElement
{
    [UIViewBinding]
    private uiUIEasterTab ui;

    private Action<UIEasterPassWindow.TabType> buttonClick;
    private UIEasterPassWindow.TabType tabType;

    protected override async ETTask OnAwake()
    {
        ui.InactiveTab.AddListener(OnBtnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void RegisterButton(Action<UIEasterPassWindow.TabType> callback, UIEasterPassWindow.TabType type)
    {
        tabType = type;
        buttonClick = callback;
    }

    private void OnBtnClick()
    {
        buttonClick?.Invoke(tabType);
    }

    /// <summary>
    /// Only InactiveTab carries the click listener, so a tab shown as active ignores clicks.
    /// </summary>
    public void SetActive(bool active)
    {
        if (active)
        {
            ui.InactiveTab.gameObject.SetActive(false);
            ui.ActiveTab.gameObject.SetActive(true);
        }
        else
        {
            ui.InactiveTab.gameObject.SetActive(true);
            ui.ActiveTab.gameObject.SetActive(false);
        }
    }

    public void SetRedDotState(bool isActive)
    {
        ui.RedDot.SetActive(isActive);
    }
}
