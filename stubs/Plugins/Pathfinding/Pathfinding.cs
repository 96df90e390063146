// Stand-in for the A* Pathfinding Project (Pathfinding, AstarPath): graphs, seekers and the AIPath mover.
// The scanned graphs are missing, so the world is open: a path is the straight line between its ends.
using System;
using Pathfinding;
using UnityEngine;

public class AstarPath : MonoBehaviour
{
    static AstarPath _active;

    /// <summary>The scene's AstarPath; one is made when the scene has none.</summary>
    public static AstarPath active
    {
        get => _active != null ? _active : (_active = new GameObject("AstarPath").AddComponent<AstarPath>());
        private set => _active = value;
    }

    /// <summary>The graphs (the code uses graph 0 for people and 1 for monsters).</summary>
    public NavGraph[] graphs = { new NavGraph(), new NavGraph() };

    void Awake() { if (_active == null) active = this; }
    public void Scan() { foreach (var g in graphs) g.Scan(); }
}

namespace Pathfinding
{
    public struct NNInfo
    {
        public Vector3 position;
        public NNInfo(Vector3 position) { this.position = position; }
    }

    public struct GraphMask
    {
        public uint value;
        public static GraphMask FromGraphIndex(uint graphIndex) => new GraphMask { value = 1u << (int)graphIndex };
    }

    public class NNConstraint
    {
        public GraphMask graphMask = new GraphMask { value = uint.MaxValue };
        public bool constrainWalkability = true;
        public static NNConstraint Walkable => new NNConstraint();
    }

    public class NavGraph
    {
        /// <summary>The nearest point on the graph: the graph is open, so the point itself.</summary>
        public NNInfo GetNearest(Vector3 position, NNConstraint constraint = null) => new NNInfo(position);
        public void Scan() { }
    }

    public class Path
    {
        public Vector3 startPoint, endPoint;
    }

    public class Seeker : MonoBehaviour
    {
        public GraphMask graphMask = new GraphMask { value = uint.MaxValue };
    }

    /// <summary>Moves its transform in a straight line to <see cref="destination"/> at <see cref="maxSpeed"/>, in the XY plane.</summary>
    public class AIPath : MonoBehaviour
    {
        public bool canMove = true;
        public float maxSpeed = 1;
        public float endReachedDistance = 0.2f;
        Vector3 _destination = Vector3.positiveInfinity;
        bool _hasPath;

        public Vector3 destination { get => _destination; set { _destination = value; _hasPath = !float.IsInfinity(value.x); } }
        public Vector3 velocity { get; private set; }
        public bool hasPath => _hasPath;
        public bool reachedDestination => _hasPath && Distance2D(transform.position, _destination) <= endReachedDistance;

        public void SearchPath() { _hasPath = !float.IsInfinity(_destination.x); }
        public void SetPath(Path path)
        {
            _hasPath = path != null;
            if (path != null) _destination = path.endPoint;
        }

        static float Distance2D(Vector3 a, Vector3 b) => new Vector2(a.x - b.x, a.y - b.y).magnitude;

        void Update()
        {
            velocity = Vector3.zero;
            if (!canMove || !_hasPath) return;
            var pos = transform.position;
            var to = new Vector3(_destination.x - pos.x, _destination.y - pos.y, 0);
            float dist = to.magnitude, step = maxSpeed * Time.deltaTime;
            if (dist <= 1e-5f || Time.deltaTime <= 0) return;
            velocity = to / dist * maxSpeed;
            transform.position = dist <= step ? new Vector3(_destination.x, _destination.y, pos.z) : pos + to / dist * step;
        }
    }
}
