// Stand-in for Unity Mobile Notifications (Unity.Notifications.Android): channels and notifications are recorded, never shown.
using System;
using System.Collections.Generic;

namespace Unity.Notifications.Android
{
    public enum Importance { None = 0, Low = 2, Default = 3, High = 4 }
    public enum LockScreenVisibility { Secret = -1, Private = 0, Public = 1 }

    public struct AndroidNotificationChannelGroup
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public struct AndroidNotificationChannel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public Importance Importance { get; set; }
        public bool CanShowBadge { get; set; }
        public bool EnableLights { get; set; }
        public bool EnableVibration { get; set; }
        public LockScreenVisibility LockScreenVisibility { get; set; }
    }

    public struct AndroidNotification
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime FireTime { get; set; }
        public TimeSpan? RepeatInterval { get; set; }
    }

    public static class AndroidNotificationCenter
    {
        static int s_NextId;
        public static readonly Dictionary<string, AndroidNotificationChannelGroup> Groups = new Dictionary<string, AndroidNotificationChannelGroup>();
        public static readonly Dictionary<string, AndroidNotificationChannel> Channels = new Dictionary<string, AndroidNotificationChannel>();
        /// <summary>Scheduled notifications by id, with the channel each was sent on.</summary>
        public static readonly Dictionary<int, (AndroidNotification notification, string channelId)> Scheduled = new Dictionary<int, (AndroidNotification, string)>();

        public static void RegisterNotificationChannelGroup(AndroidNotificationChannelGroup group) => Groups[group.Id] = group;
        public static void RegisterNotificationChannel(AndroidNotificationChannel channel) => Channels[channel.Id] = channel;

        /// <summary>
        /// Nothing reaches Android: the notification is only stored under an id counting up from 1.
        /// </summary>
        public static int SendNotification(AndroidNotification notification, string channelId)
        {
            if (!Channels.ContainsKey(channelId)) { UnityEngine.Debug.LogError("Notification channel not registered: " + channelId); return -1; }
            Scheduled[++s_NextId] = (notification, channelId);
            return s_NextId;
        }

        /// <summary>
        /// Only empties the stub's record.
        /// </summary>
        public static void CancelAllScheduledNotifications() => Scheduled.Clear();
    }
}
