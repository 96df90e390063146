/*
 * A pot element on the rank row's conveyor. The idle call shows the shadow and loops the idle
 * animation. The start call hides the shadow, plays the start animation once and then runs the
 * caller's callback.
 */
namespace Dortario.Game
{
    using System;
    using ET;
    using Spine.Unity;

    public class UISlotMachineWishingRankProduct: UIElement
    {
        [UIViewBinding]
        private uiUISlotMachineWishingRankProduct ui;
        
        protected override async ETTask OnAwake()
        {
        }

        protected override void OnDestroy()
        {
        }

        public void PlayStartAnimation(Action onFinish)
        {
            // With no pot Spine the callback runs at once, so the caller still hides and requeues
            // the pot.
            if (ui.PotSpine == null)
            {
                onFinish?.Invoke();
                return;
            }
            ui.Shadow.SetActive(false);
            // The callback runs only when the non-looping start animation completes.
            ui.PotSpine.Play("start", 0, false).OnComplete(_ => { onFinish?.Invoke(); });
        }

        public void PlayIdleAnimation()
        {
            ui.Shadow.SetActive(true);
            ui.PotSpine?.Play("idle", 0, true);
        }
    }
}
