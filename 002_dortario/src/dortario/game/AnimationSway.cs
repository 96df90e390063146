/*
 * Plays a repeating rotate, anchored-move or scale tween on its transform toward `to`, with the
 * kind chosen by swayDir. OnEnable records the local rotation, position and scale before it can
 * start anything. TweenOFF, which OnDisable also runs, kills the sequence and writes those
 * recorded values back, so the restore relies on OnEnable having run first. Each kind builds a
 * sequence of one yoyo tween repeated `loop` times, then an `interval` pause, and the whole
 * sequence repeats without end when IsLoop is set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：摆动
    /// </summary>
    public class AnimationSway : MonoBehaviour
    {
        /// <summary>
        /// Pause in seconds added after the yoyo tween in each pass of the sequence.
        /// </summary>
        public float interval;
        public float duration;
        /// <summary>
        /// Loop count for the inner yoyo tween: with 1 it only goes to `to`, and with 2 it goes
        /// there and comes back.
        /// </summary>
        public int loop;
        public bool IsLoop = true;
        public bool IsPlayOnEnable = true;

        public bool needHide = false;
        public Vector3 to;

        /// <summary>
        /// Captured in OnEnable and written back by TweenOFF.
        /// </summary>
        Vector3 normalScale;
        Quaternion rotation;
        Vector3 position;
        public swayType swayDir;

        public enum swayType
        {
            Rotate,
            Move,
            Scale
        }

        Sequence seq;

        /// <summary>
        /// OnDisable restores the transform first, so a re-enable records the untweened values
        /// rather than a mid-tween pose.
        /// </summary>
        private void OnEnable()
        {
            rotation = transform.localRotation;
            position = transform.localPosition;
            normalScale = transform.localScale;

            if (IsPlayOnEnable)
            {
                TweenOn();
            }
        }

        public void TweenOn()
        {
            // A second call while the sequence is playing leaves it alone, while a paused or
            // finished sequence is replaced by a new one.
            if (seq != null && seq.IsPlaying())
            {
                return;
            }

            switch (swayDir)
            {
                case swayType.Rotate: //转动
                    seq = DOTween.Sequence();
                    // DORotate reads `to` as Euler angles.
                    seq.Append(transform.DORotate(to, duration).SetEase(Ease.Linear).SetLoops(loop, LoopType.Yoyo));
                    seq.AppendInterval(interval);
                    if (IsLoop)
                    {
                        // -1 repeats the whole sequence, pause included, with no end.
                        seq.SetLoops(-1);
                    }

                    seq.Play();
                    break;
                case swayType.Move: //移动
                    seq = DOTween.Sequence();
                    // DOAnchorPos takes `to` as a Vector2, so its z is dropped, and this case
                    // expects a RectTransform.
                    seq.Append((transform as RectTransform)
                        .DOAnchorPos(to, duration)
                        .SetEase(Ease.Linear).SetLoops(loop, LoopType.Yoyo).OnComplete(() =>
                        {
                            if (needHide)
                            {
                                // With needHide set, the object collapses to zero scale when the
                                // yoyo loops finish and stays hidden through the pause.
                                transform.localScale = Vector3.zero;
                            }
                        }));
                    seq.AppendInterval(interval);
                    // Runs at the end of each pass of the sequence, after the pause, bringing back
                    // the recorded scale so the next pass is visible.
                    seq.OnStepComplete(() =>
                    {
                        if (needHide)
                        {
                            transform.localScale = normalScale;
                        }
                    });

                    if (IsLoop)
                    {
                        seq.SetLoops(-1);
                    }

                    seq.Play();
                    break;
                case swayType.Scale: //缩放
                    seq = DOTween.Sequence();
                    seq.Append(transform.DOScale(to, duration).SetEase(Ease.Linear).SetLoops(loop, LoopType.Yoyo));
                    seq.AppendInterval(interval);

                    if (IsLoop)
                    {
                        seq.SetLoops(-1);
                    }

                    seq.Play();
                    break;
            }
        }

        /// <summary>
        /// Kills only a playing sequence, but always resets the transform to the values captured in
        /// OnEnable.
        /// </summary>
        public void TweenOFF()
        {
            if (seq != null && seq.IsPlaying())
            {
                seq.Kill();
            }

            transform.localRotation = rotation;
            transform.localPosition = position;
            transform.localScale = normalScale;
        }

        private void OnDisable()
        {
            TweenOFF();
        }
    }
}
