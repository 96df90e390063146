/*
 * Plays the hammer's Spine "attack" animation and calls back when the animation fires its "hit"
 * event. OnAwake caches the skeleton graphic and the "hit" event data, then subscribes to the
 * animation state's events; OnDestroy removes that subscription. PlayHammerAnim stores one
 * callback. The callback is not cleared after it runs, so it fires again on every later matching
 * event until the next PlayHammerAnim call replaces it.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using Spine;
using Spine.Unity;

public class UIEasterSpinHammer : UIElement
{
    [UIViewBinding]
    private uiUIEasterSpinHammer ui;

    private SkeletonGraphic skeletonAnim;
    private EventData animationEventData;
    private Action overAnimation;

    protected override async ETTask OnAwake()
    {
        skeletonAnim = ui.Hammer.GetComponent<SkeletonGraphic>();
        SkeletonData skeletonData = ui.Hammer.Skeleton.Data;
        animationEventData = skeletonData.FindEvent("hit");
        skeletonAnim.AnimationState.Event += AnimationEventTrigger;
    }

    protected override void OnDestroy()
    {
        skeletonAnim.AnimationState.Event -= AnimationEventTrigger;
    }

    public void PlayHammerAnim(Action over)
    {
        overAnimation = over;
        SpineExtension.Play(ui.Hammer, "attack", 0, false);
    }

    private void AnimationEventTrigger(TrackEntry trackEntry, Spine.Event e)
    {
        // Events are matched by name only, so any event the animation fires under the cached
        // event's name runs the callback.
        if (e.Data.Name == animationEventData.Name)
        {
            overAnimation?.Invoke();
        }
    }
}
