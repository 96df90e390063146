// Stand-in for Unity (UnityEngine): 2D colliders, Rigidbody2D and Physics2D queries (rays and points tested against collider boxes; nothing is simulated), and the one 3D raycast.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public bool usedByEffector { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal virtual Vector2 LocalSize => Vector2.zero;
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                // The box is axis-aligned and built from lossyScale alone, so the transform's
                // rotation is ignored; in Unity, bounds encloses the rotated shape.
                return new Bounds(transform.TransformPoint(offset), new Vector3(Math.Abs(LocalSize.x * s.x), Math.Abs(LocalSize.y * s.y), 0));
            }
        }
        /// <summary>
        /// This tests the bounding box, so for circles and polygons the corners count as inside;
        /// Unity tests the real shape.
        /// </summary>
        public bool OverlapPoint(Vector2 point) { var b = bounds; return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y; }
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        /// <summary>
        /// Stored but never used: the box size alone sets the bounds.
        /// </summary>
        public float edgeRadius { get; set; }
        internal override Vector2 LocalSize => size;
    }
    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override Vector2 LocalSize => new Vector2(radius * 2, radius * 2);
    }
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = new Vector2[0];
        internal override Vector2 LocalSize { get { var b = new Bounds(); foreach (var p in points) b.Encapsulate(p); return b.size; } }
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool simulated { get; set; } = true;
        public bool freezeRotation { get; set; }
        public RigidbodyType2D bodyType { get; set; }
        public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        public float rotation { get => transform.eulerAngles.z; set => transform.eulerAngles = new Vector3(0, 0, value); }
        public void MovePosition(Vector2 p) => position = p;
        public void MoveRotation(float angle) => rotation = angle;
        /// <summary>
        /// Only the stored velocity changes: nothing in this stub moves bodies by velocity or
        /// applies gravity, so the body stays where it is.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
        /// <summary>
        /// Sleep and WakeUp do nothing in this stub.
        /// </summary>
        public void Sleep() { }
        public void WakeUp() { }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public float distance { get; internal set; }
        public float fraction { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = -5, AllLayers = -1, IgnoreRaycastLayer = 4;
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);
        public static bool queriesHitTriggers { get; set; } = true;

        static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            foreach (var go in GameObject.s_All.ToArray())
                if (go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                    foreach (var c in go.GetComponents<Collider2D>())
                        if (c.enabled && (queriesHitTriggers || !c.isTrigger)) yield return c;
        }
        // slab test of the ray against each collider's box
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit2D>();
            direction = direction.normalized;
            foreach (var c in Colliders(layerMask))
            {
                // Every collider is hit as its axis-aligned box, so circles and polygons are hit
                // at the box's edges, unlike Unity.
                var b = c.bounds;
                float tmin = 0, tmax = distance; Vector2 n = Vector2.zero; bool miss = false;
                for (int i = 0; i < 2 && !miss; i++)
                {
                    float o = origin[i], d = direction[i], lo = b.min[i], hi = b.max[i];
                    if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) miss = true; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    var nn = Vector2.zero; nn[i] = -Math.Sign(d);
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > tmin) { tmin = t1; n = nn; }
                    tmax = Math.Min(tmax, t2);
                    if (tmin > tmax) miss = true;
                }
                if (!miss) hits.Add(new RaycastHit2D { collider = c, distance = tmin, point = origin + direction * tmin, normal = n, fraction = float.IsInfinity(distance) ? 0 : tmin / distance });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var all = RaycastAll(origin, direction, distance, layerMask);
            return all.Length > 0 ? all[0] : default;
        }
        public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var all = RaycastAll(origin, direction, distance, layerMask);
            int n = Math.Min(all.Length, results.Length);
            Array.Copy(all, results, n);
            return n;
        }
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
        {
            foreach (var c in Colliders(layerMask)) if (c.OverlapPoint(point)) return c;
            return null;
        }
        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = DefaultRaycastLayers) => new List<Collider2D>(Colliders(layerMask)).FindAll(c => c.OverlapPoint(point)).ToArray();
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            // The distance is measured to the collider's box, not to its real shape as in Unity.
            foreach (var c in Colliders(layerMask)) if (Vector2.Distance(c.bounds.ClosestPoint(point), point) <= radius) return c;
            return null;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }
    public class Collider : Component { public bool enabled { get; set; } = true; public bool isTrigger { get; set; } }
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        // there are no 3D colliders in this stand-in: rays hit nothing
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { hitInfo = default; return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => false;
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => new RaycastHit[0];
    }
}
