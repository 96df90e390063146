/*
 * Drives one day tab inside the task node. InitView stores the day and the callback, locks the tab
 * when the current task day is below the day's integer value, and sets the labels and red dot. The
 * tab then starts unselected. Clicking a locked tab only shows a tip. Otherwise the tab highlights
 * itself and reports the day to the owner, which can call UpdateSelect and UpdateRedDot to clear
 * other tabs and refresh dots.
 */
using Dortario.Framework;
using UnityEngine;

public class UIReturnRewardTaskTabItem : UIElement
{
    private enum TabState
    {
        Lock = 0,
        Unlcok = 1,
        Select = 2,
    }
    
    [UIViewBinding]
    private uiUIReturnRewardTaskTabItem ui;
    private UIReturnRewardTaskNode.TabEnum tab;
    private TabState state;
    private System.Action<UIReturnRewardTaskNode.TabEnum> callback;
    
    protected override async ET.ETTask OnAwake()
    {
        ui.btn.AddListener(OnClickTab);
    }

    protected override void OnDestroy()
    {
        callback = null;
    }
    
    public void InitView(UIReturnRewardTaskNode.TabEnum tab, System.Action<UIReturnRewardTaskNode.TabEnum> callback)
    {
        this.tab = tab;
        this.callback = callback;
        UpdateTabState();
        UpdateDayText();
        UpdateRedDot();
        UpdateSelect(false);
    }

    private void UpdateTabState()
    {
        // The enum is cast to its integer value as a day number. For example, a task day of 3
        // against a tab value of 4 locks the tab.
        if (GameEntity.DataCtrl.ReturnReward.GetTaskDay() < (int) tab)
        {
            state = TabState.Lock;
        }
        else
        {
            state = TabState.Unlcok;
        }
        
        ui.lockNode.SetActive(state == TabState.Lock);
    }

    private void UpdateDayText()
    {
        var dayTxt = GetDayText();
        ui.dayTxt1.SetText(dayTxt);
        ui.dayTxt2.SetText(dayTxt);
    }

    public void UpdateSelect(bool isSelect)
    {
        ui.unSelectNode.SetActive(!isSelect);
        ui.selectNode.SetActive(isSelect);
    }

    public void UpdateRedDot()
    {
        // The dot uses the same integer day as the lock check.
        ui.redDot.SetActive(GameEntity.ReturnRewardCtrl.IsCanGetTaskRewardByDay((int)tab));
    }

    /// <summary>
    /// 点击day tab
    /// </summary>
    private void OnClickTab()
    {
        if (state == TabState.Lock)
        {
            // The tip is shown with the text id, position, duration and flag given here, and the
            // callback is not invoked.
            GameEntity.TipCtrl.Tip("SevenDay_5", 600f, 700f, 1f, true, null);
            return;
        }

        state = TabState.Select;
        UpdateSelect(true);
        callback?.Invoke(tab);
    }

    private string GetDayText()
    {
        // Labels are fixed English strings rather than text ids, so they do not follow language
        // changes; an unlisted tab gets an empty label.
        switch (tab)
        {
            case UIReturnRewardTaskNode.TabEnum.Day1:
                return "1st Day";
            case UIReturnRewardTaskNode.TabEnum.Day2:
                return "2nd Day";
            case UIReturnRewardTaskNode.TabEnum.Day3:
                return "3rd Day";
            case UIReturnRewardTaskNode.TabEnum.Day4:
                return "4th Day";
            case UIReturnRewardTaskNode.TabEnum.Day5:
                return "5th Day";
            case UIReturnRewardTaskNode.TabEnum.Day6:
                return "6th Day";
            case UIReturnRewardTaskNode.TabEnum.Day7:
                return "7th Day";
            default:
                return "";
        }
    }
}
