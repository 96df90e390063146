/*
 * Displays a price with an optional currency icon. OnShow turns off the price text's LayoutElement
 * so its preferred-width override is ignored. ChangeWidth turns it back on with a fixed width, and
 * a later OnShow undoes that again. ChangePrice updates only the number.
 */
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;

public class CurrencyItem : UIElement
{
    [UIViewBinding]
    private uiCurrencyItem ui;

    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {

    }

    public void OnShow(double price, bool needIcon, string iconPath)
    {
        ui.Price_Text.SetCurrencyCountText(price);
        ui.Icon.SetSpritePath(iconPath);
        ui.Icon.SetActive(needIcon);
        ui.Price_LayoutElement.enabled = false;
    }

    public void ChangePrice(double price)
    {
        ui.Price_Text.SetCurrencyCountText(price);
    }

    public void ChangePivot(Vector2 pivot)
    {
        ui.GetComponent<RectTransform>().pivot = pivot;
    }

    public void ChangeWidth(float width)
    {
        ui.Price_LayoutElement.enabled = true;
        ui.Price_LayoutElement.preferredWidth = width;
    }
}
