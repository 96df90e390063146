/*
 * Base class for progress-track items. During OnAwake it caches the Image on the first child, and
 * SetColor switches that Image between a filled and an unfilled colour, so SetColor needs OnAwake
 * to have run first.
 */
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleProgressNodeItem : UIElement
{
    private Image imgCircle;
    private Color Color_NotFill = ColorUtils.HexToColor("938174");
    private Color Color_Fill = ColorUtils.HexToColor("67D72A");

    public void SetColor(bool isFill)
    {
        imgCircle.SetColor(isFill ? Color_Fill : Color_NotFill);
    }

    protected override async ETTask OnAwake()
    {
        imgCircle = transform.GetChild(0).GetComponent<Image>();
    }

    protected override void OnDestroy()
    {
        imgCircle = null;
    }
}
