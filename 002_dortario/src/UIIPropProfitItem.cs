/*
 * Shows one level row of a prop's profit table: a "Lv." label, an "x" multiplier formatted by
 * UnitUtils, and a background tint chosen by a flag from two fixed colors.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIIPropProfitItem : UIElement
{
    [UIViewBinding] uiUIIPropProfitItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    private readonly Color COLOR_NORMAL = ColorUtils.HexToColor("D1C2A5");
    private readonly Color COLOR_SPECIAL = ColorUtils.HexToColor("9CCAE4");

    public void SetContent(int lv, double multiplier, bool isSpecialColor)
    {
        ui.LvText.SetText($"Lv.{lv}");
        ui.ProfitText.SetText($"x{UnitUtils.ConvertCurrencyFormatDynamic(multiplier, false, false)}");
        // The Image is read from this element's own transform, so the row's root object must carry
        // one.
        transform.GetComponent<Image>().color = isSpecialColor ? COLOR_SPECIAL : COLOR_NORMAL;
    }
}
