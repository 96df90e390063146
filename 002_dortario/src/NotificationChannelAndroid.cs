/*
 * Implements the notification channel on Android. InitChannel registers a group and a
 * high-importance channel under the given name and stores the name. SendNotification then
 * schedules titled notifications on that channel, repeating every 24 hours when asked, and Clear
 * cancels every scheduled notification.
 */
using System;
using Unity.Notifications.Android;

internal class NotificationChannelAndroid : NotificationChannelBase
{
    /// <summary>
    /// Set by InitChannel and used by SendNotification, so InitChannel must run first.
    /// </summary>
    private string channelName;

    public override void InitChannel(string channelName)
    {
        this.channelName = channelName;
        AndroidNotificationChannelGroup androidNotificationChannelGroup = new AndroidNotificationChannelGroup
        {
            Id = "Main",
            Name = "Main notifications"
        };
        AndroidNotificationCenter.RegisterNotificationChannelGroup(androidNotificationChannelGroup);
        // The channel's id and name are both the passed-in string, and it joins the group
        // registered above.
        AndroidNotificationChannel androidNotificationChannel = new AndroidNotificationChannel
        {
            Id = channelName,
            Name = channelName,
            Importance = Importance.High,
            Description = "Generic notifications",
            Group = "Main",
            CanShowBadge = true,
            EnableLights = true,
            EnableVibration = true,
            LockScreenVisibility = LockScreenVisibility.Public
        };
        AndroidNotificationCenter.RegisterNotificationChannel(androidNotificationChannel);
    }

    public override void SendNotification(string title, DateTime time, bool isRepeat)
    {
        AndroidNotification notification = new AndroidNotification();
        notification.Title = title;
        notification.Text = "";
        notification.FireTime = time;
        if (isRepeat)
        {
            // A repeating notification fires again every 24 hours after FireTime.
            notification.RepeatInterval = new TimeSpan(24, 0, 0);
        }

        AndroidNotificationCenter.SendNotification(notification, channelName);
    }

    public override void Clear()
    {
        // Cancels scheduled notifications only; ones already shown are not removed.
        AndroidNotificationCenter.CancelAllScheduledNotifications();
    }
}
