/*
 * Base notification channel whose methods all do nothing unless overridden.
 */
using System;

internal class NotificationChannelBase
{
    public virtual void InitChannel(string channelName) { }

    public virtual void SendNotification(string title, DateTime time, bool isRepeat) { }

    public virtual void Clear() { }
}
