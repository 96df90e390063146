/*
 * Event payload classes carrying an event name plus zero to three typed values, each with a static
 * Create factory that allocates a new instance. The subclasses hide the base Create with new, so
 * which factory runs depends on the type named at the call. IsUse is the flag EventArgsPool gives
 * its pools as the in-use check.
 */
using System;

namespace Dortario.Framework
{
    [Serializable]
    public class BaseEventArgs
    {
        public string      eventType;
        public bool IsUse { get; set; }
        
        /// <summary>
        /// Allocates a fresh object on every call, unlike EventArgsPool.Args0, which takes its
        /// object from a pool.
        /// </summary>
        public static BaseEventArgs Create(string type)
        {
            return new BaseEventArgs
            {
                eventType = type
            };
        }
    }

    [Serializable]
    public class EventArgsOne<T> : BaseEventArgs
    {
        public T param1;
        
        public new static EventArgsOne<T> Create(string type, T param1)
        {
            return new EventArgsOne<T>
            {
                eventType = type,
                param1    = param1
            };
        }
    }

    [Serializable]
    public class EventArgsTwo<T1, T2> : BaseEventArgs
    {
        public T1 param1;
        public T2 param2;

        public new static EventArgsTwo<T1, T2> Create(string type, T1 param1, T2 param2)
        {
            return new EventArgsTwo<T1, T2>
            {
                eventType = type,
                param1    = param1,
                param2    = param2
            };
        }
    }
    
    [Serializable]
    public class EventArgsThree<T1, T2,T3> : BaseEventArgs
    {
        public T1 param1;
        public T2 param2;
        public T3 param3;

        public new static EventArgsThree<T1, T2, T3> Create(string type, T1 param1, T2 param2 , T3 param3)
        {
            return new EventArgsThree<T1, T2, T3>
            {
                eventType = type,
                param1    = param1,
                param2    = param2,
                param3 = param3
            };
        }
    }
}
