/*
 * Moves the object up and down between bounds placed around its starting local y, stepping a fixed
 * amount each frame. It can also deactivate itself once a countdown set on each enable runs out.
 */
using UnityEngine;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：Y方向往返运动
    /// </summary>
    public class Animation_PingPongY : MonoBehaviour
    {
        /// <summary>
        /// Half the travel range, and its sign picks the first direction.
        /// </summary>
        public float y = 20;
        /// <summary>
        /// Step per frame, not per second, so the speed follows the frame rate.
        /// </summary>
        public float speed = 0.5f;
        /// <summary>
        /// Seconds until the object deactivates itself, and any value of 0 or below turns this off.
        /// </summary>
        public float hiddenTimes = -1;

        float yMin, yMax;
        bool pingpong;
        float hiddenTimesCur;

        private void Awake()
        {
            // Start y 100 with y = 20 gives yMin 80 and yMax 120, and pingpong = true moves down
            // first. With y = -20 the bounds are the same but it moves up first.
            yMin = y > 0? transform.localPosition.y - y :  transform.localPosition.y + y;
            yMax = y > 0? transform.localPosition.y + y :  transform.localPosition.y - y;
            pingpong = y > 0 ? true : false;
        }

        void OnEnable()
        {
            // The countdown is refilled on each enable, so a re-enabled object gets the full time
            // again.
            if (hiddenTimes > 0)
            {
                hiddenTimesCur = hiddenTimes;
            }
        }

        private void Update()
        {
            if (pingpong == false)
            {
                transform.localPosition += new Vector3(0, speed, 0);
                // The direction flips only after the bound is reached, so the position can pass it
                // by up to one step.
                if (transform.localPosition.y >= yMax)
                {
                    pingpong = true;
                }
            }
            else
            {
                transform.localPosition -= new Vector3(0, speed, 0);
                if (transform.localPosition.y <= yMin)
                {
                    pingpong = false;
                }
            }

            if (hiddenTimes > 0)
            {
                hiddenTimesCur -= Time.deltaTime;
                if (hiddenTimesCur <= 0)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }

}
