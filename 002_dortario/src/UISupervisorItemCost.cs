/*
 * Renders a cost line as owned/required for one prop. The owned part is white when the backpack
 * holds enough and red when it does not. RefreshCostWithIcon also sets the prop icon, while
 * RefreshCost changes only the text.
 */
using System;
using ET;
using Dortario;
using Dortario.Framework;

public class UISupervisorItemCost : UIElement
{
    [UIViewBinding]
    private uiUISupervisorItemCost ui;
    protected override async ETTask OnAwake()
    {
    
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshCostWithIcon(int propId, double costPropNum)
    {
        // The check uses the raw held amount while the display floors it. Holding 4.9 against a
        // cost of 5 is red and displays the floored 4; holding 5 is white.
        double currentPropNum = GameEntity.BackpackCtrl.GetPropsCount(propId);
        ui.CostIcon_Image.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(propId));

        string costColor = defaultColor;
        if (currentPropNum < costPropNum)
        {
            costColor = disabledColor;
        }
        string currentPropNumStr = UnitUtils.ConvertCurrencyFormatDynamic(Math.Floor(currentPropNum));
        string costPropNumStr = UnitUtils.ConvertCurrencyFormatDynamic(costPropNum);
        // The Unity rich-text color tag wraps only the owned amount, so the required amount keeps
        // the label's own color.
        string costText = $"<color={costColor}>{currentPropNumStr}</color>/{costPropNumStr}";
        ui.CostText_MyText.SetText(costText);
    }
    
    public void RefreshCost(int propId, double costPropNum)
    {
        double currentPropNum = GameEntity.BackpackCtrl.GetPropsCount(propId);

        string costColor = defaultColor;
        if (currentPropNum < costPropNum)
        {
            costColor = disabledColor;
        }
        string currentPropNumStr = UnitUtils.ConvertCurrencyFormatDynamic(Math.Floor(currentPropNum));
        string costPropNumStr = UnitUtils.ConvertCurrencyFormatDynamic(costPropNum);
        string costText = $"<color={costColor}>{currentPropNumStr}</color>/{costPropNumStr}";
        ui.CostText_MyText.SetText(costText);
    }

    /// <summary>
    /// Hex colors for the rich-text tag: white when affordable, red when short.
    /// </summary>
    readonly string defaultColor = "#FFFFFF";
    readonly string disabledColor = "#FF5050";
}
