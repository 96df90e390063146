/*
 * Recognizes one multi-segment swipe. Directions added in order with AddGestureData become a list
 * of GestureData segments. ContinueCheck is fed one pointer position per sample and moves to the
 * next segment when the movement turns away from the current one. Once the last segment is passed
 * the checker is finished. IsGestureMatch then tells whether every segment covered its required
 * length, and Reset rewinds all of it for the next attempt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Framework{
    // 单个手势检测
    public class GestureChecker
    {
        // 当前方向索引
        private int _curIndex;

        // 手势是否完成
        private bool _isFinish;

        public string GetstureName { get; private set; }
        public string GetstureEventName { get; private set; }

        /// <summary>
        /// Segment order is the order of the AddGestureData calls, and each segment's index is its
        /// position in this list.
        /// </summary>
        List<GestureData> _gestureDirs = new List<GestureData>();

        public GestureChecker(string gestureName, string eventName)
        {
            GetstureName = gestureName;
            GetstureEventName = eventName;
        }

        /// <summary>
        /// 添加手势方向数据
        /// </summary>
        /// <param name="dir">方向向量（会自动标准化）</param>
        /// <param name="length">方向长度，滑动距离达到该值才算匹配</param>
        /// <param name="tolerantAngle">允许的方向偏差角度（度）</param>
        public void AddGestureData(Vector2 dir,float length,float tolerantAngle)
        {
            int index = _gestureDirs.Count;
            _gestureDirs.Add(new GestureData(dir,length,tolerantAngle,index));
        }

        /// <summary>
        /// 继续检测
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public bool ContinueCheck(Vector2 pos)
        {
            // A finished checker ignores input and returns false until Reset.
            if (_isFinish)
                return false;
            
            //  检测当前是否匹配当前方向
            if (_gestureDirs[_curIndex].Check(pos))
            {
                // On the last segment, reaching the required length while still on course finishes
                // the gesture at once, without waiting for the touch to turn.
                if(_curIndex == _gestureDirs.Count-1 && _gestureDirs[_curIndex].IsMatch())
                {
                    _isFinish = true;
                    return false;
                }
                return true;
            }    
            
            // 当前方向已偏离，判断当前方向是否已达到长度并切换到下一方向
            bool isMatch = _gestureDirs[_curIndex].IsMatch();
            // Leaving the direction ends the current segment whether or not it reached its length,
            // and its IsMatch becomes the return value. For example, with two segments, a stray
            // move early in segment 0 returns false and moves on to segment 1, and IsGestureMatch
            // will fail later.
            if (++_curIndex >= _gestureDirs.Count)
                _isFinish = true;
            
            return isMatch;
        }

        public bool IsFinish()
        {
            return _isFinish;
        }

        /// <summary>
        /// 手势是否匹配
        /// </summary>
        /// <returns></returns>
        public bool IsGestureMatch()
        {
            // A checker with no segments never matches.
            if (_gestureDirs.Count <= 0)
                return false;

            for (int i = 0; i < _gestureDirs.Count; ++i)
            {
                if (!_gestureDirs[i].IsMatch())
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 重置状态
        /// </summary>
        public void Reset()
        {
            _curIndex = 0;
            _isFinish = false;
            for (int i = 0; i < _gestureDirs.Count; ++i)
            {
                _gestureDirs[i].Reset();
            }
        }
    }
}
