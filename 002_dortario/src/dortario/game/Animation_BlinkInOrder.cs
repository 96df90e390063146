/*
 * Blinks each child in turn through its CanvasGroup, giving each child its own looping sequence
 * and a start offset by its index. TweenOn first calls TweenOff, so a repeat call restarts the
 * whole set. TweenOff kills the sequences and disables every child CanvasGroup, so the children
 * show without the fade.
 */
using DG.Tweening;
using Dortario.Framework;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：闪动in order
    /// </summary>
    public class Animation_BlinkInOrder : MonoBehaviour
    {
        List<Sequence> seqs = new List<Sequence>();
        
        public  void TweenOn(float time = 1f, float duration = 0.5f, float alpha = 1f)
        {
            TweenOff();

            // Splits `time` across the children: with time 1 and 4 children, each fade takes
            // 0.25s. With no children the loop body never runs.
            float intervalTime = time / transform.childCount;
            for (int i = 0, len = transform.childCount; i < len; i++)
            {
                CanvasGroup cg = transform.GetChild(i).GetOrAddComponent<CanvasGroup>();
                cg.enabled = true;
                Sequence seq = DOTween.Sequence();
                cg.alpha = 0f;
                seq.Append(cg.DOFade(alpha, intervalTime).SetEase(Ease.Linear));
                seq.AppendInterval(duration);
                seq.Append(cg.DOFade(0, intervalTime).SetEase(Ease.Linear));
                // Pads the pass by the slots of the children after this one: one pass lasts
                // 2*intervalTime + duration + intervalTime*(len-1-i). With 4 children, 0.25s slots
                // and duration 0.5, that is 1.75s for child 0 and 1.0s for child 3.
                seq.AppendInterval(intervalTime * (len - 1- i));
                // Asks for a start offset of intervalTime * i, e.g. 0.5s for the third child with
                // 0.25s slots, then loops without end.
                seq.Play().SetLoops(-1).SetDelay(intervalTime * i);
                seqs.Add(seq);
            }
        }

        public void TweenOff()
        {
            foreach (var seq in seqs)
            {
                if (seq != null && seq.IsPlaying())
                {
                    seq.Kill();
                }
            }
            seqs.Clear();

            // A disabled CanvasGroup no longer applies its alpha, so children left at 0 become
            // visible again.
            for (int i = 0; i < transform.childCount; i++)
            {
                CanvasGroup  cg = transform.GetChild(i).GetOrAddComponent<CanvasGroup>();
                cg.enabled = false;
            }
        }

        private void OnDisable()
        {
            TweenOff();
        }
    }
}
