/*
 * Lists the displayable managers in a recycling scroll view and opens the detail window for a
 * tapped entry. The ID list is fetched on awake and again on each bound event. Each visible row is
 * bound to the ID at its position through a cache of item scripts keyed by row GameObject.
 */
using CircularScrollView;
using ET;
using Dortario.Framework;
using System.Collections.Generic;
using UnityEngine;

[UIWindowConfigBinding(112)]
public class UIManagerDirectoryWindow : UIWindow
{
    [UIViewBinding]
    ui.uiUIManagerDirectoryWindow ui = null;

    UICircularScrollView mainSV;
    List<int> id2Display;
    protected override async ETTask OnAwake()
    {
        id2Display = GameEntity.Manager.GetManagerIDs2Display();
        mainSV = ui.ScrollRect.GetComponent<UICircularScrollView>();
        mainSV.Init(CircularCallBack);
    }

    protected override void OnDestroy()
    {

    }
    protected override async ETTask OnBeforeShow(object[] args)
    {
        RefreshUI();
    }
    private void RefreshUI()
    {
        mainSV.ShowList(id2Display.Count, bAnim: true);
    }

    /// <summary>
    /// Each row GameObject gets one UIManagerDirItem, which is awaited through Awake only on first
    /// use; recycled rows reuse it.
    /// </summary>
    Dictionary<GameObject, UIManagerDirItem> managerItems = new Dictionary<GameObject, UIManagerDirItem>();
    void CircularCallBack(GameObject go, int index)
    {
        async ETTask RefreshItemAsync()
        {
            if (!managerItems.ContainsKey(go))
            {
                var item = new UIManagerDirItem();
                managerItems.Add(go, item);
                await item.Awake(go);
            }
            var script = managerItems[go];
            // The scroll view index is shifted down by one, so index 1 reads the first ID.
            RefreshManagerItem(script, index - 1);
        }
        // Started without awaiting, so the callback returns before a new item finishes waking.
        RefreshItemAsync().Coroutine();
    }

    void RefreshManagerItem(UIManagerDirItem item, int index)
    {
        item.ManagerID = id2Display[index];
        item.SetInfo(() => 
        {
            GameEntity.UICtrl.OpenWindow<UIManagerDetailWindow>(win =>
            {
                // The list is read at tap time, so the tap uses whatever list OnNeedRefresh
                // fetched last.
                win.ManagerID = id2Display[index];
            });
            // Tapping also removes the manager from the new data when it is listed there.
            if (GameEntity.DataCtrl.Manager.IsNewDataContainMgr(item.ManagerID))
            {
                GameEntity.DataCtrl.Manager.TryRemoveMgrInNewData(item.ManagerID);
            }
        });
    }

    [EventBinding("Manager_Unlock")]
    [EventBinding("Manager_Lv_Change")]
    [EventBinding("Manager_Piece_Change")]
    [EventBinding("Event_UpgradePropNumChange")]
    [EventBinding("Manager_NewLabel_Change")]
    private void OnNeedRefresh(BaseEventArgs args)
    {
        id2Display = GameEntity.Manager.GetManagerIDs2Display();
        mainSV.ShowList(id2Display.Count, bAnim: true);
    }

    #region 引导用
    public GameObject Guide_GetCanUpgradeManagerItem()
    {
        // Returns the main node of the first cached row whose manager can upgrade, or null. Only
        // rows the scroll view has already created are searched.
        foreach (var item in managerItems.Values)
        {
            int managerId = item.ManagerID;
            if (GameEntity.Manager.CanManagerUpgrade(managerId))
            {
                return item.transform.Find("#MainNode").gameObject;
            }
        }
        return null;
    }
    #endregion
}
