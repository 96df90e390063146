/*
 * Shows one day tab of the seven-day window. InitView stores the tab and callback, locks the tab
 * when the data service's current day is below the tab's integer value, sets both day labels and
 * the red dot, and starts the tab unselected. Clicking an unlocked tab marks it selected and
 * passes the tab to the callback. Within this class, selection is cleared only by InitView or by a
 * public UpdateSelect(false) call.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISevenDayTabItem : UIElement
{
    enum TabState
    {
        /// <summary>
        /// UpdateTabState writes only Lock or Unlcok; Select is set only by a click.
        /// </summary>
        Lock,
        Unlcok,
        Select,
    }

    [UIViewBinding]
    uiUISevenDayTabItem ui;

    UISevenDayWindow.TabEnum tab;
    TabState state;
    Action<UISevenDayWindow.TabEnum> callback;

    protected override async ETTask OnAwake()
    {
        ui.notSelectBtn.AddListener(OnClickTab);
    }

    protected override void OnDestroy()
    {
        callback = null;
    }

    public void InitView(UISevenDayWindow.TabEnum tab, Action<UISevenDayWindow.TabEnum> callback)
    {
        this.tab = tab;
        this.callback = callback;
        UpdateTabState();
        UpdateDayText();
        UpdateRedDot();
        UpdateSelect(false);
    }

    void UpdateTabState()
    {
        // With current day 3, a tab whose value is 4 is locked and a tab whose value is 3 is
        // unlocked.
        if (GameEntity.DataCtrl.SevenDay.GetDay() < (int)tab)
        {
            state = TabState.Lock;
        }
        else
        {
            state = TabState.Unlcok;
        }
        ui.bg.SetActive(state != TabState.Lock);
        // Locked tabs also hide bg and use a different label color.
        ui.dayTxt1.SetColor(ColorUtils.HexToColor(state == TabState.Lock ? "E0A661" : "FFEFB1"));
    }

    void UpdateDayText()
    {
        string txt = GetDayText();
        // Both nodes get the same text, so switching between selected and unselected keeps the
        // label.
        ui.dayTxt1.SetText(txt);
        ui.dayTxt2.SetText(txt);
    }

    public void UpdateRedDot()
    {
        ui.redDot.SetActive(GameEntity.SevenDay.IsCanGetTaskRewardByDay((int)tab));
    }

    public void UpdateSelect(bool isSelect)
    {
        ui.notSelectNode.SetActive(!isSelect);
        ui.selectNode.SetActive(isSelect);
    }

    void OnClickTab()
    {
        if (state == TabState.Lock)
        {
            // A locked tab shows a tip by text ID and changes neither the selection nor the
            // callback.
            GameEntity.TipCtrl.Tip("SevenDay_5");
            return;
        }
        state = TabState.Select;
        UpdateSelect(true);
        callback?.Invoke(tab);
    }

    string GetDayText()
    {
        switch (tab)
        {
            case UISevenDayWindow.TabEnum.Day1:
                return "1st Day";
            case UISevenDayWindow.TabEnum.Day2:
                return "2nd Day";
            case UISevenDayWindow.TabEnum.Day3:
                return "3rd Day";
            case UISevenDayWindow.TabEnum.Day4:
                return "4th Day";
            case UISevenDayWindow.TabEnum.Day5:
                return "5th Day";
            case UISevenDayWindow.TabEnum.Day6:
                return "6th Day";
            case UISevenDayWindow.TabEnum.Day7:
                return "7th Day";
        }
        // A tab value not listed above gets an empty label.
        return "";
    }

}
