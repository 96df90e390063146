// Stand-in for EasyPoolKit: pools of plain objects, one pool per type.
using System;
using System.Collections.Generic;

namespace EasyPoolKit
{
    /// <summary>An object that lives in a pool; the hooks run when it leaves and re-enters the pool.</summary>
    public class RecyclableObject
    {
        public virtual void OnObjectSpawn() { }
        public virtual void OnObjectDespawn() { }
    }

    public static class ObjectPoolKit
    {
        static readonly Dictionary<Type, Stack<RecyclableObject>> s_Pools = new Dictionary<Type, Stack<RecyclableObject>>();
        static readonly HashSet<RecyclableObject> s_Spawned = new HashSet<RecyclableObject>();

        public static T Spawn<T>() where T : RecyclableObject, new()
        {
            T obj = s_Pools.TryGetValue(typeof(T), out var pool) && pool.Count > 0 ? (T)pool.Pop() : new T();
            s_Spawned.Add(obj);
            obj.OnObjectSpawn();
            return obj;
        }

        /// <summary>Returns a spawned object to its pool; an object that is not out of the pool is ignored.</summary>
        public static void Despawn(RecyclableObject obj)
        {
            if (obj == null || !s_Spawned.Remove(obj)) return;
            obj.OnObjectDespawn();
            if (!s_Pools.TryGetValue(obj.GetType(), out var pool)) s_Pools[obj.GetType()] = pool = new Stack<RecyclableObject>();
            pool.Push(obj);
        }
    }
}
