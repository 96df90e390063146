// Stand-in for Behavior Designer (BehaviorDesigner.Runtime): behaviour trees, tasks and shared variables.
// The tree assets are missing. A prefab's tree ships as its BehaviorTree's "tree" text of task class names,
// "A,B;C,D|E": the sequence before ";" runs once when the tree starts (again while it fails), then a selector over
// sequences repeats (run C then D; when one fails, run E). Without it a tree is the list of tasks it is given, one
// sequence. A tick runs tasks until one is running or the pass has ended; the next tick starts the next pass.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    public abstract class Task
    {
        protected GameObject gameObject;
        protected Transform transform;
        public Behavior Owner { get; internal set; }
        internal bool awake, running;

        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() => TaskStatus.Success;
        public virtual void OnEnd() { }

        protected T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        protected Coroutine StartCoroutine(System.Collections.IEnumerator routine) => Owner.StartCoroutine(routine);

        internal void Bind(Behavior owner)
        {
            Owner = owner;
            gameObject = owner.gameObject;
            transform = owner.transform;
            for (var t = GetType(); t != null && t != typeof(Task); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(SharedVariable).IsAssignableFrom(f.FieldType) && f.GetValue(this) == null)
                        f.SetValue(this, owner.Variable(f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name, f.FieldType));
        }
    }

    public abstract class Action : Task { }
    public abstract class Conditional : Task { }
}

namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable
    {
        public string Name { get; set; }
        public abstract object GetValue();
        public abstract void SetValue(object value);
    }

    public class SharedVariable<T> : SharedVariable
    {
        public T Value { get; set; }
        public override object GetValue() => Value;
        public override void SetValue(object value) => Value = value == null ? default : (T)value;
    }

    [Serializable]
    public class SharedBool : SharedVariable<bool>
    {
        public static implicit operator SharedBool(bool value) => new SharedBool { Value = value };
    }

    /// <summary>A tree kept as an asset, for several behaviours: its list of tasks.</summary>
    public class ExternalBehavior : ScriptableObject
    {
        public readonly List<Task> Tasks = new List<Task>();
        public void Init() { }
    }

    public abstract class Behavior : MonoBehaviour
    {
        /// <summary>The tasks of the tree, run in order (the tree's own, until an external tree is set).</summary>
        public readonly List<Task> Tasks = new List<Task>();
        /// <summary>The tree the prefab held: a sequence run once, then sequences tried in turn ("A;B,C|D").</summary>
        [SerializeField] string tree;
        readonly List<List<Task>> _branches = new List<List<Task>>();
        readonly List<Task> _first = new List<Task>();
        readonly Dictionary<string, SharedVariable> _variables = new Dictionary<string, SharedVariable>();
        ExternalBehavior _external;
        [NonSerialized] int _branch, _index;
        [NonSerialized] bool _started;
        [NonSerialized] internal bool enabledTree;

        public ExternalBehavior ExternalBehavior
        {
            get => _external;
            set { bool on = enabledTree; DisableBehavior(); _external = value; if (on) EnableBehavior(); }
        }

        List<List<Task>> Current
        {
            get
            {
                if (_external != null) return new List<List<Task>> { _external.Tasks };
                if (_branches.Count == 0)
                {
                    var loop = tree?.Substring(tree.IndexOf(';') + 1);
                    if (string.IsNullOrEmpty(tree)) _branches.Add(Tasks);
                    else foreach (var seq in loop.Split('|')) _branches.Add(new List<Task>(Array.ConvertAll(seq.Split(','), MakeTask)));
                    if (loop != tree) _first.AddRange(Array.ConvertAll(tree.Substring(0, tree.IndexOf(';')).Split(','), MakeTask));
                }
                return _branches;
            }
        }

        static Task MakeTask(string name)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var t in a.GetTypes())
                    if (t.Name == name && typeof(Task).IsAssignableFrom(t) && !t.IsAbstract) return (Task)Activator.CreateInstance(t);
            throw new ArgumentException("no task class " + name);
        }

        public void EnableBehavior()
        {
            if (enabledTree) return;
            enabledTree = true;
            foreach (var seq in Current)
                foreach (var t in seq.Concat(_first))
                    if (!t.awake) { t.awake = true; t.Bind(this); t.OnAwake(); }
            BehaviorManager.instance.Add(this);
        }

        public void DisableBehavior(bool pause = false)
        {
            if (!enabledTree) return;
            enabledTree = false;
            EndRunning();
            if (!pause) { _branch = _index = 0; _started = false; }
        }

        public void SetVariableValue(string name, object value) => Variable(name, value is bool ? typeof(SharedBool) : null).SetValue(value);
        public SharedVariable GetVariable(string name) => _variables.TryGetValue(name, out var v) ? v : null;

        internal SharedVariable Variable(string name, Type type)
        {
            if (_variables.TryGetValue(name, out var v) && (type == null || type.IsInstanceOfType(v))) return v;
            var made = (SharedVariable)Activator.CreateInstance(type ?? typeof(SharedVariable<object>));
            made.Name = name;
            if (v != null) made.SetValue(v.GetValue());
            return _variables[name] = made;
        }

        internal void Restart() { EndRunning(); _branch = _index = 0; _started = false; }

        List<Task> Sequence
        {
            get { var list = Current; return !_started && _first.Count > 0 ? _first : _branch < list.Count ? list[_branch] : null; }
        }

        void EndRunning()
        {
            if (Sequence is { } seq && _index < seq.Count && seq[_index].running)
            {
                seq[_index].running = false;
                seq[_index].OnEnd();
            }
        }

        /// <summary>One pass: runs tasks from the current one until one is running or the pass has ended (a sequence
        /// went through, or every sequence failed).</summary>
        internal void Tick()
        {
            for (int n = 0; enabledTree && n < 1000; n++)
            {
                var seq = Sequence;
                if (seq == _first && _index >= seq.Count) { _started = true; _index = 0; continue; }
                if (seq == null || _index >= seq.Count) { _branch = _index = 0; _started = true; return; }
                var task = seq[_index];
                if (!task.awake) { task.awake = true; task.Bind(this); task.OnAwake(); }
                if (!task.running) { task.running = true; task.OnStart(); }
                var status = task.OnUpdate();
                if (status == TaskStatus.Running || !enabledTree) return;
                task.running = false;
                task.OnEnd();
                if (status == TaskStatus.Failure && seq == _first) { _index = 0; return; }
                if (status == TaskStatus.Failure) { _branch++; _index = 0; }
                else _index++;
            }
        }

        protected virtual void OnDestroy() { DisableBehavior(); }
    }

    public class BehaviorTree : Behavior { }

    public enum UpdateIntervalType { EveryFrame, SpecifySeconds, Manual }

    /// <summary>Ticks the enabled trees, each frame unless the update interval is Manual.</summary>
    public class BehaviorManager
    {
        static BehaviorManager _instance;
        public static BehaviorManager instance => _instance ??= new BehaviorManager();

        readonly List<Behavior> _trees = new List<Behavior>();
        public UpdateIntervalType UpdateInterval { get; set; }

        internal void Add(Behavior b)
        {
            EngineLoop.PreUpdate -= FrameTick;
            EngineLoop.PreUpdate += FrameTick;
            if (!_trees.Contains(b)) _trees.Add(b);
        }

        void FrameTick() { if (UpdateInterval == UpdateIntervalType.EveryFrame) Tick(); }

        public void Tick()
        {
            _trees.RemoveAll(b => b == null || !b.enabledTree);
            foreach (var b in _trees.ToArray())
            {
                if (b == null || !b.enabledTree || !b.isActiveAndEnabled) continue;
                try { b.Tick(); } catch (Exception e) { Debug.LogException(e, b); }
            }
        }

        public void RestartBehavior(Behavior behavior) => behavior?.Restart();
    }
}
