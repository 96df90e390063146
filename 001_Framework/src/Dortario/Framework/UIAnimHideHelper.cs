/*
 * Plays a window's hide animation chosen by UIAnimType. Anim1 slides the window up 249.9 units
 * with a back-ease while fading it out. It deactivates the window only when the slide finishes,
 * and the returned task completes at that point. Any other type deactivates immediately and
 * completes at once.
 */
using ET;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Framework
{
    /// <summary>
    /// UI隐藏动画控制
    /// </summary>
    public static class UIAnimHideHelper
    {
        public static async ETTask StartAnim(UIWindow win, UIAnimType anim)
        {
            var tr = win.transform;
            switch (anim)
            {
                case UIAnimType.Anim1 :
                    await HideAnim1(tr, 0.15f);
                    break;
                default:
                    HideAnimDefault(tr);
                    break;
            }
        }
        
        public static void HideAnimDefault(Transform transform)
        {
            transform.gameObject.SetActive(false);
        }

        public static async ETTask HideAnim1(Transform transform, float time)
        {
            var tsc = ETTask.Create(true);
            RectTransform rt = transform.GetComponent<RectTransform>();
            // Completing a show tween still running lets the awaited show finish before this slide.
            rt.DOKill(true);
            // Subtracting Vector2.down adds 249.9 to y, so the window moves upward from wherever
            // it currently sits.
            Vector2 endValue = rt.anchoredPosition - Vector2.down * 249.9f;
            rt.DOAnchorPos(endValue, time)
                .SetEase(Ease.InBack)
                .OnComplete(() =>
                {
                    // Deactivation waits for the slide to end so the window stays visible while
                    // animating, and awaiting callers resume only after it is hidden.
                    transform.gameObject.SetActive(false);
                    tsc.SetResult();
                });
            CanvasGroup cg = transform.GetOrAddComponent<CanvasGroup>();
            // The fade runs in parallel with the slide and is not awaited; both use the same
            // duration.
            cg.DOFade(0,time);
            await tsc;
        }
    }
}
