/*
 * Drives one tab button of the New Year window. InitView stores the tab kind and the owner's click
 * callback, then sets the label and the red dot. SetSelectPage swaps between the clickable button
 * and the selected image. A click passes the tab kind back to the owner. The red dot is recomputed
 * on every event listed below.
 */
using ET;
using Dortario.Framework;

public class UINewYearTab : UIElement
{
    [UIViewBinding]
    private uiUINewYearTab ui;

    private UINewYearTabEnum tabEnum;
    private System.Action<UINewYearTabEnum> onClick;

    protected override async ETTask OnAwake()
    {
        ui.btnSelect.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(UINewYearTabEnum tabEnum, System.Action<UINewYearTabEnum> onClick)
    {
        this.tabEnum = tabEnum;
        // The callback is kept for OnClick. Until InitView runs it is null, and clicks do nothing.
        this.onClick = onClick;

        RefreshView();
    }

    private void RefreshView()
    {
        RefreshName();
        RefreshRedDot();
    }

    private void RefreshName()
    {
        // An unmapped tab kind gets an empty text key. Both labels share one key so the selected
        // and unselected looks match.
        var languageKey = tabEnum switch
        {
            UINewYearTabEnum.Pass => "Common_60",
            UINewYearTabEnum.Task => "Common_35",
            UINewYearTabEnum.Lottery => "Halloween_6",
            UINewYearTabEnum.Pack => "SprintAct_6",
            _ => ""
        };

        ui.txtPage.SetTextID(languageKey);
        ui.txtSelectPage.SetTextID(languageKey);
    }

    private void RefreshRedDot()
    {
        // Each tab asks its own red-dot check. An unmapped kind never shows a dot.
        var isShowRed = tabEnum switch
        {
            UINewYearTabEnum.Pass => GameEntity.NewYear.IsShowPassRedDot(),
            UINewYearTabEnum.Task => GameEntity.NewYear.IsShowTaskRedDot(),
            UINewYearTabEnum.Lottery => GameEntity.NewYear.IsShowLotteryRedDot(),
            UINewYearTabEnum.Pack => GameEntity.NewYear.IsShowPackRedDot(),
            _ => false
        };

        ui.imgReddot.SetActive(isShowRed);
    }

    public void SetSelectPage(bool isSelect)
    {
        ui.imgSelect.SetActive(isSelect);
        // The button is hidden while the tab is selected, so the selected tab cannot be clicked
        // again.
        ui.btnSelect.SetActive(!isSelect);
    }


    private void OnClick()
    {
        onClick?.Invoke(tabEnum);
    }

    #region 事件监听

    /// <summary>
    /// Any pass, task, lottery or pack change can alter a dot, so all of them trigger a refresh.
    /// </summary>
    [EventBinding("NewYear_BuyPassVip")]
    [EventBinding("NewYear_PassExpChange")]
    [EventBinding("NewYear_GetPassReward")]
    [EventBinding("NewYear_TaskUpdate")]
    [EventBinding("NewYear_TaskGetReward")]
    [EventBinding("NewYear_ReceiveTotalReward")]
    [EventBinding("NewYear_LotteryDrawCountChanged")]
    [EventBinding("NewYear_BuyPackSuccess")]
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        RefreshRedDot();
    }

    #endregion
}
