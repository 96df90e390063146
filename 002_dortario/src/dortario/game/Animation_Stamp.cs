/*
 * Plays a stamp-in: the object starts at originScale and scales to 1 with InQuart easing while a
 * CanvasGroup fades from 0 to 1 with OutQuart easing. A second call while playing does nothing.
 * TweenOff, which OnDisable also runs, cuts a running stamp short and leaves the object at alpha 1
 * and scale 1.
 */
using DG.Tweening;
using UnityEngine;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：盖章
    /// </summary>
    public class Animation_Stamp : MonoBehaviour
    {
        CanvasGroup canvasGroup;
        Tween tween;

        public void TweenOn(float duration, float originScale)
        {
            if (tween != null && tween.IsPlaying())
            {
                return;
            }

            CanvasGroup cg = transform.GetOrAddComponent<CanvasGroup>();
            cg.alpha = 0;

            // originScale 3 with duration 0.3 slams from 3× down to 1× while speeding up.
            transform.localScale = Vector3.one * originScale;
            tween = transform.DOScale(1, duration).SetEase(Ease.InQuart).OnStart(() =>
            {
                // The fade is its own tween, started when the scale tween starts and not kept in
                // `tween`, so TweenOff sets alpha 1 directly instead of killing it.
                cg.DOFade(1, duration).SetEase(Ease.OutQuart);
            });
        }
        
        public void TweenOff()
        {
            // The reset only happens when a stamp was still playing, so a finished stamp is left
            // as it is.
            if (tween != null && tween.IsPlaying())
            {
                tween.Kill();
                CanvasGroup cg = transform.GetOrAddComponent<CanvasGroup>();
                cg.alpha = 1;
                transform.localScale = Vector3.one;
            }
        }
        
        private void OnDisable()
        {
            TweenOff();
        }
    }

}
