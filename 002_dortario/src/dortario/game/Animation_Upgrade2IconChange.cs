/*
 * Plays a one-shot press effect: scale to 0.9 in 0.3s, then back to 1 in 0.3s with an OutBack
 * overshoot. Awake records the original scale, and TweenOff, which OnDisable also runs, kills the
 * sequence and restores that scale.
 */
using DG.Tweening;
using UnityEngine;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：升级界面的icon变化
    /// </summary>
    public class Animation_Upgrade2IconChange : MonoBehaviour
    {
        Sequence seq;
        Vector3 orginScale;

        private void Awake()
        {
            orginScale = transform.localScale;
        }

        public void TweenOn()
        {
            if (seq != null && seq.IsPlaying())
            {
                return;
            }

            seq = DOTween.Sequence();
            // The targets 0.9 and 1 are absolute, not relative to orginScale.
            seq.Append(transform.DOScale(0.9f, 0.3f));
            seq.Append(transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack));
            seq.Play();
        }

        public void TweenOff()
        {
            // Kills and restores even when the sequence has finished, so the scale goes back to
            // orginScale whenever TweenOn has run once.
            if (seq != null)
            {
                seq.Kill();
                transform.localScale = orginScale;
            }
        }

        private void OnDisable()
        {
            TweenOff();
        }
    }
}
