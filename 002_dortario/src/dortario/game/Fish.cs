/*
 * Swims the object across local x from -10 to 10 forever. Each pass waits a random 1 to 3 s, snaps
 * back to the start, then moves linearly over a random 3 to 5 s. When the move completes, the
 * cycle starts again.
 */
using DG.Tweening;
using UnityEngine;

namespace Dortario.Game
{
    public class Fish : MonoBehaviour
    {
        private float startPosX = -10;
        private float endPosX = 10;

        private void Start()
        {
            transform.SetLocalPositionX(startPosX);
            FishMove();
        }

        private void FishMove()
        {
            var waitTimer = Random.Range(1f, 3f);
            var duration = Random.Range(3f, 5f);
            GameEntity.TimerCtrl.Delay(waitTimer, () =>
            {
                transform.SetLocalPositionX(startPosX);
                transform.DOLocalMoveX(endPosX, duration).SetEase(Ease.Linear).OnComplete(FishMove);
            });
        }
    }
}
