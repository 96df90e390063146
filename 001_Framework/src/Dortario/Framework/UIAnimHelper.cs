/*
 * Plays a window's open and close animations by type. Both helpers find the #mask and #content
 * children and show the mask almost transparent. They then tween #content with DOTween for 0.3 s
 * using an OutBack ease. Showing slides the content up from 2000 units below to the origin, and
 * hiding slides it from the origin to 2000 above.
 */
using System;
using DG.Tweening;
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    //界面附加属性，用来表示界面打开和关闭时的动画
    public enum UIAnimType
    {
        None,
        Anim1,
    }

    public class UIAnimShowHelper
    {
        public static async ETTask StartAnim(UIWindow window, UIAnimType type)
        {
            switch (type)
            {
                case UIAnimType.None:
                    break;
                case UIAnimType.Anim1:
                    await Anim1(window);
                    break;
                // A value outside the enum, such as an unknown int cast from config, falls back to
                // Anim1.
                default:
                    await Anim1(window);
                    break;
            }
        }

        private static async ETTask Anim1(UIWindow window)
        {
            //示例
            Transform trans = window.transform;
            Transform maskTrans = trans.Find("#mask");
            Transform contentTrans = trans.Find("#content");
            if (maskTrans)
            {
                maskTrans.gameObject.SetActive(true);
                maskTrans.GetComponent<UnityEngine.UI.Image>().SetAlpha(0.01f);
            }

            // Without #content there is nothing to move, so the method returns right after setting
            // up the mask.
            if (contentTrans == null)
            {
                return;
            }

            contentTrans.gameObject.SetActive(true);
            //滑入动效
            contentTrans.localPosition = new Vector3(0, -2000, 0);
            // The task completes from the tween's onComplete, so the caller resumes only after the
            // whole 0.3 s slide ends.
            ETTask task = ETTask.Create(true);
            contentTrans.DOLocalMove(Vector3.zero, 0.3f).SetEase(Ease.OutBack).onComplete = () =>
            {
                task.SetResult();
            };
            await task;
            await ETTask.CompletedTask;
        }
    }

    public class UIAnimHideHelper
    {
        public static async ETTask StartAnim(UIWindow window, UIAnimType type)
        {
            switch (type)
            {
                case UIAnimType.None:
                    break;
                case UIAnimType.Anim1:
                    await Anim1(window);
                    break;
                default:
                    await Anim1(window);
                    break;
            }
        }

        private static async ETTask Anim1(UIWindow window)
        {
            //示例
            Transform trans = window.transform;
            Transform maskTrans = trans.Find("#mask");
            Transform contentTrans = trans.Find("#content");
            if (maskTrans)
            {
                maskTrans.gameObject.SetActive(true);
                maskTrans.GetComponent<UnityEngine.UI.Image>().SetAlpha(0.01f);
            }

            if (contentTrans == null)
            {
                return;
            }

            contentTrans.gameObject.SetActive(true);
            //滑出动效
            contentTrans.localPosition = Vector3.zero;
            Tweener tweener = contentTrans.DOLocalMove(new Vector3(0, 2000,0), 0.3f).SetEase(Ease.OutBack);
            ETTask task = ETTask.Create(true);
            tweener.onComplete = () => { task.SetResult(); };
            await task;
            await ETTask.CompletedTask;
        }
    }
}
