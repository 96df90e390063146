/*
 * Shows a raw material's icon, looked up in the gathering point config by the id passed to OnShow.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class RawmaterialShortageItem : UIElement
{
    [UIViewBinding]
    private uiRawmaterialShortageItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void OnShow(int rawmaterialId)
    {
        ui.Icon.SetSpritePath(GatheringPointCfgHelper.GetRawmaterialCfg(rawmaterialId).Icon);
    }
}
