using System;
using System.Diagnostics;

namespace CALTAVIA
{
    /// <summary>
    /// Checks and helpers every part of the client uses.
    /// </summary>
    public static class Global
    {
        public const float DegreeToRadian = (float)(Math.PI / 180);

        /// <summary>
        /// A false condition is logged as an error with the message (formatted with args); the
        /// caller goes on.
        /// </summary>
        public static void Assert(bool condition, string msg = null, params object[] args)
        {
            if (!condition)
            {
                LogMan.Error("Assert failed: " + (msg ?? string.Empty), args);
            }
        }

        /// <summary>
        /// The exception's type and message, with its inner exceptions and, when asked, its stack.
        /// </summary>
        public static string FormatException(Exception e, bool stack = false)
        {
            if (e == null)
            {
                return "null";
            }
            string text = e.GetType().Name + ": " + e.Message;
            if (stack && e.StackTrace != null)
            {
                text += "\n" + e.StackTrace;
            }
            if (e.InnerException != null)
            {
                text += "\n---> " + FormatException(e.InnerException, stack);
            }
            return text;
        }

        /// <summary>
        /// The current call stack, leaving out the given number of frames above the caller.
        /// </summary>
        public static string GetStack(int skipFrames)
        {
            return new StackTrace(skipFrames + 1, true).ToString();
        }
    }
}
