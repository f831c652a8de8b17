using System;

namespace CALTAVIA
{
    /// <summary>
    /// The one message box the network layer shows (link closed, logout, reconnect, login
    /// refused). It shows over the locked UI; while one is open, a box of a lower level does not
    /// replace it, and a box of the same or a higher level closes it and takes its place.
    /// </summary>
    public class NetworkMessageBoxMan
    {
        public enum Level
        {
            None = 0,
            ShowInfo,
            ShowConnectionClosed,
            WaitClickReconnect,
            WaitClickLogout,
        }

        private IVirtualWindow window;
        private Level shownLevel = Level.None;

        private NetworkMessageBoxMan()
        {
        }

        public bool IsShowing
        {
            get { return window != null && window.IsAlive(); }
        }

        public void Show(Level level, string content, string button, Action onClick = null)
        {
            if (IsShowing)
            {
                if (level < shownLevel)
                    return;
                window.Close();
            }
            shownLevel = level;
            window = Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(content, button, () =>
            {
                window = null;
                shownLevel = Level.None;
                if (onClick != null)
                    onClick();
            });
        }
    }
}
