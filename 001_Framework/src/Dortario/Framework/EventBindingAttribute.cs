/*
 * Marks a method as a handler for the named event, and a method may carry several, one
 * registration each. CreateDelegate returns the handler unchanged here, and subclasses can
 * override it to wrap the handler that EventBinder registers.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Dortario.Framework
{
    [AttributeUsage(AttributeTargets.Method , AllowMultiple = true, Inherited = true)]
    public class EventBindingAttribute : Attribute
    {
        public static readonly BindingFlags EffectFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        
        public string eventName;

        public EventBindingAttribute(string eventName)
        {
            this.eventName = eventName;
        }
        
        public virtual Action<BaseEventArgs> CreateDelegate(Action<BaseEventArgs> oldDelegate)
        {
            return oldDelegate;
        }
    }
}
