/*
 * Keeps a separate first-in, first-out queue of values for each key, and creates a key's queue on
 * the first Enqueue for that key. Queues are removed only by Clear, so a key stays present after
 * its queue has been drained.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dortario.Framework
{
    public class MyDictionaryQueue<T1, T2>
    {
        Dictionary<T1, Queue<T2>> _dic = new Dictionary<T1, Queue<T2>>();
        public void Enqueue(T1 key, T2 value)
        {
            Queue<T2> q;
            if (!this._dic.TryGetValue(key, out q))
            {
                q = new Queue<T2>();
                this._dic.Add(key, q);
            }
            // A duplicate within one key is skipped by a linear Contains check; the same value can
            // still sit under different keys.
            if (!q.Contains(value))
                q.Enqueue(value);
        }
        public T2 Dequeue(T1 key)
        {
            Queue<T2> q;
            if (this._dic.TryGetValue(key, out q) && q.Count > 0)
                return q.Dequeue();
            // A missing key and an empty queue both return default(T2), which can't be told apart
            // from a stored default value.
            return default(T2);
        }
        public int Count(T1 key)
        {
            Queue<T2> q;
            if (this._dic.TryGetValue(key, out q) && q.Count > 0)
                return q.Count;
            return 0;
        }
        public List<T2> GetList(T1 key)
        {
            Queue<T2> q;
            if (this._dic.TryGetValue(key, out q) && q.Count > 0)
                return new List<T2>(q);
            // Returns null rather than an empty list when nothing is stored under the key;
            // otherwise it returns a new list.
            return null;
        }
        public List<T2> GetAll()
        {
            // Values come key by key in the dictionary's enumeration order, and in queue order
            // within each key.
            Dictionary<T1, Queue<T2>>.ValueCollection.Enumerator e1 = this._dic.Values.GetEnumerator();
            List<T2> list = new List<T2>();
            while (e1.MoveNext())
            {
                T2[] q1 = e1.Current.ToArray();
                foreach (var item in q1)
                {
                    list.Add(item);
                }
            }
            return list;
        }
        public bool ContainsKey(T1 key)
        {
            return _dic.ContainsKey(key);
        }
        public bool Contains(T1 key, T2 val)
        {
            if (!this._dic.ContainsKey(key))
                return false;
            else
                return this._dic[key].Contains(val);
        }
        public void Clear()
        {
            this._dic.Clear();
        }
    }

}
