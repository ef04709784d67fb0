using System;
using AndroidNotifications;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Schedules local notifications through the Android notification plugin.
    /// </summary>
    public static class NotificationManager
    {
        static int lastId;

        /// <summary>
        /// A notification shown after delay, with the app icon as its large icon.
        /// </summary>
        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
        {
            var p = new NotificationParams
            {
                Id = ++lastId,
                Delay = delay,
                Title = title,
                Message = message,
                Ticker = message,
                SmallIcon = smallIcon,
                SmallIconColor = smallIconColor,
                LargeIcon = "app_icon"
            };
            NotificationPlugin.SetNotification(p.Id, p.Delay, p.Title, p.Message, p.Ticker, p.SmallIcon.ToString(),
                p.SmallIconColor, p.LargeIcon, p.Sound, p.Vibrate, p.Light);
        }
    }
}
