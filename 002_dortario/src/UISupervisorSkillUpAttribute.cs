/*
 * Shows one before/after pair in the skill upgrade list; uiLook 0 formats both as currency, any
 * other value as a signed percent, e.g. 0.2 to 0.25 gives "+20%" and "+25%".
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorSkillUpAttribute: UIElement
{
    [UIViewBinding] private uiUISupervisorSkillUpAttribute ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void Refresh(double from, double to, int uiLook)
    {
        string fromTemp = "";
        string toTemp = "";
        if (uiLook == 0)
        {
            fromTemp = UnitUtils.ConvertCurrencyFormatDynamic(from, false, true);
            toTemp = UnitUtils.ConvertCurrencyFormatDynamic(to, false, true);
        }
        else
        {
            from *= 100;
            to *= 100;
            fromTemp = string.Format("+{0}%", from);
            toTemp = string.Format("+{0}%", to);
        }

        ui.FromValue.SetText(fromTemp);
        ui.ToValue.SetText(toTemp);
    }
}
