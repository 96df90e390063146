/*
 * Samples a single pointer roughly every 0.05 s. In the editor the pointer is the held left mouse
 * button; on a device it is exactly one touch. Each sampled position goes to every registered
 * GestureChecker in turn. When a checker stops accepting input, reports finished and has all
 * segments matched, its event name is triggered through BaseEntity.EventCtrl and that checker is
 * reset. Samples without a single touch drive a separate counter that resets all checkers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Framework{
    public class GestureCtrl : BaseCtrl
    {
        // 滑动检测频率刷新时间
        private const float MIN_TICK = 0.05f;
        /// <summary>
        /// A sample happens only once the accumulator exceeds MIN_TICK. The accumulator is then
        /// zeroed and the excess dropped, so the real interval is a little over 0.05 s.
        /// </summary>
        private float _timeTick;

        // 重置频率
        private float _resetTimeTick;

        List<GestureChecker> _checkerList = new List<GestureChecker>();

        void Update()
        {
            _timeTick = _timeTick + Time.deltaTime;
            if (_timeTick <= MIN_TICK)
            {
                return;
            }
            _timeTick = 0;

            if (!IsSingleTouch())
            {
                // This counter grows by MIN_TICK per non-touch sample rather than by real time, so
                // resets come after about ten such samples (10 × 0.05 = 0.5). It is not cleared
                // while a touch is present, so non-touch samples from separate gaps add up.
                _resetTimeTick = _resetTimeTick + MIN_TICK;
                // 单点不符合条件，重置当前手势
                if(_resetTimeTick >= 0.5f)
                {
                    _resetTimeTick = 0;
                    ResetAllGestures();
                }
                return;
            }

            // 获取单点位置
            Vector2 pos = GetGesturePos();

            for (int i = 0; i < _checkerList.Count; ++i)
            {
                // A checker that finished without a full match is not reset here. It ignores input
                // until ResetAllGestures clears it.
                if (!_checkerList[i].ContinueCheck(pos))
                {
                    // 手势完成且全部匹配时触发事件
                    if (_checkerList[i].IsFinish() && _checkerList[i].IsGestureMatch())
                    {
                        BaseEntity.EventCtrl.TriggerEvent(_checkerList[i].GetstureEventName);
                        _checkerList[i].Reset();
                    }
                }
            }
        }

        public void AddChecker(GestureChecker checker)
        {
            _checkerList.Add(checker);
        }

        /// <summary>
        /// Removes only the first checker with that name; nothing happens if none matches.
        /// </summary>
        public void RemoveChecker(string checkerName)
        {
            for (int i = 0; i < _checkerList.Count; ++i)
            {
                if (_checkerList[i].GetstureName == checkerName)
                {
                    _checkerList.RemoveAt(i);
                    return;
                }
            }
        }

        private void ResetAllGestures()
        {
            for (int i = 0; i < _checkerList.Count; ++i)
            {
                _checkerList[i].Reset();
            }
        }

        // 单点检测
        private bool IsSingleTouch()
        {
            if (Application.isEditor)
            {
                return Input.GetMouseButton(0);
            }
            else
            {
                return Input.touchCount == 1;
            }
        }

        // 单点位置
        private Vector2 GetGesturePos()
        {
            if (Application.isEditor)
            {
                return Input.mousePosition;
            }
            else
            {
                // Reached only when IsSingleTouch saw exactly one touch, so index 0 exists.
                return Input.touches[0].position;
            }
        }
    }
}
