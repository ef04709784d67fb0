// Stand-in for the Android local notification plugin (a device): prints each notification it is
// given instead of scheduling it.
using System;
using UnityEngine;

namespace AndroidNotifications
{
    public static class NotificationPlugin
    {
        public static void SetNotification(int id, TimeSpan delay, string title, string message, string ticker,
            string smallIcon, Color smallIconColor, string largeIcon, bool sound, bool vibrate, bool light)
        {
            Debug.Log("Notification " + id + " in " + delay + ": " + title + " - " + message);
        }
    }
}
