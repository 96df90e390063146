/*
 * Drives one tab of the Thanksgiving window. InitView stores the tab enum and click callback, sets
 * both the normal and selected labels from a text key chosen by the enum, and sets the red dot.
 * SetSelectPage swaps between the selected image and the clickable button. Clicking reports the
 * tab enum back through the callback, and the listed Thanksgiving events recompute the red dot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;

public class UIThanksgivingPageItem : UIElement
{
#region UI Components
	[UIViewBinding]
	private uiUIThanksgivingPageItem ui;
#endregion

    private UIThanksgivingPageEnum m_pageEnum;
    private Action<UIThanksgivingPageEnum> m_onClick;

	protected override async ETTask OnAwake()
	{
		ui.btnSelect.AddListener( onClickPage );
	}

	protected override void OnDestroy()
	{ }

    //-------------------------------------------------------------------------------

    public void InitView( UIThanksgivingPageEnum pageEnum,Action<UIThanksgivingPageEnum> onClick )
    {
        m_pageEnum = pageEnum;
        m_onClick = onClick;

        string _pageName = getPageName();
        // Both labels get the same text, so the tab reads the same whether selected or not.
        ui.txtPage.SetTextID( _pageName );
        ui.txtSelectPage.SetTextID( _pageName );
        updateReddot();
    }

    public void SetSelectPage(bool isSelect )
    {
        ui.imgSelect.SetActive( isSelect );
        // The button is hidden while the tab is selected, so a selected tab can't be clicked
        // again.
        ui.btnSelect.SetActive( !isSelect );
    }
    //-------------------------------------------------------------------------------

    /// <summary>
    /// 页签红点逻辑
    /// </summary>
    private void updateReddot()
    {
        // Each tab asks the Thanksgiving module for its own red-dot state, and an enum value
        // without a case leaves the dot hidden.
        bool isShowReddot = false;
        switch( m_pageEnum )
        {
            case UIThanksgivingPageEnum.Pass:
                isShowReddot = GameEntity.Thanksgiving.IsShowPassRedDot();
                break;
            case UIThanksgivingPageEnum.Task:
                isShowReddot = GameEntity.Thanksgiving.IsShowTaskRedDot();
                break;
            case UIThanksgivingPageEnum.Lottery:
                isShowReddot = GameEntity.Thanksgiving.IsShowLotteryRedDot();
                break;
            case UIThanksgivingPageEnum.Pack:
                isShowReddot = GameEntity.Thanksgiving.IsShowPackRedDot();
                break;
        }

        ui.imgReddot.SetActive( isShowReddot );
    }
    //-------------------------------------------------------------------------------

    /// <summary>
    /// 获取页签enum对应的文本名
    /// </summary>
    private string getPageName()
    {
        // Each tab maps to its own text key, which InitView passes to SetTextID.
        string _str = "";
        switch( m_pageEnum )
        {
            case UIThanksgivingPageEnum.Pass:
                _str = "Common_60";
                break;
            case UIThanksgivingPageEnum.Task:
                _str = "Common_35";
                break;
            case UIThanksgivingPageEnum.Lottery:
                _str = "Halloween_6";
                break;
            case UIThanksgivingPageEnum.Pack:
                _str = "SprintAct_6";
                break;
        }
        return _str;
    }
    //-------------------------------------------------------------------------------

    private void onClickPage()
    {
        // Null-conditional, so a tab set up without a callback ignores clicks.
        m_onClick?.Invoke( m_pageEnum );
    }
    //-------------------------------------------------------------------------------

    [EventBinding( "Thanksgiving_BuyPackSuccess" )]
    [EventBinding( "Thanksgiving_PassExp_Change" )]
    [EventBinding( "Thanksgiving_GetPassReward" )]
    [EventBinding( "Thanksgiving_BuyPassVip" )]
    [EventBinding( "Thanksgiving_PassTask_Update" )]
    [EventBinding( "Thanksgiving_PassTask_GetReward" )]
    [EventBinding( "Thanksgiving_LotteryDrawCountChanged" )]
    [EventBinding( "Thanksgiving_ReceiveTotalReward" )]
    private void onUpdateReddot( BaseEventArgs args )
    {
        // Each bound event refreshes only this tab's dot, checking whichever state its enum
        // selects.
        updateReddot();
    }
}
