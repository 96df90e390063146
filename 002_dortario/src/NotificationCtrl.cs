/*
 * Creates the Android notification channel during InitCtrl and forwards schedule and clear
 * requests to it. Calls made before InitCtrl do nothing.
 */
using Dortario.Framework;
using System;

public class NotificationCtrl : BaseCtrl
{
    private NotificationChannelBase channel;
    public override void InitCtrl()
    {
        channel = new NotificationChannelAndroid();
        channel.InitChannel("idle_weaponshop_channel");
    }
    public void SetNotify(string title, DateTime time, bool repeat)
    {
        // The null-conditional call makes this a no-op until InitCtrl has created the channel.
        channel?.SendNotification(title, time, repeat);
    }

    public void ClearAllNotifications()
    {
        channel?.Clear();
    }
}
