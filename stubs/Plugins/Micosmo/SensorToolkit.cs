// Stand-in for SensorToolkit 2 (Micosmo.SensorToolkit): RangeSensor2D finds the objects whose 2D collider is within its radius on Pulse.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Micosmo.SensorToolkit
{
    public class RangeSensor2D : MonoBehaviour
    {
        public class CapsuleShape { public float Radius = 1; }

        public readonly CapsuleShape Capsule = new CapsuleShape();
        readonly List<GameObject> _detections = new List<GameObject>();

        /// <summary>Detects the objects (outside this one) whose enabled 2D collider lies within the radius, nearest first.</summary>
        public void Pulse()
        {
            _detections.Clear();
            var here = (Vector2)transform.position;
            var found = new List<(float, GameObject)>();
            foreach (var c in FindObjectsOfType<Collider2D>())
            {
                if (c.transform.IsChildOf(transform)) continue;
                float d = Vector2.Distance(here, c.bounds.ClosestPoint(here));
                if (d <= Capsule.Radius) found.Add((d, c.gameObject));
            }
            found.Sort((a, b) => a.Item1.CompareTo(b.Item1));
            foreach (var f in found) _detections.Add(f.Item2);
        }

        /// <summary>The nearest detected object's component of this type, or null (looked up, never added).</summary>
        public Component GetNearestComponent(Type type)
        {
            if (type == null) return null;
            foreach (var go in _detections)
                if (go != null && go.TryGetComponent(type, out var c)) return c;
            return null;
        }
    }
}
