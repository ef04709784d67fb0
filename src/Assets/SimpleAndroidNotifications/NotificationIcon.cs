namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Small icons the notification plugin offers.
    /// </summary>
    public enum NotificationIcon
    {
        Bell,
        Message
    }
}
