/*
 * Gives a Button a press bounce: each click scales it to expandRatio and then back. LoopPlayAnim
 * instead runs a repeating pulse for a number of cycles worked out from a duration. Both share
 * scaleTweener, and ClearAnimTweener kills it and restores the scale recorded in Awake.
 * StopLoopScaleAnim, OnDisable and OnDestroy all call ClearAnimTweener.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：按钮缩放动画
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class ButtonScaleAnim : MonoBehaviour
    {
        public float expandRatio = 0.9f; //收到时球的缩放比例
        public float expandDuration = 0.1f; //收到时球的缩放耗时
        public float restoreDuration = 0.1f; //恢复时球的缩放耗时

        public Button targetBtn;
        private Tweener scaleTweener;
        private Vector3 normalLocalScale;


        /// <summary>
        /// Returns the existing component or adds one, adding a Button first when the object has
        /// none.
        /// </summary>
        public static ButtonScaleAnim AddScaleAnim(GameObject targetObj)
        {
            ButtonScaleAnim anim = targetObj.transform.GetComponent<ButtonScaleAnim>();
            if (anim == null)
            {
                Button btn = targetObj.transform.GetComponent<Button>();
                if (btn == null)
                {
                    targetObj.AddComponent<Button>();
                }
                anim = targetObj.AddComponent<ButtonScaleAnim>();
            }
            return anim;
        }

        /// <summary>
        /// 以放大缩小的方式持续播放
        /// </summary>
        /// <param name="setExpandRatio">放大倍率</param>
        /// <param name="setExpandDuration">放大耗时</param>
        /// <param name="setRestoreDuration">缩小回归耗时</param>
        public void LoopPlayAnim(float loopDuration, float setExpandRatio = 1.3f, 
            float setExpandDuration = 0.2f, float setRestoreDuration = 0.1f)
        {
            ClearAnimTweener();

            int loops = 0;
            // -1 means repeat without end.
            if (loopDuration == -1)
            {
                loops = -1;
            }
            else
            {
                // Number of whole cycles that fit: loopDuration 1 with 0.2 + 0.1 per cycle gives
                // floor(3.33) = 3. A duration shorter than one cycle gives 0, yet one cycle still
                // plays before the check stops it.
                loops = Mathf.FloorToInt(loopDuration / (setExpandDuration + setRestoreDuration));
            }

            int playIndex = 0;
            scaleTweener = transform.DOScale(normalLocalScale * setExpandRatio, setExpandDuration);
            Tweener loopTweener = scaleTweener;
            // Keeping the expand tween alive after it completes lets Restart replay it.
            scaleTweener.SetAutoKill(false);

            scaleTweener.OnComplete(() =>
            {
                transform.DOScale(normalLocalScale, setRestoreDuration).OnComplete(() =>
                {
                    // loopTweener is the tween this call created, so if scaleTweener has since
                    // been replaced or cleared, this old restore callback stops the chain.
                    if (scaleTweener != loopTweener)
                    {
                        return;
                    }
                    playIndex++;
                    if (loops == -1 || playIndex < loops)
                    {
                        // Replaying the same expand tween triggers this OnComplete chain again.
                        scaleTweener.Restart();
                    }
                    else
                    {
                        ClearAnimTweener();
                    }
                });
            });
        }
        
        public void StopLoopScaleAnim()
        {
            ClearAnimTweener();
        }

        #region private function

        void Awake()
        {
            scaleTweener = null;
            targetBtn = this.transform.GetComponent<Button>();
            targetBtn.onClick.AddListener(DoScaleAnim);
            normalLocalScale = transform.localScale;
        }

        private void DoScaleAnim()
        {
            // Clicks are ignored only during the shrink half, because the restore tween is not
            // stored.
            if (scaleTweener!= null && scaleTweener.IsPlaying())
            {
                return;
            }
            
            scaleTweener = transform.DOScale(normalLocalScale * expandRatio, expandDuration).OnComplete(() =>
           {
               transform.DOScale(normalLocalScale, restoreDuration);
           });
        }

        private void ClearAnimTweener()
        {
            if (scaleTweener != null)
            {
                scaleTweener.Kill();
            }
            scaleTweener = null;
            // Puts the recorded scale back even when there was no tween to kill.
            transform.localScale = normalLocalScale;
        }

        void OnDestroy()
        {
            ClearAnimTweener();
        }

        private void OnDisable()
        {
            ClearAnimTweener();
        }
        #endregion
    }
}
