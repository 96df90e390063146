/*
 * Fades either an Image (TweenOn) or a MyText (TweenOn2) back and forth between two alphas without
 * end. Both methods share one tweener field, so only one fade runs per component at a time.
 * TweenOff, which OnDisable also runs, kills the fade and puts the Image back to its start alpha.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：闪动
    /// </summary>
    public class Animation_Blink : MonoBehaviour
    {
        Tweener tweener;
        float originAlpha;
        Image ui;
        MyText uiText;

        /// <summary>
        /// If a fade is already playing, that tweener is returned unchanged and the arguments are
        /// ignored. With the defaults, alpha goes from 0 to 1 in 0.5s and back, so one full cycle
        /// takes 1s.
        /// </summary>
        public Tweener TweenOn(float originAlpha = 0f, float targetAlpha = 1f, float time = 0.5f)
        {
            if (tweener != null && tweener.IsPlaying())
            {
                return tweener;
            }

            ui = GetComponent<Image>();
            
            this.originAlpha = originAlpha;
            ui.SetAlpha(originAlpha);
            // -1 loops with Yoyo repeat the fade out and back with no end.
            tweener = ui.DOFade(targetAlpha, time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            return tweener;
        }
        
        public Tweener TweenOn2(float originAlpha = 0f, float targetAlpha = 1f, float time = 0.5f)
        {
            if (tweener != null && tweener.IsPlaying())
            {
                return tweener;
            }

            uiText = GetComponent<MyText>();
            
            this.originAlpha = originAlpha;
            uiText.SetAlpha(originAlpha);
            tweener = uiText.DOFade(targetAlpha, time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            return tweener;
        }

        public void TweenOff()
        {
            if (tweener != null && tweener.IsPlaying())
            {
                tweener.Kill();
            }

            // Only the Image is reset, so text faded by TweenOn2 keeps whatever alpha it had when
            // stopped.
            if (ui != null)
            {
                ui.SetAlpha(originAlpha);
            }
        }

        private void OnDisable()
        {
            TweenOff();
        }
    }
}
