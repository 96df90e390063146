// Stand-in for SensorToolkit 2 (Micosmo.SensorToolkit): RangeSensor2D finds the objects within its radius on Pulse.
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

        /// <summary>Detects the active objects (other than this one's own) whose position is within the radius, nearest first.</summary>
        public void Pulse()
        {
            _detections.Clear();
            var here = (Vector2)transform.position;
            var root = transform.root;
            var found = new List<(float, GameObject)>();
            foreach (var t in FindObjectsOfType<Transform>())
            {
                if (t.root == root) continue;
                float d = Vector2.Distance(here, t.position);
                if (d <= Capsule.Radius) found.Add((d, t.gameObject));
            }
            found.Sort((a, b) => a.Item1.CompareTo(b.Item1));
            foreach (var f in found) _detections.Add(f.Item2);
        }

        /// <summary>The nearest detected object's component of this type, or null.</summary>
        public Component GetNearestComponent(Type type)
        {
            if (type == null) return null;
            foreach (var go in _detections)
                if (go != null && go.GetComponent(type) is Component c && c != null) return c;
            return null;
        }
    }
}
