/*
 * Registers itself with BugReportMan as the report sender on init. Each report request is then
 * passed unchanged to LogSender, including the caller's completion callback.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// BugReportSendMan
    /// </summary>
    public class BugReportSendMan : Bean<BugReportSendMan>, IBugReportSender
    {
        public override void OnInit()
        {
            base.OnInit();
            Bean<BugReportMan>.Instance.Init(this);
        }

        //IBugReportSender接口实现
        public void SendLogWithSuggestionInfo(string name, bool isReportingBug, string info, System.Action<bool> callback)
        {
            Singleton<LogSender>.Instance.SendLogWithSuggestionInfo(name, isReportingBug, info, callback);
        }

    }
}
