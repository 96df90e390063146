/*
 * On enable, runs a breathing loop on the button: four short scale steps, then Invoke schedules
 * the next round 0.8s later. TweenScale and TweenShake form a separate chain that keeps each step
 * in the tweener field: a bounce, then a z-axis shake that repeats after a 3s delay each time.
 */
using DG.Tweening;
using UnityEngine;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：VideoButton
    /// </summary>
    public class Animation_VideoButton : MonoBehaviour
    {
        Tweener tweener;

        void OnEnable()
        {
            // Cancels a pending TweenScale2 call and kills tweens on this transform, so a
            // re-enable does not run a second loop beside the first.
            CancelInvoke("TweenScale2");
            transform.DOKill();
            TweenScale2();
        }

        void TweenScale()
        {
            // Killing the stored step stops the current chain before a new bounce starts from
            // scale one and zero rotation.
            if (this.tweener != null)
            {
                this.tweener.Kill();
            }
            transform.localScale = Vector3.one;
            transform.localEulerAngles = Vector3.zero;

            // Each step starts the next in OnComplete: 1 → 1.2 → 0.8 → 1.1 → 1 over 0.45s in
            // total, then the shake starts.
            this.tweener = transform.DOScale(1.2f, 0.2f).OnComplete(() =>
            {
                this.tweener = transform.DOScale(0.8f, 0.1f).OnComplete(() =>
                {
                    this.tweener = transform.DOScale(1.1f, 0.1f).OnComplete(() =>
                    {
                        this.tweener = transform.DOScale(1, 0.05f).OnComplete(() =>
                        {
                            TweenShake();
                        });
                    });
                });
            });
        }

        void TweenShake()
        {
            // Waits 3s, then turns to 60, -60, 60 and back to 0 degrees on z in 0.64s, and calls
            // itself again from the last step.
            this.tweener = transform.DOLocalRotate(new Vector3(0, 0, 60), 0.12f).SetDelay(3f).OnComplete(() =>
            {
                this.tweener = transform.DOLocalRotate(new Vector3(0, 0, -60), 0.2f).OnComplete(() =>
                {
                    this.tweener = transform.DOLocalRotate(new Vector3(0, 0, 60), 0.2f).OnComplete(() =>
                    {
                        this.tweener = transform.DOLocalRotate(new Vector3(0, 0, 0), 0.12f).OnComplete(() =>
                        {
                            TweenShake();
                        });
                    });
                });
            });
        }

        /// <summary>
        /// One round tweens for 0.6s, then waits 0.8s, so each cycle lasts 1.4s. These steps are
        /// not kept in a field, so the DOKill in OnEnable is what stops them.
        /// </summary>
        void TweenScale2()
        {
            transform.DOScale(0.75f, 0.15f).SetEase(Ease.OutSine).OnComplete(() =>
            {
                transform.DOScale(1f, 0.15f).SetEase(Ease.InSine).OnComplete(() =>
                {
                    transform.DOScale(0.9f, 0.15f).SetEase(Ease.OutSine).OnComplete(() =>
                    {
                        transform.DOScale(1f, 0.15f).SetEase(Ease.InSine).OnComplete(() =>
                        {
                            // Invoke finds the method by its name string, so this name and the one
                            // given to CancelInvoke must match the method.
                            Invoke("TweenScale2", 0.8f);
                        });
                    });
                });
            });
        }
    }

}
