/*
 * Draws one tab of the Christmas page bar. InitView stores the page kind and click callback, sets
 * the normal and selected labels from a per-page text key, and shows the red dot. SetSelectPage
 * swaps between the selected image and the clickable button, and a click hands the page kind back
 * to the owner. The red dot is re-read whenever a listed Christmas event fires.
 */
using System;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;


public class UIChristmasPageItem: UIElement
{
    [UIViewBinding] private uiUIChristmasPageItem ui;
    
    private UIChristmasPageEnum m_pageEnum;

    /// <summary>
    /// Set by InitView; earlier clicks do nothing because of the null check.
    /// </summary>
    private Action<UIChristmasPageEnum> m_onClick;
    
    protected override async ETTask OnAwake()
    {
        ui.btnSelect.AddListener(onClickPage);
    }
    
    protected override void OnDestroy()
    {
    }

    public void InitView(UIChristmasPageEnum pageEnum, Action<UIChristmasPageEnum> onClick)
    {
        m_pageEnum = pageEnum;
        m_onClick = onClick;
        string pageName = getPageName();
        ui.txtPage.SetTextID(pageName);
        ui.txtSelectPage.SetTextID(pageName);
        updateReddot();
    }

    public void SetSelectPage(bool isSelect)
    {
        ui.imgSelect.SetActive(isSelect);
        // Only one state is visible, and the selected tab has no button, so it cannot be clicked
        // again.
        ui.btnSelect.SetActive(!isSelect);
    }

    private void updateReddot()
    {
        var redDot = false;
        // Page kinds outside these four cases keep the dot hidden.
        switch (m_pageEnum)
        {
            case UIChristmasPageEnum.Pass:
                redDot = GameEntity.Christmas.IsShowPassRedDot();
                break;
            case UIChristmasPageEnum.Task:
                redDot = GameEntity.Christmas.IsShowTaskRedDot();
                break;
            case UIChristmasPageEnum.Lottery:
                redDot = GameEntity.Christmas.IsShowLotteryRedDot();
                break;
            case UIChristmasPageEnum.Pack:
                redDot = GameEntity.Christmas.IsShowPackRedDot();
                break;
        }
        
        ui.imgReddot.SetActive(redDot);
    }
    
    private string getPageName()
    {
        var pageName = "";
        switch (m_pageEnum)
        {
            case UIChristmasPageEnum.Pass:
                pageName = "Common_60"; // 通行证
                break;
            case UIChristmasPageEnum.Task:
                pageName = "Common_35"; // 任务
                break;
            case UIChristmasPageEnum.Lottery:
                pageName = "Halloween_6"; // 抽卡
                break;
            case UIChristmasPageEnum.Pack:
                pageName = "SprintAct_6"; // 礼包
                break;
        }

        return pageName;
    }
    
    
    private void onClickPage()
    {
        m_onClick?.Invoke(m_pageEnum);
    }


    [EventBinding("Christmas_BuyPackSuccess")]
    [EventBinding("Christmas_PassExp_Change")]
    [EventBinding("Christmas_GetPassReward")]
    [EventBinding("Christmas_BuyPassVip")]
    [EventBinding("Christmas_PassTask_Update")]
    [EventBinding("Christmas_PassTask_GetReward")]
    [EventBinding("Christmas_LotteryDrawCountChanged")]
    [EventBinding("Christmas_ReceiveTotalReward")]
    private void onUpdateReddot(BaseEventArgs args)
    {
        updateReddot();
    }
}
