/*
 * Multimap from each key to a List of values, with each list created on the first Add or
 * GetOrAutoAdd for its key. Remove(key) only clears the list and keeps the key, so ContainsKey
 * stays true and Count() still counts it. Get and GetOrAutoAdd return the stored list itself, so
 * changes made through it alter the map.
 */
using System;
using System.Collections.Generic;

namespace Dortario.Framework
{
    public class MyDictionaryList<T1, T2>
    {
        private Dictionary<T1, List<T2>> _dic = new Dictionary<T1, List<T2>>();

        public void Add(T1 key, T2 value)
        {
            List<T2> list;
            if (!_dic.TryGetValue (key, out list))
            {
                list = new List<T2>();
                _dic.Add(key, list);
            }
            list.Add(value);
        }

        public bool Remove(T1 key, T2 val)
        {
            // Removes only the first matching value under the key.
            return _dic.TryGetValue(key, out var list) && list.Remove (val);
        }
        public T2 RemoveByIndex(T1 key, int index)
        {
            if (_dic.TryGetValue(key, out var list) && 0 <= index && index < list.Count)
            {
                var val = list[index];
                list.RemoveAt (index);

                return val;
            }
            // A missing key or an out-of-range index returns default, which cannot be told apart
            // from a stored default value.
            return default;
        }

        public bool Remove(T1 key)
        {
            if (!_dic.TryGetValue(key, out var list)) return false;
            list.Clear();
            return true;
        }

        public List<T2> Get(T1 key)
        {
            return !_dic.ContainsKey(key) ? null : _dic[key];
        }

        public List<T2> GetOrAutoAdd(T1 key)
        {
            if (!_dic.ContainsKey(key))
            {
                _dic.Add(key, new List<T2>());
            }
            return _dic[key];
        }

        /// <summary>
        /// Takes from the front, so values come out in the order Add appended them; adding 3 and
        /// then 5 dequeues 3 first.
        /// </summary>
        public bool TryDequeue(T1 key, out T2 val)
        {
            if (_dic.TryGetValue(key, out var list) && list.Count > 0)
            {
                val = list[0];
                list.RemoveAt(0);
                return true;
            }
            val = default;
            return false;
        }

        public int GetIndexInList(T1 key, T2 value)
        {
            return _dic.TryGetValue(key, out var list) ? list.FindIndex (e => e.Equals(value)) : -1;
        }

        /// <summary>
        /// Counts keys, including keys emptied by Remove(key); Count(key) counts the values under
        /// one key.
        /// </summary>
        public int Count()
        {
            return _dic.Count;
        }

        public int Count(T1 key)
        {
            return !_dic.ContainsKey(key) ? 0 : _dic[key].Count;
        }

        public bool ContainsKey(T1 key)
        {
            return _dic.ContainsKey(key);
        }

        public bool Contains(T1 key, T2 val)
        {
            return _dic.ContainsKey(key) && _dic[key].Contains(val);
        }
        public Dictionary<T1, List<T2>>.Enumerator GetEnumerator()
        {
            return _dic.GetEnumerator();
        }
    }
}
