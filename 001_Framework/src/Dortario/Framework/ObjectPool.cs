/*
 * Three pools for reusing class instances. BaseObjectPool keeps idle objects on a capped stack,
 * builds new ones through a creation delegate, and runs optional callbacks on every Get and
 * Release. MiniObjectPool is an uncapped stack filled with new T(). MarkedObjectPool keeps every
 * object it has created in a list and asks a caller-supplied check which one is free.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 泛型对象池
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class BaseObjectPool<T> where T : class
    {
        /// <summary>
        /// 预生成数量
        /// </summary>
        private const int RESERVED_SIZE = 4;

        /// <summary>
        /// 池容量
        /// </summary>
        private const int CAPCITY_SIZE = 16;

        private readonly Stack<T> stack;

        /// <summary>
        /// 创建委托
        /// </summary>
        private Func<T> createAction;

        /// <summary>
        /// 获取委托
        /// </summary>
        private Action<T> getAction;

        /// <summary>
        /// 回收委托
        /// </summary>
        private Action<T> releaseAction;

        /// <summary>
        /// 池最大容量
        /// </summary>
        private readonly int capcity;

        public BaseObjectPool(Func<T> createAction, Action<T> getAction, Action<T> relaseAction, int reservedSize = RESERVED_SIZE, int capcity = CAPCITY_SIZE)
        {
            stack = new Stack<T>();

            this.createAction = createAction;
            this.getAction = getAction;
            this.releaseAction = relaseAction;

            this.capcity = capcity;

            if (createAction != null)
            {
                // Pre-creates min(reservedSize, capcity) objects and stores them through Release,
                // so releaseAction also runs on each one. With the defaults 4 and 16 that is 4
                // objects; with reservedSize 20 and capcity 16 it is 16.
                for (int i = 0; i < reservedSize && i < capcity; i++)
                {
                    var item = createAction.Invoke();

                    Release(item);
                }
            }
        }

        /// <summary>
        /// 取出一个对象
        /// </summary>
        /// <returns></returns>
        public T Get()
        {
            T t = default;

            // An empty stack falls back to createAction. Without one, t stays null and getAction
            // is still invoked with that null, so a get callback must accept null.
            if (stack.Count == 0)
            {
                if (createAction != null)
                {
                    t = createAction.Invoke();
                }
                else
                {
                    Debug.LogWarning($"类型:{typeof(T)}的创建方法不能为空！");
                }
            }
            else
            {
                t = stack.Pop();
            }

            if (t == null)
                Debug.LogWarning($"获取类型:{typeof(T)}的物体失败！请检查!");

            getAction?.Invoke(t);

            return t;
        }

        /// <summary>
        /// 回收一个对象
        /// </summary>
        /// <param name="obj"></param>
        public void Release(T obj)
        {
            if (obj == null)
            {
                Debug.LogWarning($"回收的{typeof(T)}类型的物件为空！");
                return;
            }

            // releaseAction runs even when the stack is full. With 16 idle objects and capcity 16,
            // the released object is prepared by the callback but not kept.
            releaseAction?.Invoke(obj);

            if (stack.Count < capcity)
            {
                stack.Push(obj);
            }
        }

        /// <summary>
        /// 清理池
        /// </summary>
        public void Clear()
        {
            // Discards idle objects without calling releaseAction on them.
            stack.Clear();
        }
    }



    /// <summary>
    /// 简易泛型对象池
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MiniObjectPool<T> where T : class, new()
    {
        private readonly Stack<T> _pool = new Stack<T>();

        public MiniObjectPool(int initCount)
        {
            for (int i = 0; i < initCount; i++)
            {
                _pool.Push(new T());
            }
        }
        public T Get()
        {
            if (_pool.Count == 0)
            {
                return new T();
            }
            return _pool.Pop();
        }

        /// <summary>
        /// Each object must be released only once: every call pushes, so a reference released twice
        /// is later returned by two Get calls.
        /// </summary>
        public void Release(T obj)
        {
            _pool.Push(obj);
        }

        public void Clear()
        {
            _pool.Clear();
        }
    }

    public class MarkedObjectPool<T> where T : class, new()
    {
        private List<T> _pool;
        private Func<T, bool> _checkIsUsingFunc;

        /// <summary>
        /// defaultCapacity only sizes the list up front; the list grows past it without limit.
        /// </summary>
        public MarkedObjectPool(Func<T, bool> checkIsUsingFunc, int defaultCapacity = 4)
        {
            this._pool = new List<T>(defaultCapacity);
            this._checkIsUsingFunc = checkIsUsingFunc;
        }

        /// <summary>
        /// Returns the first listed object the check reports as not in use. The pool does not mark
        /// it, so the caller must make the check report it as in use before the next Get, or the
        /// same object comes back. When all are busy, a new T() is appended and kept for good.
        /// </summary>
        public T Get()
        {
            foreach (var item in _pool)
            {
                if (!_checkIsUsingFunc(item))
                {
                    return item;
                }
            }

            T t = new T();
            _pool.Add(t);
            return t;
        }
    }
}
