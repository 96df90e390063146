/*
 * Shows one prop reward's icon and its currency-formatted count, and reports the element's world
 * position through GetPos.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class PropRewardItem : UIElement
{
    [UIViewBinding]
    private uiPropRewardItem ui;
    
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int propId, double propCount)
    {
        ui.icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(propId));
        ui.count.SetText(UnitUtils.ConvertCurrencyFormat(propCount));
    }

    /// <summary>
    /// World-space position of this element's own transform.
    /// </summary>
    public Vector3 GetPos()
    {
        return transform.position;
    }
}
