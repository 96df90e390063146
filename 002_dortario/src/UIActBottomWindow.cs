/*
 * Builds the bottom bar of the activity screen from five sub-elements, each bound to its own child
 * object. OnAwake awakens them one at a time, and OnDestroy destroys all five. Each show refreshes
 * the leaderboard's own rank. A main-tab event records whether the terrain tab is active, and that
 * change refreshes the double item.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(111)]
public class UIActBottomWindow : UIWindow
{
    private UIActMainLeaderboardItem leaderboardItem = new UIActMainLeaderboardItem();
    private UIActMainDeviceItem deviceItem = new UIActMainDeviceItem();
    private UIMainDoubleItem doubleItem = new UIMainDoubleItem();
    private UIActMainManagerItem managerItem = new UIActMainManagerItem();
    private UIMainStoreItem storeItem = new UIMainStoreItem();
    [UIViewBinding] private uiUIActBottomWindow ui;

    protected override async ETTask OnAwake()
    {
        // Each await finishes before the next element starts, so the elements awaken in this fixed
        // order.
        await leaderboardItem.Awake(ui.UIActMainLeaderboardItem.gameObject, this);
        await deviceItem.Awake(ui.UIActMainDeviceItem.gameObject, this);
        await doubleItem.Awake(ui.UIMainDoubleItem.gameObject, this);
        await managerItem.Awake(ui.UIActMainManagerItem.gameObject, this);
        await storeItem.Awake(ui.UIMainStoreItem.gameObject, this);
    }

    protected override void OnDestroy()
    {
        leaderboardItem.Destroy();
        deviceItem.Destroy();
        doubleItem.Destroy();
        managerItem.Destroy();
        storeItem.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        leaderboardItem.UpdateSelfRank();
    }

    private void SetRectPosX(RectTransform rt, float posX)
    {
        var ori = rt.anchoredPosition;
        rt.anchoredPosition = new Vector2(posX, ori.y);
    }

    [EventBinding("MainTab_Tab_Open")]
    private void OnTabChange(BaseEventArgs args)
    {
        // Only a three-parameter event whose first value is a MainTabEnum is handled. Any other
        // payload leaves the flag unchanged.
        if (args is EventArgsThree<MainTabEnum, int, int> measureArg)
        {
            IsInMain = measureArg.param1 == MainTabEnum.Terrain;
        }
    }

    private bool _isInMain = true;

    private bool IsInMain
    {
        get { return _isInMain; }
        // Every assignment refreshes the double item, even when the value stays the same.
        set
        {
            _isInMain = value;
            doubleItem?.UpdateUI();
        }
    }
}
