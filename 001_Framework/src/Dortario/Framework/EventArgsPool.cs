/*
 * Hands out event argument objects from static pools instead of allocating them, with one
 * MarkedObjectPool per payload shape: no parameter, or a single int, long, float, double, bool,
 * string, Vector2 or Vector3. Each pool is built with OnCheckIsUsing, which reports an object's
 * IsUse flag, and the number 4. Each method takes an object from its pool with Get and overwrites
 * eventType and, where present, param1, so those fields never keep a value from an earlier use of
 * the object.
 */
using UnityEngine;

namespace Dortario.Framework
{
    public class EventArgsPool
    {
        private static MarkedObjectPool<BaseEventArgs> arg0 = new MarkedObjectPool<BaseEventArgs>(OnCheckIsUsing, 4);
        private static MarkedObjectPool<EventArgsOne<int>> arg1_Int = new MarkedObjectPool<EventArgsOne<int>>(OnCheckIsUsing, 4);
        private static MarkedObjectPool<EventArgsOne<float>> arg1_Float = new MarkedObjectPool<EventArgsOne<float>>(OnCheckIsUsing, 4);
        private static MarkedObjectPool<EventArgsOne<long>> arg1_Long = new MarkedObjectPool<EventArgsOne<long>>(OnCheckIsUsing, 4);
        private static MarkedObjectPool<EventArgsOne<double>> arg1_Double = new MarkedObjectPool<EventArgsOne<double>>(OnCheckIsUsing, 4);
        private static MarkedObjectPool<EventArgsOne<bool>> arg1_Bool = new MarkedObjectPool<EventArgsOne<bool>>(OnCheckIsUsing, 4);
        private static MarkedObjectPool<EventArgsOne<string>> arg1_String = new MarkedObjectPool<EventArgsOne<string>>(OnCheckIsUsing, 4);
        private static MarkedObjectPool<EventArgsOne<Vector2>> arg1_Vector2 = new MarkedObjectPool<EventArgsOne<Vector2>>(OnCheckIsUsing, 4);
        private static MarkedObjectPool<EventArgsOne<Vector3>> arg1_Vector3 = new MarkedObjectPool<EventArgsOne<Vector3>>(OnCheckIsUsing, 4);
        
        /// <summary>
        /// Given to every pool as its in-use check; because it accepts BaseEventArgs, the one
        /// method serves all nine pools.
        /// </summary>
        protected static bool OnCheckIsUsing(BaseEventArgs arg)
        {
            return arg.IsUse;
        }

        /// <summary>
        /// Only eventType is set, and the result carries no parameter.
        /// </summary>
        public static BaseEventArgs Args0(string eventName)
        {
            var e = arg0.Get();
            e.eventType = eventName;
            return e;
        }
      
        /// <summary>
        /// Overload resolution picks the pool from the argument's static type: Args1("e", 3) uses
        /// the int pool, 3L the long pool, 3f the float pool and 3.0 the double pool. Payload types
        /// outside these nine need EventArgsPool&lt;T&gt;.
        /// </summary>
        public static EventArgsOne<int> Args1(string eventName, int val)
        {
            var e = arg1_Int.Get();
            e.eventType = eventName;
            e.param1 = val;
            return e;
        }
        
        public static EventArgsOne<long> Args1(string eventName, long val)
        {
            var e = arg1_Long.Get();
            e.eventType = eventName;
            e.param1 = val;
            return e;
        }
        
        public static EventArgsOne<float> Args1(string eventName, float val)
        {
            var e = arg1_Float.Get();
            e.eventType = eventName;
            e.param1 = val;
            return e;
        }
        
        public static EventArgsOne<double> Args1(string eventName, double val)
        {
            var e = arg1_Double.Get();
            e.eventType = eventName;
            e.param1 = val;
            return e;
        }
        
        public static EventArgsOne<bool>  Args1(string eventName, bool   val)
        {
            var e = arg1_Bool.Get();
            e.eventType = eventName;
            e.param1 = val;
            return e;
        }
        
        public static EventArgsOne<string> Args1(string eventName, string val)
        {
            var e = arg1_String.Get();
            e.eventType = eventName;
            e.param1 = val;
            return e;
        }
        
        public static EventArgsOne<Vector2> Args1(string eventName, Vector2 val)
        {
            var e = arg1_Vector2.Get();
            e.eventType = eventName;
            e.param1 = val;
            return e;
        }
        
        public static EventArgsOne<Vector3> Args1(string eventName, Vector3 val)
        {
            var e = arg1_Vector3.Get();
            e.eventType = eventName;
            e.param1 = val;
            return e;
        }
    }
}
