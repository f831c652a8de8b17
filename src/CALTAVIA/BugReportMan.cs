/*
 * Sends an automatic bug report through the sender given to Init, but only if a config entry for
 * the bug type exists and is valid at the current time; after one send, later calls do nothing
 * until isSent is cleared.
 */
using System;

namespace CALTAVIA
{
    // 接口类由用户层实现
    public class BugReportMan : Bean<BugReportMan>
    {
        public IBugReportSender senderImpl;
        public void Init(IBugReportSender sender)
        {
            senderImpl = sender;
        }

        public void SendBugReport(BugType type, string content, Action<bool> callback = null)
        {
            // Calls for other bug types are ignored too.
            if (isSent) return;

            var value = Config.Get_E<BugType, ConfBugReport>(type, true);
            if (value != null && value.IsInValidateTime(Bean<TimeMan>.Instance.Now))
            {
                if (senderImpl != null)
                {
                    // The flag is set before sending, so it stays set even if the send fails.
                    isSent = true;
                    senderImpl.SendLogWithSuggestionInfo("auto_bugreport", true, content, callback);
                }
            }
        }

        public bool isSent = false;
    }
}
