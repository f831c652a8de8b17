using System;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Marks a window class with the window id it is opened under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class GUIAttribute : Attribute
    {
        public WindowID windowID;

        public GUIAttribute(WindowID windowID)
        {
            this.windowID = windowID;
        }
    }
}
