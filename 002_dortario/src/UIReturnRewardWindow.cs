/*
 * A window with a row of tab buttons, one per UIReturnRewardTabEnum value, and a content area that
 * shows one panel per tab. InitView creates any missing tab buttons, then selects SignIn unless
 * ReturnRewardCtrl reports all rewards received, in which case it selects Task. A tab change
 * updates the button highlight, shows a cached panel or starts creating it, records
 * curSelectTabEnum, and redraws the banner, backgrounds and countdown. Panels are cached in
 * tabWinDic once their async creation ends. Countdown events rewrite the banner timer, and
 * OnDestroy destroys all buttons and panels.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 回流窗口
/// </summary>
[UIWindowConfigBinding(190)]
public class UIReturnRewardWindow : UIWindow
{
    #region fields
    
    [UIViewBinding] private uiUIReturnRewardWindow ui;
    /// <summary>
    /// This holds the enum's default value until the first selection. ChangeCurSelectTab and
    /// OpenWindowByTab both treat it as the tab being left.
    /// </summary>
    private UIReturnRewardTabEnum curSelectTabEnum;
    #endregion
    
    protected async override ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        // Both dictionaries own their elements, so every button and panel is destroyed before they
        // are cleared.
        tabDic.ForEach(kv => kv.Value.Destroy()); 
        tabWinDic.ForEach(kv => kv.Value.Destroy()); 
        tabDic.Clear();
        tabWinDic.Clear();
        tabDic = null;
        tabWinDic = null;
    }     

    public void InitView()
    {
        InitViewAsync().Coroutine();
    }

    private async ETTask InitViewAsync()
    {
        await InitTab();

        if(!GameEntity.ReturnRewardCtrl.AreAllReceived())
        {
            ChangeCurSelectTab(UIReturnRewardTabEnum.SignIn);
        }
        else
        {
            ChangeCurSelectTab(UIReturnRewardTabEnum.Task);
        }
    }

    private async ETTask InitTab()
    {
        var tabEnums = System.Enum.GetValues(typeof(UIReturnRewardTabEnum));

        // Only tabs missing from tabDic are created, so a repeat InitView does not duplicate
        // buttons.
        foreach (UIReturnRewardTabEnum tabEnum in tabEnums)
        {
            if (!tabDic.ContainsKey(tabEnum))
            {
                var TabItem = await GameEntity.UICtrl.CreateElement<UIReturnRewardTabItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardWindow/UIReturnRewardTabItem.prefab");
                tabDic.Add(tabEnum, TabItem);
                // Clicking a tab button calls back into ChangeCurSelectTab.
                TabItem.InitView(tabEnum, ChangeCurSelectTab);
            }
        }
    }

    private void ChangeCurSelectTab(UIReturnRewardTabEnum tabEnum)
    {
        if (tabDic.ContainsKey(curSelectTabEnum))
        {
            tabDic[curSelectTabEnum].ChangeTabState(false);
        }

        if (tabDic.ContainsKey(tabEnum))
        {
            tabDic[tabEnum].ChangeTabState(true);
        }
        // The order matters. OpenWindowByTab must run before curSelectTabEnum changes, because it
        // hides the panel of the old value. InitBanner must run after, because it reads the new
        // value.
        OpenWindowByTab(tabEnum);
        curSelectTabEnum = tabEnum;
        InitBanner();
    }

    private void OpenWindowByTab(UIReturnRewardTabEnum tabEnum)
    {
        if (tabWinDic.ContainsKey(curSelectTabEnum))
        {
            tabWinDic[curSelectTabEnum].SetActivatedState(false);
        }          

        // A cached panel is shown again and refreshed: SignIn through an event, Task through
        // InitView. DoubleIncome is only shown.
        if (tabWinDic.ContainsKey(tabEnum))
        {
            var tabItem = tabWinDic[tabEnum];
            tabItem.SetActivatedState(true);
            switch(tabEnum)
            {
                case UIReturnRewardTabEnum.SignIn:
                    GameEntity.EventCtrl.TriggerEvent("Event_SignInData_Change");
                    break;
                case UIReturnRewardTabEnum.Task:
                     var taskItem = tabItem as UIReturnRewardWindowTaskPartItem;
                     taskItem.InitView();
                    break;
            }
            return;
        }
        
        // On first visit, the panel is created asynchronously, and nothing shows for this tab
        // until it arrives.
        switch(tabEnum)
        {
            case UIReturnRewardTabEnum.SignIn:
                CreateSignInPart().Coroutine();
                break;
            case UIReturnRewardTabEnum.Task:
                CreateTaskPart().Coroutine();
                break;
            case UIReturnRewardTabEnum.DoubleIncome:
                CreateDoubleIncomePart().Coroutine();
                break;
        }
    }

    private async ETTask CreateTaskPart()
    {
        var item = await GameEntity.UICtrl.CreateElement<UIReturnRewardWindowTaskPartItem>(ui.contentNode.transform, "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardWindow/UIReturnRewardWindowTaskPartItem.prefab");
        // This is checked after the await, because another creation for the same tab may have
        // finished first. In that case the new instance is destroyed and the cached one is used,
        // so each tab keeps a single panel.
        if(tabWinDic.ContainsKey(UIReturnRewardTabEnum.Task))
        {
            item.Destroy();
            item = tabWinDic[UIReturnRewardTabEnum.Task] as UIReturnRewardWindowTaskPartItem;
        }
        else{
            tabWinDic.Add(UIReturnRewardTabEnum.Task, item);
        }
        // If the user moved to another tab while this was loading, the panel is hidden but still
        // initialized.
        if(curSelectTabEnum != UIReturnRewardTabEnum.Task)
        {
            item.SetActivatedState(false);
        }
        item.InitView();
    }

    private async ETTask CreateSignInPart()
    {
        var item = await GameEntity.UICtrl.CreateElement<UIReturnRewardSignInItem>(ui.contentNode.transform, "Assets/ResBundles/Prefabs/UI/ReturnReward/UIReturnRewardSignInItem.prefab");
        if(tabWinDic.ContainsKey(UIReturnRewardTabEnum.SignIn))
        {
            item.Destroy();
            item = tabWinDic[UIReturnRewardTabEnum.SignIn] as UIReturnRewardSignInItem;
        }
        else{
            tabWinDic.Add(UIReturnRewardTabEnum.SignIn, item);
        }
        
        // Same check as the task panel: a panel that finishes loading after the user left is kept
        // hidden.
        if(curSelectTabEnum != UIReturnRewardTabEnum.SignIn)
        {
            item.SetActivatedState(false);
        }
        item.InitView().Coroutine();
    }

    private async ETTask CreateDoubleIncomePart()
    {
        var item = await GameEntity.UICtrl.CreateElement<UIReturnRewardDoubleIncomeItem>(ui.contentNode.transform, "Assets/ResBundles/Prefabs/UI/ReturnReward/UIReturnRewardDoubleIncomeItem.prefab");
        if(tabWinDic.ContainsKey(UIReturnRewardTabEnum.DoubleIncome))
        {
            item.Destroy();
            item = tabWinDic[UIReturnRewardTabEnum.DoubleIncome] as UIReturnRewardDoubleIncomeItem;
        }
        else{
            tabWinDic.Add(UIReturnRewardTabEnum.DoubleIncome, item);
        }
        (item.transform as RectTransform).AddAnchoredPosY(-10f);
        // Same check as the other panels: a panel that finishes loading after the user left is
        // kept hidden.
        if(curSelectTabEnum != UIReturnRewardTabEnum.DoubleIncome)
        {
            item.SetActivatedState(false);
        }
        item.InitView();
    }

    /// <summary>
    /// 初始化Banner
    /// </summary>
    private void InitBanner()
    {
        string bannerName = "";
        string bannerDesc = "";
        // Each tab chooses which backgrounds and banner parts are visible, plus a name text ID and
        // a description text ID. DoubleIncome hides the banner image and node.
        switch(curSelectTabEnum)
        {
            case UIReturnRewardTabEnum.SignIn:
                ui.bannerImage.enabled = true;
                ui.commonBg.SetActive(true);
                ui.bannerBg.SetActive(false);
                ui.bannerNode.SetActive(true);
                bannerName = "ReturnEvent_2";
                bannerDesc = "ReturnEvent_3";
                break;
            case UIReturnRewardTabEnum.Task:
                ui.bannerImage.enabled = true;
                ui.commonBg.SetActive(false);
                ui.bannerBg.SetActive(true);
                ui.bannerNode.SetActive(true);
                bannerName = "ReturnEvent_4";
                bannerDesc = "ReturnEvent_5";
                break;
            case UIReturnRewardTabEnum.DoubleIncome:
                ui.commonBg.SetActive(true);
                ui.bannerImage.enabled = false;
                ui.bannerBg.SetActive(false);
                ui.bannerNode.SetActive(false);
                bannerName = "ReturnEvent_6";
                bannerDesc = "ReturnEvent_7";
                break;
        }

        ui.bannerName1.SetTextID(bannerName);
        ui.bannerName2.SetTextID(bannerName);
        ui.bannerDesc.SetTextID(bannerDesc);

        // The remaining seconds are the end time minus now. For example, an end at 10:00:00 and
        // now at 09:58:30 gives 90 seconds. The value goes negative once the end has passed.
        var endTime = GameEntity.DataCtrl.ReturnReward.GetEndTime();
        var now = GameEntity.DateTime.Now;
        var seconds = (endTime - now).TotalSeconds;
        UpdateBannerCountDown(seconds);
    }

    private void UpdateBannerCountDown(double seconds)
    {
        // The seconds are formatted as time text and passed into the text template Preference_4.
        ui.bannerCountDown.SetTextID("Preference_4", 
        TimeFormatUtils.ToString(seconds, TimeUnit.Second, Language.Default));
    }

    #region 事件
    /// <summary>
    /// 倒计时
    /// </summary>
    [EventBinding("Event_ReturnReward_CountDown")]
    private void OnCountDown(BaseEventArgs args)
    {
        // The event payload must be an EventArgsOne<double> holding the remaining seconds.
        var eventData = args as EventArgsOne<double>;
        UpdateBannerCountDown(eventData.param1);
    }

    #endregion

    #region Data

    /// <summary>
    /// Holds one tab button per enum value, created by InitTab.
    /// </summary>
    private Dictionary<UIReturnRewardTabEnum, UIReturnRewardTabItem> tabDic = new Dictionary<UIReturnRewardTabEnum, UIReturnRewardTabItem>();
    /// <summary>
    /// Panels are stored as UIElement. The Task entry is cast back to
    /// UIReturnRewardWindowTaskPartItem to call its InitView.
    /// </summary>
    private Dictionary<UIReturnRewardTabEnum, UIElement> tabWinDic = new Dictionary<UIReturnRewardTabEnum, UIElement>();
    #endregion
}
