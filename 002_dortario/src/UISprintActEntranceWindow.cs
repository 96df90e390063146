/*
 * Lists the displayable sprint activities in a recycling circular scroll view. The list comes from
 * SprintActCfgHelper.GetDispAct and is reloaded on each show and on each state-change event. The
 * scroll view then calls CircularCallBack for each cell, which creates one UISprintActEntranceItem
 * per cell GameObject the first time it sees it and reuses it after that.
 */
using ET;
using Dortario;
using Dortario.Framework;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 冲刺活动入口窗口
/// </summary>
[UIWindowConfigBinding(156)]
public class UISprintActEntranceWindow : UIWindow
{
    [UIViewBinding]
    private uiUISprintActEntranceWindow ui;
    
     /// <summary>
     /// Keyed by cell GameObject because the scroll view recycles cells; each cell keeps one item
     /// across refreshes.
     /// </summary>
     Dictionary<GameObject, UISprintActEntranceItem> entranceItems = new Dictionary<GameObject, UISprintActEntranceItem>();
     CircularScrollView.UICircularScrollView mainSV;
     IReadOnlyList<ActivityIdEnum> dispList;
    protected override async ETTask OnAwake()
    {
        dispList = SprintActCfgHelper.GetDispAct();

        mainSV = ui.ScrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
        mainSV.Init(CircularCallBack);

        ui.btnClose.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
    }
    protected override async ETTask OnBeforeShow(object[] args)
    {
        RefreshUI();
    }

    void RefreshUI()
    {
        dispList = SprintActCfgHelper.GetDispAct();
        mainSV.ShowList(dispList.Count, true);
    }

    private async void CircularCallBack(GameObject go, int index)
    {
        if (!entranceItems.ContainsKey(go))
        {
            var item = new UISprintActEntranceItem();
            entranceItems.Add(go, item);
            await item.Awake(go, this);
        }

        var actItem = entranceItems[go];
        // The callback index is treated as one-based: index 1 maps to dispList[0].
        RefreshEntranceItem(actItem, index - 1);
    }

    void RefreshEntranceItem(UISprintActEntranceItem item, int index)
    {
        item.SetItemByActID(dispList[index]);
    }
    
    [EventBinding("SprintAct_State_Change")]
    private void OnStateChange(BaseEventArgs args)
    {
        RefreshUI();
    }
}
