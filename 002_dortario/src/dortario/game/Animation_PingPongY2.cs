/*
 * Bobs the object along local y between an origin and origin + moveDis without end, using DOTween.
 * The origin is recorded in Awake and can be replaced by SetOriginPos. TweenOn snaps back to the
 * origin before each start, and TweenOff restores it.
 */
using DG.Tweening;
using UnityEngine;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：Y方向往返运动
    /// </summary>
    public class Animation_PingPongY2 : MonoBehaviour
    {
        Tween tween;
        Vector3 originPos;

        private void Awake()
        {
            originPos = transform.localPosition;
        }

        public void SetOriginPos(Vector3 localPos)
        {
            this.originPos = localPos;
        }

        public bool IsPlaying()
        {
            return tween?.IsPlaying() ?? false;
        }

        public void TweenOn(float moveDis, float moveTime)
        {
            // Killing the previous tween first makes repeat calls restart the motion rather than
            // stack a second one.
            tween?.Kill();

            // Origin y 10 with moveDis 5 bobs between 10 and 15, taking moveTime for each
            // direction.
            float yTo = originPos.y + moveDis;
            transform.localPosition = originPos;
            tween = transform.DOLocalMoveY(yTo, moveTime).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }

        public void TweenOff()
        {
            // The position is reset only when a playing tween was killed.
            if (tween != null && tween.IsPlaying())
            {
                tween.Kill();
                transform.localPosition = originPos;
            }
        }

    }
}
