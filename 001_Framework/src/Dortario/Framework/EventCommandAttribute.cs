/*
 * Marks a command class with an event name to listen to; AllowMultiple lets one class bind several
 * events.
 */
using System;
namespace Dortario.Framework
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class EventCommandAttribute : Attribute
    {
        public string eventName;
        public EventCommandAttribute(string eventName)
        {
            this.eventName = eventName;
        }
    }



}
