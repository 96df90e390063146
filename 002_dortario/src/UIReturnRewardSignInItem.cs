/*
 * Builds the return-reward sign-in panel. On awake it caches the return-reward data service and
 * the sign-in config list, then creates one day item per config entry. Every entry but the last
 * goes into the body grid through InitView1, and the last goes into the footer through InitView2.
 * Once built, it fires the sign-in change and language change events, and RefreshView, which is
 * bound to both, writes the day count. Destroy tears down every created day item and drops the
 * cached references.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class UIReturnRewardSignInItem : UIElement
{
    [UIViewBinding]
    private uiUIReturnRewardSignInItem ui;
    private List<UIReturnRewardDayItem> dayItemList = new List<UIReturnRewardDayItem>();
    
    private ReturnRewardDataService returnRewardService;
    private IReadOnlyList<Data_ReturnRewardSignIn> signInConfigList;

    protected override async ETTask OnAwake()
    {
        returnRewardService = GameEntity.DataCtrl.ReturnReward;
        signInConfigList = ReturnRewardCfgHelper.GetSignInDataList();
        await InitView();
    }

    protected override void OnDestroy()
    {
        dayItemList.ForEach(e =>
        {
            e.Destroy();
        });
        dayItemList.Clear();
        returnRewardService = null;
        signInConfigList = null;
    }
    
    public async ETTask InitView()
    {
        // Equal counts mean the items already exist, so a second call does nothing. An empty
        // config list also returns here (0 == 0), which keeps the last-entry index below from
        // becoming -1.
        if (signInConfigList.Count == dayItemList.Count)
        {
            return;
        }
        // Stops one short so the last entry is left for the footer; with 7 entries, indexes 0 to 5
        // go to the body grid.
        for (int i = 0; i < signInConfigList.Count - 1; i++)
        {
            var dayItem = await GameEntity.UICtrl.CreateElement<UIReturnRewardDayItem>(ui.BodyArea.transform, "Assets/ResBundles/Prefabs/UI/ReturnReward/UIReturnRewardDayItem.prefab");
            //根据配置初始化天数数据展示
            await dayItem.InitView1(signInConfigList[i]);
            dayItemList.Add(dayItem);
        }
        //最后一天额外渲染
        var dayLastItem = await GameEntity.UICtrl.CreateElement<UIReturnRewardDayItem>(ui.FooterArea.transform, "Assets/ResBundles/Prefabs/UI/ReturnReward/UIReturnRewardDayItem.prefab");
        await dayLastItem.InitView2(signInConfigList[signInConfigList.Count - 1]);
        dayItemList.Add(dayLastItem);
        // Raising both events makes RefreshView and any other bound listeners update now that the
        // items exist.
        GameEntity.EventCtrl.TriggerEvent("Event_SignInData_Change");
        GameEntity.EventCtrl.TriggerEvent("Event_Change_Language");
    }
    
    [EventBinding("Event_SignInData_Change")]
    [EventBinding("Event_Change_Language")]
    private void RefreshView(BaseEventArgs baseEventArgs)
    {
        // The label is the text for that id in English with the current sign-in day count
        // appended.
        var stringLanguage =
            GameEntity.LanguageCtrl.GetById("UISignInWindow_3", Language.English) + returnRewardService.SignInDaysCount;
        ui.DayCountText.SetText(stringLanguage);
    }
}
