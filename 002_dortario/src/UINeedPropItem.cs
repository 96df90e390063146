/*
 * Tile for one required prop: InitView sets the icon from the prop's configured path and the count
 * in currency format.
 */
using Dortario.Framework;
using UnityEngine;

public class UINeedPropItem : UIElement
{
    [UIViewBinding] private uiUINeedPropItem ui;
    
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int propId, double propCount)
    {
        ui.icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(propId));
        ui.count_MyText.SetText(propCount.ConvertCurrencyFormat());
    }
}
