/*
 * Animates a guide finger image with DOTween. It shows the image, moves it by a distance in one of
 * four directions and back again for the given number of round trips, and then hides it after a
 * short hold.
 */
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using DG.Tweening;

namespace Dortario.Game
{
    public class FingerCtrl : BaseCtrl
    {
        /// <param name="img">手指的Image</param>
        /// <param name="dir">1上2下3左4右</param>
        /// <param name="distance">移动距离</param>
        /// <param name="times">循环次数</param>
        /// <param name="duration">移动时间</param>
        /// <param name="holdSec">结束移动后停留时间</param>
        public void PlayFingerAuto(RectTransform img, int dir, float distance, int times, float duration, float holdSec = 0.2f)
		{
            if (!img.gameObject.activeSelf)
			{
                img.gameObject.SetActive(true);
			}
            // The target is the current anchored position plus the offset, so the move is relative
            // to where the finger sits when called. A dir outside 1 to 4 leaves pos unchanged, so
            // the tween stays in place but still runs and then hides the image.
            Vector3 pos = img.anchoredPosition;
            switch (dir)
			{
                case 1:
                    {
                        pos += new Vector3(0, distance, 0);
                        break;
                    }
                case 2:
                    {
                        pos += new Vector3(0, -distance, 0);
                        break;
                    }
                case 3:
                    {
                        pos += new Vector3(-distance, 0, 0);
                        break;
                    }
                case 4:
                    {
                        pos += new Vector3(distance, 0, 0);
                        break;
                    }
            }
            // Each leg takes duration / 2, and Yoyo loops alternate out and back. With times * 2
            // loops the finger makes `times` full round trips and ends at its start. For example,
            // times 3 and duration 1 give six 0.5 s legs, about 3 s, before the hold. The true
            // argument makes the delay ignore Time.timeScale.
            img.DOAnchorPos(pos, duration / 2).SetLoops(times * 2, LoopType.Yoyo).OnComplete(() =>
            {
                DOVirtual.DelayedCall(holdSec, () =>
                {
                    img.gameObject.SetActive(false);
                }, true);
            });
        }
    }
}
