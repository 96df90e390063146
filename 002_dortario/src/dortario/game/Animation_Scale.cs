/*
 * Runs one of two looping scale pulses on a single shared sequence. TweenOn pulses around scale 1
 * with a pause after each pulse. TweenOn2 pulses up from startScale after a start delay and puts
 * that scale back when the sequence is killed. OnDisable runs both stop methods, and TweenOFF also
 * forces the scale to one.
 */
using UnityEngine;
using DG.Tweening;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：循环放大缩小
    /// </summary>
    public class Animation_Scale : MonoBehaviour
    {
        Sequence seq;

        public void TweenOn(float interval = 2, float time = 0.1f, float scale = 0.1f)
        {
            if (seq != null && seq.IsPlaying())
            {
                return;
            }

            seq = DOTween.Sequence();
            // With scale 0.1 and time 0.1 the pass goes to 1.1 in 0.1s, then 0.9 in 0.2s, then 1
            // in 0.1s, then pauses 2s, so each loop lasts 2.4s. The targets are absolute, not
            // relative to the current scale.
            seq.Append(transform.DOScale(1 + scale, time).SetEase(Ease.Linear));
            seq.Append(transform.DOScale(1 - scale, 2 * time).SetEase(Ease.Linear));
            seq.Append(transform.DOScale(1, time).SetEase(Ease.Linear));
            seq.AppendInterval(interval);
            seq.Play().SetLoops(-1);
        }

        public void TweenOFF()
        {
            if (seq != null && seq.IsPlaying())
            {
                seq.Kill();
            }
            // Resets to exactly one, whatever scale the object had before TweenOn.
            transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Kills without touching the scale.
        /// </summary>
        public void TweenOFF2()
        {
            if (seq != null && seq.IsPlaying())
            {
                seq.Kill();
            }
        }

        public void TweenOn2(float delay = 2, float time = 0.1f, float scale = 0.1f, float startScale = 1f)
        {
            if (seq != null && seq.IsPlaying())
            {
                return;
            }

            seq = DOTween.Sequence();
            seq.Append(transform.DOScale(startScale * (1 + scale), time).SetEase(Ease.Linear));
            seq.Append(transform.DOScale(startScale, time).SetEase(Ease.Linear));
            // With startScale 0.8 and scale 0.1 each loop goes 0.8 → 0.88 → 0.8, and OnKill puts
            // the object back at 0.8.
            seq.Play().SetDelay(delay).SetLoops(-1).OnKill(() => { this.transform.localScale = Vector3.one * startScale; });
        }

        private void OnDisable()
        {
            // Both are called because either TweenOn or TweenOn2 may have built seq.
            TweenOFF();
            TweenOFF2();
        }
    }

}
