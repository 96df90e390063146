/*
 * Wraps the avatar frame content prefab as a UI element whose awake and destroy steps do nothing.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UISkinAvatarFrameContent : UIElement
{
    [UIViewBinding]
    private uiUISkinAvatarFrameContent ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
}
