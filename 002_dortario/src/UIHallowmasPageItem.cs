/*
 * Shows one tab of the Hallowmas page bar. The tab labels itself from its page enum, switches
 * between a selected image and a clickable button, and shows a red dot whose state comes from
 * GameEntity.Hallowmas. InitView stores the page and the click callback that onClickPage later
 * reports. The red dot is checked in InitView and again whenever any of the bound Hallowmas events
 * fires, so the owner only has to drive selection through SetSelectPage.
 */
using System.Runtime.CompilerServices;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.Feedbacks;
using Dortario.PB;
using System;

public class UIHallowmasPageItem : UIElement
{
    [UIViewBinding]
    private uiUIHallowmasPageItem ui;

    private UIHallowmasPageEnum m_pageEnum;
    private Action<UIHallowmasPageEnum> m_onClick;

    protected override async ETTask OnAwake()
    {
        // The listener is added once here. A click before InitView does nothing, because m_onClick
        // is still null and the call is null-conditional.
        this.ui.btnSelect.AddListener(this.onClickPage);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(UIHallowmasPageEnum pageEnum, Action<UIHallowmasPageEnum> onClick)
    {
        this.m_pageEnum = pageEnum;
        this.m_onClick = onClick;
        string pageName = this.getPageName();

        // Both labels get the same text ID, so the text matches whichever of the two states
        // SetSelectPage shows.
        this.ui.txtPage.SetTextID(pageName);
        this.ui.txtSelectPage.SetTextID(pageName);

        this.updateReddot();
    }

    public void SetSelectPage(bool isSelect)
    {
        // The selected image and the button are opposites, so a selected tab cannot be clicked
        // again until another tab is selected.
        this.ui.imgSelect.SetActive(isSelect);
        this.ui.btnSelect.SetActive(!isSelect);
    }

    private void updateReddot()
    {
        bool isShow = false;
        // Any enum value not listed here leaves isShow false, which hides the dot.
        switch (this.m_pageEnum)
        {
            case UIHallowmasPageEnum.Pass:
                isShow = GameEntity.Hallowmas.IsShowPassRedDot();
                break;
            case UIHallowmasPageEnum.Task:
                isShow = GameEntity.Hallowmas.IsShowTaskRedDot();
                break;
            case UIHallowmasPageEnum.Lottery:
                isShow = GameEntity.Hallowmas.IsShowLotteryRedDot();
                break;
            case UIHallowmasPageEnum.Pack:
                isShow = GameEntity.Hallowmas.IsShowPackRedDot();
                break;
        }
        this.ui.imgReddot.SetActive(isShow);
    }

    private string getPageName()
    {
        // A page value not listed here gives an empty ID to both labels.
        string pageName = "";
        switch (this.m_pageEnum)
        {
            case UIHallowmasPageEnum.Pass:
                pageName = "Common_60";
                break;
            case UIHallowmasPageEnum.Task:
                pageName = "Common_35";
                break;
            case UIHallowmasPageEnum.Lottery:
                pageName = "Halloween_6";
                break;
            case UIHallowmasPageEnum.Pack:
                pageName = "SprintAct_6";
                break;
        }
        return pageName;
    }

    private void onClickPage()
    {
        m_onClick?.Invoke(this.m_pageEnum);
    }

    /// <summary>
    /// Any of these events may change a red-dot condition. Each one re-checks this tab's own page,
    /// whichever page the event concerns.
    /// </summary>
    [EventBinding("Hallowmas_BuyPackSuccess")]
    [EventBinding("Hallowmas_PassExp_Change")]
    [EventBinding("Hallowmas_GetPassReward")]
    [EventBinding("Hallowmas_BuyPassVip")]
    [EventBinding("Hallowmas_PassTask_Update")]
    [EventBinding("Hallowmas_PassTask_GetReward")]
    [EventBinding("Hallowmas_LotteryDrawCountChanged")]
    [EventBinding("Hallowmas_ReceiveTotalReward")]
    private void onUpdateReddot(BaseEventArgs args)
    {
        this.updateReddot();
    }
}
