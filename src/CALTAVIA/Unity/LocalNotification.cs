namespace CALTAVIA.Unity
{
    /// <summary>
    /// The phone's local notifications, which are scheduled while the game is in the background
    /// (RegisterLocalNotification when focus is lost) and taken back when it returns
    /// (ClearLocalNotification). A desktop build has no notification service: the calls only
    /// keep track of whether notifications are out.
    /// </summary>
    public static class LocalNotification
    {
        static bool inited;

        public static bool IsRegistered { get; private set; }

        public static void Init()
        {
            inited = true;
            IsRegistered = false;
        }

        public static void RegisterLocalNotification()
        {
            if (!inited || IsRegistered)
                return;
            IsRegistered = true;
            if (!PlatformInfo.IsMobile)
                LogMan.Log("LocalNotification: no notification service on this platform");
        }

        public static void ClearLocalNotification()
        {
            if (!inited)
                return;
            IsRegistered = false;
        }
    }
}
