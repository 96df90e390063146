/*
 * Pools two-value event arguments, and each distinct T1, T2 pair gets its own static pool. Args2
 * returns the object typed as BaseEventArgs, so readers cast to EventArgsTwo<T1,T2>.
 */
namespace Dortario.Framework
{
    public class EventArgsPool<T1,T2>
    {
        private static MarkedObjectPool<EventArgsTwo<T1,T2>> arg1 = new MarkedObjectPool<EventArgsTwo<T1,T2>>(OnCheckIsUsing, 4);
        
        protected static bool OnCheckIsUsing(EventArgsTwo<T1,T2> arg)
        {
            return arg.IsUse;
        }
        
        public static BaseEventArgs  Args2(string eventName, T1 v0 , T2 v1  )
        {
            var ev = arg1.Get();
            ev.eventType = eventName;
            ev.param1    = v0;
            ev.param2 = v1;
            return ev;
        }
    }
}
