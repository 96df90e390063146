/*
 * Plays a window's show animation chosen by UIAnimType. Anim1 activates the window, places it
 * 249.9 units above its anchor and drops it to anchored position zero with a back-ease while
 * fading alpha from 0 to 1. The returned task completes when the slide ends. Any other type simply
 * activates the window.
 */
using ET;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Framework
{
    public static class UIAnimShowHelper
    {
        public static async ETTask StartAnim(UIWindow win, UIAnimType anim)
        {
            var tr = win.transform;
            switch (anim)
            {
                case UIAnimType.Anim1 :
                    await ShowAnim1(tr, 0.15f);
                    break;
                default:
                    ShowAnimDefault(tr);
                    break;
            }
        }
        
        public static void ShowAnimDefault(Transform transform)
        {
            transform.gameObject.SetActive(true);
        }

        //淡入+Y轴位移
        public static async ETTask ShowAnim1(Transform transform, float time)
        {
            transform.gameObject.SetActive(true);
            var tsc = ETTask.Create(true);
            RectTransform rt = transform.GetComponent<RectTransform>();
            // Completing tweens still running lets a half-done hide run its callbacks now, so it
            // neither fights this show nor later deactivates the window.
            rt.DOKill(true);
            // Completing a pending hide above runs its OnComplete, which deactivates the object,
            // so the object is activated again here.
            transform.gameObject.SetActive(true);
            // The start position is fixed and the end is zero, so after this animation the window
            // always rests at anchored position zero.
            rt.anchoredPosition = Vector3.up * 249.9f;
            rt.DOAnchorPos(Vector3.zero, time)
                .SetEase(Ease.OutBack)
                .OnComplete(() => { tsc.SetResult(); });
            CanvasGroup cg = transform.GetOrAddComponent<CanvasGroup>();
            cg.alpha = 0;
            // Kills any fade still running, such as a hide's fade to 0, before starting the fade
            // in from alpha 0.
            cg.DOKill();
            cg.DOFade(1, time);
            await tsc;
        }
    }
}
