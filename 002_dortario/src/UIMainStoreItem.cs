/*
 * Main-bar store tab button. It greys and locks the button until the store system unlocks, and
 * shows a red dot only when the store is unlocked and the store reports something needing
 * attention. The dot is recomputed on free-item recovery and receipt events, a store data reset,
 * terrain load, and status changes of the store and three of its pages. When the store window
 * hides while Store is still the current tab, the tab's click handling is replayed.
 */
using ET;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIMainStoreItem : UIMainTabItemBase
{
    [UIViewBinding] private uiUIMainStoreItem ui;

    public override MainTabEnum Tab => MainTabEnum.Store;

    #region 生命周期

    /// <summary>
    /// Re-queried on each read, so the lock and the red dot follow the current unlock state.
    /// </summary>
    private bool isSysOpen => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Store);

    protected override async ETTask OnAwake()
    {
        base.OnAwake();
        ui.Btn.onClick.AddListener(OnClick);
        UpdateUILock();
        UpdateRedDot();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    #endregion

    #region UI

    #region UI -- UnLock 系统锁

    private void UpdateUILock()
    {
        ui.imgMain.material = isSysOpen ? null : UIHelper.GetUIGray();
        ui.LockNode.SetActive(!isSysOpen);

        if (!isSysOpen)
        {
            // Param0 is read as having at least two entries, shown joined by a hyphen; entries 3
            // and 5 display as 3-5.
            var unlockCondition = SystemCfgHelper.GetSystemCfg(SystemIDEnum.Store).Param0;
            ui.txtUnlock.SetText($"{unlockCondition[0]}-{unlockCondition[1]}");
        }
    }

    #endregion

    #endregion

    #region 红点

    [EventBinding(GameEventDefines.Event_Store_NonePurchaseProduct_Receive_Succ)
        , EventBinding(GameEventDefines.Event_Store_FreeDiamond_Recoverd), EventBinding(GameEventDefines.Event_Store_FreeRoleTicket_Recoverd)
        , EventBinding(GameEventDefines.Event_Store_FreeSholve_Recoverd), EventBinding(GameEventDefines.Event_Store_FreeChest_Recoverd)
        , EventBinding(GameEventDefines.Store_DataResetByTime)
        , EventBinding(GameEventDefines.Event_Store_FreeChest_Received)
        , EventBinding(GameEventDefines.Event_Store_ActivityFreeChest_Recoverd), EventBinding(GameEventDefines.Event_ActivityStore_FreeChest_Received)
        , EventBinding(GameEventDefines.LoadTerrain_OnLoadDone)]
    [SystemStatusEventBinding(SystemIDEnum.Store)]
    [SystemStatusEventBinding(SystemIDEnum.StorePageCombinationBundle)]
    [SystemStatusEventBinding(SystemIDEnum.StorePageSimuEquipChest)]
    [SystemStatusEventBinding(SystemIDEnum.StorePageCurrencyAndTickets)]
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }

    /// <summary>
    ///     更新资源红点
    /// </summary>
    private void UpdateRedDot()
    {
        var anyStorePageHaveRedDot = GameEntity.Store.IsShowRedDot();
        // Both conditions are needed: a locked store never shows the dot, even when IsShowRedDot
        // returns true.
        ui.imgRedDot.SetActive(isSysOpen && anyStorePageHaveRedDot);
    }

    #endregion

    #region 事件绑定

    [SystemStatusEventBinding(SystemIDEnum.Store)]
    private void OnStatusChange(BaseEventArgs args)
    {
        UpdateUILock();
    }

    [EventBinding(GameEventDefines.Event_UIAfterHide)]
    private void OnCloseWindow(BaseEventArgs args)
    {
        // The event carries the hidden window's id as an int. OnClick re-runs only for the store
        // window and only while Store is still the current main tab.
        if (((EventArgsOne<int>)args).param1 == (int)UIWindowEnum.UIStoreWindow)
            if (GameEntity.MainTab.CurrentTab == MainTabEnum.Store)
                OnClick();
    }

    #endregion
}
