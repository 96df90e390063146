using System;
using System.Collections.Generic;

namespace Dortario.Framework
{
    /// <summary>
    /// A plain stack of reusable objects: Get takes one (or makes one) and runs onGet on it;
    /// Release runs onRelease and keeps it for the next Get.
    /// </summary>
    public class QuickObjectPool<T> where T : class, new()
    {
        private readonly Stack<T> m_Stack = new Stack<T>();
        private readonly Action<T> m_OnGet;
        private readonly Action<T> m_OnRelease;

        public QuickObjectPool(Action<T> onGet, Action<T> onRelease)
        {
            m_OnGet = onGet;
            m_OnRelease = onRelease;
        }

        public T Get()
        {
            var obj = m_Stack.Count > 0 ? m_Stack.Pop() : new T();
            m_OnGet?.Invoke(obj);
            return obj;
        }

        public void Release(T obj)
        {
            if (obj == null) return;
            m_OnRelease?.Invoke(obj);
            m_Stack.Push(obj);
        }
    }
}
