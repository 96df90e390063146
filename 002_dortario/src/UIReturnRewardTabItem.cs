/*
 * Drives one top-level tab of the return-reward window. InitView stores the tab kind and the click
 * callback, then sets the name and the red dot. A click only reports the tab kind through the
 * callback; the owner decides selection and calls ChangeTabState. Reward, task and sign-in events
 * recompute the red dot, and a language change re-applies the name. InitView must run before those
 * events arrive so that tabEnum is set.
 */
using Dortario.Framework;
using UnityEngine;


public class UIReturnRewardTabItem : UIElement
{
    [UIViewBinding]
    private uiUIReturnRewardTabItem ui;
    private UIReturnRewardTabEnum tabEnum;
    private System.Action<UIReturnRewardTabEnum> callback;

    protected override async ET.ETTask OnAwake()
    {
        ui.btn.AddListener(OnClickBtn);
    }

    protected override void OnDestroy()
    {
        callback = null;
    }
    
    public void InitView(UIReturnRewardTabEnum tabEnum, System.Action<UIReturnRewardTabEnum> callback)
    {
        this.tabEnum = tabEnum;
        this.callback = callback;
        UpdateTabName();
        UpdateRedDot();
    }

    private void UpdateTabName()
    {
        var tabName = GetTabName();
        // The same text id goes on both the unselected and the selected label, so switching state
        // never shows a stale name.
        ui.tabName1.SetTextID(tabName);
        ui.tabName2.SetTextID(tabName);
    }

    private string GetTabName()
    {
        // A tab kind with no case keeps this empty id.
        var result = "";
        switch (tabEnum)
        {
            case UIReturnRewardTabEnum.SignIn:
                result = "ReturnEvent_2";
                break;
            case UIReturnRewardTabEnum.Task:
                result = "ReturnEvent_4";
                break;
            case UIReturnRewardTabEnum.DoubleIncome:
                result = "ReturnEvent_6";
                break;
            default:
                break;
        }

        return result;
    }

    public void ChangeTabState(bool isSelect)
    {
        ui.unSelectNode.SetActive(!isSelect);
        ui.selectNode.SetActive(isSelect);
    }

    private void UpdateRedDot()
    {
        ui.redDot.SetActive(CheckShowRedDot());
    }
    private bool CheckShowRedDot()
    {
        switch (tabEnum)
        {
            case UIReturnRewardTabEnum.SignIn:
                return GameEntity.ReturnRewardCtrl.HasReceiveState();
            case UIReturnRewardTabEnum.Task:
                // The task tab shows a dot if at least one points reward is claimable, or if a
                // task reward is claimable.
                return GameEntity.ReturnRewardCtrl.IsCanGetPointsRewardCount() > 0 ||
                       GameEntity.ReturnRewardCtrl.IsCanGetTaskReward();
            // DoubleIncome and any other kind never show a dot.
            default:
                return false;
        }
    }

    private void OnClickBtn()
    {
        // The callback is nulled in OnDestroy, so a click after teardown does nothing.
        callback?.Invoke(tabEnum);
    }
    
    [EventBinding("Event_ReturnReward_OnGetPointsReward")]
    [EventBinding("Event_ReturnReward_OnGetTaskReward")]
    [EventBinding("Event_ReturnReward_OnTaskUpdate")]
    [EventBinding("Event_SignInData_Change")]
    private void onUpdateRedDot(BaseEventArgs arg)
    {
        UpdateRedDot();
    }

    [EventBinding("Event_Change_Language")]
    private void OnChangeLanguage(BaseEventArgs arg)
    {
        UpdateTabName();
    }
}
