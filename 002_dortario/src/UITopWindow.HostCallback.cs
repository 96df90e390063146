/*
 * Lets other windows adjust the top bar: role item visibility, arena currency mode and sorting
 * order. System status and tab events re-run the background refresh.
 */
using Dortario.PB;
using UnityEngine;
using Newtonsoft.Json;
using Dortario.Framework;

public partial class UITopWindow : UIWindow
{
    #region DataModify

    //是否显示领航员头像框
    public void ShowRoleItem(bool isShow)
    {
        // Repeated calls with the same value do nothing, so the layout is not redone.
        if (isShowRoleItem == isShow) return;
        isShowRoleItem = isShow;
        RefreshRoleAndCurrency();
        RefreshBgHeight();
    }
    
    //设置显示竞技场货币 结束时要关闭，返回普通模式
    public void ShowArenaCurrency(bool isShow)
    {
        // Callers switch this back off when arena mode ends, to restore the coin display.
        uiUIMainCurrencyItem.ShowArenaCurrency(isShow);
    }
    //设置当前的ui层级
    public void SetSortingOrder(int sortingOrder)
    {
        // Sorting is overridden only when the order differs from the window's group value; the
        // order is assigned either way.
        canvas.overrideSorting = sortingOrder != (int)GroupEnum ? true : false;
        canvas.sortingOrder = sortingOrder;
    }
    private void RefreshRoleAndCurrency()
    {
        // The currency bar sits at x -324 beside the role item, and shifts to -455 when the role
        // item is hidden.
        if (isShowRoleItem)
        {
            uiUIMainRoleItem.SetActivatedState(true);
            ((RectTransform)uiUIMainCurrencyItem.transform).SetAnchoredPosX(POSX_CurrencyItem_Normal);
        }
        else
        {
            uiUIMainRoleItem.SetActivatedState(false);
            ((RectTransform)uiUIMainCurrencyItem.transform).SetAnchoredPosX(POSX_CurrencyItem_NoRoleItem);
        }
    }

    public RectTransform GetArenaNodeRectTransform()
    {
        return uiUIMainCurrencyItem.GetArenaNodeRectTransform();
    }
    #endregion

    #region CurrentStatus

    [SystemStatusEventBinding(SystemIDEnum.CoinResColumn)]
    private void OnRefreshImgBgActive(BaseEventArgs args)
    {
        RefreshUIActive();
    }

    /// <summary>
    /// Both a MainTask status change and a main tab opening re-run the height check.
    /// </summary>
    [SystemStatusEventBinding(SystemIDEnum.MainTask)]
    [EventBinding("MainTab_Tab_Open")]
    private void OnTabOpen(BaseEventArgs args)
    {
        RefreshBgHeight();
    }

    #endregion
    
    private void SetBgHeight(int height)
    {
        ((RectTransform)ui.imgBg.transform).SetSizeDeltaY(height);
    }
}
