using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 事件中心：按事件名保存监听，TriggerEvent 按添加顺序逐个调用。
    /// Listeners are multicast delegates, so a listener added or removed while an event is being
    /// raised takes effect from the next raise; removing matches by target and method, so a method
    /// group passed again removes the same listener.
    /// </summary>
    public class EventCtrl : BaseCtrl
    {
        private readonly Dictionary<string, Action<BaseEventArgs>> m_Listeners = new Dictionary<string, Action<BaseEventArgs>>();

        public void AddListener(string eventName, Action<BaseEventArgs> listener)
        {
            m_Listeners.TryGetValue(eventName, out var listeners);
            m_Listeners[eventName] = listeners + listener;
        }

        public void RemoveListener(string eventName, Action<BaseEventArgs> listener)
        {
            if (m_Listeners.TryGetValue(eventName, out var listeners))
            {
                m_Listeners[eventName] = listeners - listener;
            }
        }

        /// <summary>
        /// Raises an event without payload, with a pooled BaseEventArgs.
        /// </summary>
        public void TriggerEvent(string eventName)
        {
            TriggerEvent(EventArgsPool.Args0(eventName));
        }

        /// <summary>
        /// Raises args.eventType. The args are marked in use while the listeners run, so a pooled
        /// instance is not handed out again by an event raised from inside a listener. A listener
        /// that throws is logged and the others still run.
        /// </summary>
        public void TriggerEvent(BaseEventArgs args)
        {
            if (!m_Listeners.TryGetValue(args.eventType, out var listeners) || listeners == null)
            {
                return;
            }
            bool wasUse = args.IsUse;
            args.IsUse = true;
            foreach (Action<BaseEventArgs> listener in listeners.GetInvocationList())
            {
                try
                {
                    listener(args);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            args.IsUse = wasUse;
        }
    }
}
