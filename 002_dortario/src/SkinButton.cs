/*
 * Binds the skin button view to a UI element; both lifecycle hooks are empty.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

public class SkinButton : UIElement
{
    [UIViewBinding]
    private uiSkinButton ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
}
