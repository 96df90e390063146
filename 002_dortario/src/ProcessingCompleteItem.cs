/*
 * Binds the processing-complete view to a UI element; its awake and destroy hooks do nothing.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class ProcessingCompleteItem : UIElement
{
    [UIViewBinding]
    private uiProcessingCompleteItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
}
