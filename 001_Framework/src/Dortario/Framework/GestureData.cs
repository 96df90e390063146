/*
 * One straight segment of a gesture. The first sampled position becomes its start. Each later
 * sample is accepted only while the step from the last accepted position points within the
 * tolerance angle of the segment's direction. IsMatch compares the straight-line distance from
 * start to last accepted position against the required length.
 */
using UnityEngine;

namespace Dortario.Framework{
    public class GestureData
    {
        // 方向
        private Vector2 _dir;
        // 距离
        private float _length;
        // 允许偏差角度的余弦值
        private float _tolerantVal;

        private int _index;

        private Vector2 _startPos = Vector2.zero;

        // 上一帧触摸的位置
        private Vector2 _lastPos = Vector2.zero;
        
        public GestureData(Vector2 dir,float length,float tolerantAngle,int index)
        {
            _dir = dir.normalized;
            _length = length;
            // Stored as a cosine so each check is a dot product of unit vectors. For example, 30°
            // gives about 0.866, and a wider angle lowers the threshold.
            _tolerantVal = Mathf.Cos(tolerantAngle * Mathf.Deg2Rad);
            _index = index;
        }

        public bool Check(Vector2 curPos)
        {
            // Vector2.zero also marks "not started". A first sample exactly at the origin
            // therefore leaves the start at zero, and the next sample is taken as the start again.
            if (_startPos == Vector2.zero)
            {
                _startPos = curPos;
                _lastPos = curPos;
                return true;
            }

            Vector2 dir = curPos - _lastPos;
            // A zero step normalizes to a zero vector and gives a dot product of 0, which passes
            // only when the tolerance is about 90° or more.
            Vector2 normalizedDir = dir.normalized;
            float dotValue = Vector2.Dot(_dir, normalizedDir);
            if (dotValue >= _tolerantVal)
            {
                _lastPos = curPos;
                return true;
            }
            return false;
        }

        public bool IsMatch()
        {
            if ((_lastPos - _startPos).magnitude >= _length)
            {
                return true;
            }
            return false;
        }

        public void Reset()
        {
            _startPos = Vector2.zero;
            _lastPos = Vector2.zero;
        }
    }
}
