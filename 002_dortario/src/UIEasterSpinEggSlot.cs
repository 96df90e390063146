/*
 * Wraps one Spine egg: it sets the egg's skin, plays an idle shake on request, and for a smash
 * hands the hammer a hit callback, plays "hit", then runs the stored callback once that completes
 * before moving on to "next".
 */
using System;
using Spine;
using Spine.Unity;
using Dortario.Framework;
using ET;
using UnityEngine;

public class UIEasterSpinEggSlot : UIElement
{
    [UIViewBinding] private uiUIEasterSpinEggSlot ui;

    /// <summary>
    /// Callback for the current smash, replaced on every PlayEggAnim; null for eggs that only
    /// animate.
    /// </summary>
    private Action overAnimation;
    protected override async ETTask OnAwake()
    {
    }
    protected override void OnDestroy()
    {
    }

    public async ETTask InitReview(string eggSkin)
    {
        ui.Egg.SetSkin(eggSkin);
    }
    
    public async ETTask Refresh()
    {
    }

    public void Shake()
    {
        ui.Egg.Play("idle", 0, false);
    }
    
    /// <summary>
    /// 播放砸蛋动画
    /// </summary>
    public void PlayEggAnim(UIEasterSpinHammer hammerUI, Action over)
    {
        overAnimation = over;
        ui.Egg.Play("idle", 0, false);
        hammerUI.PlayHammerAnim(HammerAnimHit);
    }

    /// <summary>
    /// 被锤的瞬间
    /// </summary>
    private void HammerAnimHit()
    {
        TrackEntry hitTrack = ui.Egg.Play("hit", 0, false);
        hitTrack.OnComplete(_ => HitOver());
    }

    private void HitOver()
    {
        overAnimation?.Invoke();
        ui.Egg.Play("next", 0, false);
    }
}
