/*
 * Holds the mutable state of a touch-controlled camera: current size and position, one-finger drag
 * and two-finger pinch tracking, an optional follow target with offset and duration, and the size,
 * position and clamp limits. It only stores values and answers simple checks; the code that moves
 * the camera reads and writes these fields.
 */
using UnityEngine;

namespace Dortario.Game
{
    public class CameraArgs
    {
        public bool CanOperate = true;
        public float Size;
        public Vector3 Pos;

        #region one finger touch move
        public float SpeedMoving = 0.013f;
        public float SpeedStopping = 0.15f;
        public bool IsTouchUI;
        /// <summary>
        /// Null means no drag is in progress; IsOneFingerDataEmpty tests exactly this, and
        /// ClearOneFingerData resets it along with IsTouchUI.
        /// </summary>
        public Vector2? LastOneTouchPos;

        #endregion
        #region two finger touch zoom
        public bool IsTwoFinger;
        public Vector2 TwoTouchPos0;
        public Vector2 TwoTouchPos1;

        #endregion

        #region follow
        public float MoveLimitDis = 0.1f;
        public Transform FollowTrans;
        public float FollowSeconds;
        public Vector3 FollowOffset;
        #endregion

        #region limit
        public float MinSize;
        public float MaxSize;
        public float DefaultSize;
        public Vector3 DefaultPos;
        public Vector2 ClampX;
        public Vector2 ClampY;
        #endregion

        #region function
        /// <summary>
        /// Following needs both a positive duration and a target; a positive duration with a null
        /// target makes neither this check nor IsNeedStopFollow true.
        /// </summary>
        public bool IsNeedFollow() { return FollowSeconds > 0 && FollowTrans != null; }
        public bool IsNeedStopFollow() { return FollowSeconds <= 0; }
        public void SetFollowData(Transform followTrans, float followSeconds, Vector3 followOffset)
        {
            this.FollowTrans = followTrans;
            this.FollowSeconds = followSeconds;
            this.FollowOffset = followOffset;
        }
        /// <summary>
        /// Dereferences FollowTrans, so it is only valid while a target is set, for example after
        /// IsNeedFollow returns true.
        /// </summary>
        public Vector3 GetFollowPos()
        {
            return FollowTrans.position + FollowOffset;
        }
        public void ClearFollowData()
        {
            this.FollowTrans = null;
            this.FollowSeconds = 0;
            this.FollowOffset = Vector3.zero;
        }

        public void ClearOneFingerData()
        {
            this.IsTouchUI = false;
            this.LastOneTouchPos = null;
        }

        public bool IsOneFingerDataEmpty()
        {
            return !this.LastOneTouchPos.HasValue;
        }

        /// <summary>
        /// Takes Vector3 but stores Vector2, so the z component of each touch position is dropped.
        /// </summary>
        public void SetTwoTouchPos(Vector3 touchPos0, Vector3 touchPos1)
        {
            this.TwoTouchPos0 = touchPos0;
            this.TwoTouchPos1 = touchPos1;
        }

        public void ResetPosAndSize()
        {
            this.Pos = this.DefaultPos;
            this.Size = this.DefaultSize;
        }
        #endregion
    }
}
