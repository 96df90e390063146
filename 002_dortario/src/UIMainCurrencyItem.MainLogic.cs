/*
 * Keeps the coin, diamond and ad-ticket sub-items in step with currency changes, and exposes the
 * arena item's transform. The event handler refreshes only the sub-item whose currency changed.
 * ShowArenaCurrency swaps the arena ticket display in for the coin display.
 */
using Dortario;
using Dortario.PB;
using Dortario.Framework;
using UnityEngine;

//首页代币
public partial class UIMainCurrencyItem : UIElement
{
    public void SetAnimTarget()
    {
        uiUIMainCoinItem.SetAnimTarget();
        uiUIMainDiamondItem.SetAnimTarget();
        uiUIMainAdTicketItem.SetAnimTarget();
    }
    public void UpdateValue()
    {
        uiUIMainCoinItem.UpdateValue();
        uiUIMainDiamondItem.UpdateValue();
        uiUIMainAdTicketItem.UpdateValue();
    }
    
    public RectTransform GetArenaNodeRectTransform()
    {
        return uiUIMainTopArenaItem.GetRectTransform();
    }

    /// <summary>
    /// Changes that arrive while the element is not open are dropped, so the next UpdateValue call
    /// has to resync the values.
    /// </summary>
    [EventBinding("Event_Currency_Change")]
    private void OnCurrencyChanged(BaseEventArgs args) 
    {
        if (!this.IsOpening) return;
        // Only the first argument, the currency kind, is read; the bool and double arguments are
        // ignored.
        var param = args as EventArgsThree<CurrencyEnum, bool, double>;
        if (param == null)
        {
            Debug.LogError($"事件参数类型错误：{args}");
            return;
        }

        // Currencies other than the three listed fall through with no update.
        switch (param.param1)
        {
            case CurrencyEnum.Coin:
                uiUIMainCoinItem.UpdateValue();
                break;
            case CurrencyEnum.Diamond:
                uiUIMainDiamondItem.UpdateValue();
                break;
            case CurrencyEnum.SkipADTicket:
                uiUIMainAdTicketItem.UpdateValue();
                break;
        }
    }
    
    //是否显示竞技场货币
    public void ShowArenaCurrency(bool isShow)
    {
        // For example, ShowArenaCurrency(true) hides the coin item and shows the arena item in its
        // place; false restores the coin item.
        uiUIMainCoinItem.gameObject.SetActive(!isShow);
        uiUIMainTopArenaItem.gameObject.SetActive(isShow);
    }
}
