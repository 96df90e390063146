/*
 * Pools single-value event arguments, with one static pool per closed T, separate from
 * EventArgsPool's fixed pools. Args returns BaseEventArgs, so listeners cast to EventArgsOne<T>.
 */
namespace Dortario.Framework
{
    public class EventArgsPool<T>
    {
        private static MarkedObjectPool<EventArgsOne<T>> arg1 = new MarkedObjectPool<EventArgsOne<T>>(OnCheckIsUsing, 4);

        protected static bool OnCheckIsUsing(EventArgsOne<T> arg)
        {
            return arg.IsUse;
        }
        
        public static BaseEventArgs  Args(string eventName , T val)
        {
            var ev = arg1.Get();
            ev.eventType = eventName;
            ev.param1    = val;
            return ev;
        }
    }
}
