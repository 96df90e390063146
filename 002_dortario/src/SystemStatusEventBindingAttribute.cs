/*
 * Binds a method to the system-unlock event but calls it only when the event's id array contains
 * the system given to the attribute. Because AllowMultiple is set, one method can carry several
 * attributes for different systems.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

[AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
internal class SystemStatusEventBindingAttribute : EventBindingAttribute
{
    public SystemIDEnum checkSystemID;

    public SystemStatusEventBindingAttribute(SystemIDEnum sysID) : base(GameEventDefines.Event_SystemStatus_Unlock)
    {
        checkSystemID = sysID;
    }

    public override Action<BaseEventArgs> CreateDelegate(Action<BaseEventArgs> oldDelegate)
    {
        // The id is copied into a local, so the returned delegate does not read the field later.
        var cacheID = checkSystemID;
        return args =>
               {
                   var eventArg = args as EventArgsOne<SystemIDEnum[]>;
                   // Events whose args are not an array of system ids are ignored silently.
                   if (eventArg == null)
                       return;

                   SystemIDEnum[] targetSysIDs = eventArg.param1;
                   if (targetSysIDs != null && Array.IndexOf(targetSysIDs, cacheID) >= 0 && oldDelegate != null)
                       oldDelegate(args);
               };
    }
}
