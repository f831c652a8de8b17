/*
 * A console page that shows an in-memory copy of the game log with per-tag filters, lets the user
 * send logs with a screenshot, and can clear them. On the first OnGUI, ShowLog clones GameLogMan's
 * memory log and subscribes to LogMan.EventReceiveLog, so new lines keep arriving in that copy.
 * OnExitPage unsubscribes and drops the copy, so the next visit takes a fresh clone. The copy, the
 * tag filter and the scroll position are static, so every instance of the page shares them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Game;
using Unique;

namespace CALTAVIA.Unity
{
    public class ConsolePageLog : ConsolePage
    {
        /// <summary>
        /// Time as hours without padding, then fractional seconds to four places, for example
        /// "9:05:03.1234 message".
        /// </summary>
        private const string LogFormat = "{0:H:mm:ss.ffff} {1}";
        private const int MaxLine = 200;

        private static Vector2 scrollLog = Vector2.zero;
        /// <summary>
        /// By default the Profile, Verbose, BattleVerbose and NetVerbose lines are hidden.
        /// </summary>
        private static LogMan.Tag filter = LogMan.Tag.Crash | LogMan.Tag.Error | LogMan.Tag.Warning | LogMan.Tag.Info | LogMan.Tag.Log | LogMan.Tag.Net | LogMan.Tag.DebugLog;

        private string strSendTitle = "";
        private string strSendWithMessage = "";

        private static readonly GUIStyle contentStyle = new GUIStyle() { fontSize = 12, normal = new GUIStyleState() { textColor = Color.white }, wordWrap = true };

        /// <summary>
        /// Snapshot of the lines to draw; it is refilled only during the Layout event.
        /// </summary>
        private List<LogLine> loglines = new List<LogLine>();
        /// <summary>
        /// Null until ShowLog runs; shared between the drawing code and the static event handler.
        /// </summary>
        private static MemoryLog memoryLog;

        public ConsolePageLog()
            : base("Log")
        {
        }

        public override void OnGUI()
        {
            // Must run first, because the tag toggles and the log list below both read memoryLog.
            ShowLog();

            DrawGrid(new System.Action[]{
                () => EditToggleForTag(LogMan.Tag.Profile, "prfl"),
                () => EditToggleForTag(LogMan.Tag.Verbose, "verb"),
                () => EditToggleForTag(LogMan.Tag.BattleVerbose, "btlv"),
                () => EditToggleForTag(LogMan.Tag.NetVerbose, "netv"),
                () => EditToggleForTag(LogMan.Tag.DebugLog, "delog"),
                () => EditToggleForTag(LogMan.Tag.Log, "log"),
                () => EditToggleForTag(LogMan.Tag.Net, "net"),
                () => EditToggleForTag(LogMan.Tag.Info, "inf"),
                () => EditToggleForTag(LogMan.Tag.Warning, "warn"),
                () => EditToggleForTag(LogMan.Tag.Error, "err"),
                () => EditToggleForTag(LogMan.Tag.Crash, "crash"),
            }, Bean<ConsoleCore>.Instance.lineBtnCount + 2);

            DrawGrid(new System.Action[]{
                () => {
                    if (GUILayout.Button((LogMan.EnableVerbose ? "*" : "") + "Verbose"))
                        LogMan.EnableVerbose = !LogMan.EnableVerbose;
                    if (GUILayout.Button((LogMan.ShowAllNetLog ? "*" : "") + "All Net"))
                        LogMan.ShowAllNetLog = !LogMan.ShowAllNetLog;
                    GUILayout.Label("当前日志：" + LogToFile.LogFile);
                },
            }, Bean<ConsoleCore>.Instance.lineBtnCount + 2);

            using (new GUILayout.VerticalScope("box"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    var labelTitle = string.Format("手动发送时标题(必须英文！）【{0}】:", Bean<UserMan>.Instance.HasUser() ? "默认标题 user" + Bean<UserMan>.Instance.GetUserId() : "无默认标题");
                    strSendTitle = TextField(labelTitle, strSendTitle);

                    var needSend = false;
                    var needSendAll = false;
                    if (GUILayout.Button("send"))
                        needSend = true;
                    if (GUILayout.Button("send_all"))
                        needSendAll = true;

                    if (needSend || needSendAll)
                    {
                        // For example, send_all with title "abc" gives "manual_all_abc". With no
                        // title and user id 42 it gives "manual_all_user42". With neither it stays
                        // "manual_all".
                        var tag = needSendAll ? "manual_all" : "manual";
                        if (!strSendTitle.IsNullOrEmpty())
                            tag = tag + "_" + strSendTitle;
                        else if (Bean<UserMan>.Instance.HasUser())
                            tag = tag + "_user" + Bean<UserMan>.Instance.GetUserId();

                        // The note is logged before the send call, so it is already in the log
                        // when the sender runs.
                        if(!strSendWithMessage.IsNullOrEmpty())
                            LogMan.Log("附注: {0}", strSendWithMessage);

                        if (needSend)
                        {
                            // A single send uses the verbose variant while the Verbose switch
                            // above is on.
                            if (LogMan.EnableVerbose)
                                Singleton<LogSender>.Instance.SendVerboseLogWithScreenShoot(tag);
                            else
                                Singleton<LogSender>.Instance.SendLogWithScreenShoot(tag);
                        }
                        else if (needSendAll)
                        {
                            Singleton<LogSender>.Instance.SendAllLogsWithScreenShoot(tag);
                        }
                    }

                    if (GUILayout.Button("clear"))
                        ClearLogs();
                }

                strSendWithMessage = TextField("手动发送时附注（可以用中文）：", strSendWithMessage);
            }

            scrollLog = GUILayout.BeginScrollView(scrollLog, "box");

            // The list is rebuilt only on Layout so Layout and the following Repaint see the same
            // lines; changing the control count between those passes breaks IMGUI layout.
            if (Event.current.type == EventType.Layout)
            {
                loglines.Clear();
                // The sequence returned for the current filter and MaxLine is reversed again
                // before it is stored.
                foreach (var log in memoryLog.ReverseFilterLogs(filter, MaxLine).Reverse())
                    loglines.Add(log);
            }

            foreach (var log in loglines)
            {
                using (GUIStyleBlock.Color(GetColor(log.tag)))
                {
                    // Messages longer than 10000 characters are cut. A 12000-character message
                    // shows its first 10000 characters followed by "...".
                    if (log.msg.Length > 10000)
                    {
                        GUILayout.Label(string.Format(LogFormat, log.time, log.msg.Substring(0, 10000) + "..."), contentStyle);
                    }
                    else
                    {
                        GUILayout.Label(string.Format(LogFormat, log.time, log.msg), contentStyle);
                    }
                }
            }

            GUILayout.EndScrollView();
        }

        private void EditToggleForTag(LogMan.Tag tag, string name)
        {
            var count = memoryLog.Count(tag);
            // Shows the count only when it is non-zero, for example "warn:3", or just "warn" when
            // there are none.
            var display = count > 0 ? string.Format("{0}:{1}", name, count) : name;
            // The toggle's state is written back into the filter each frame. Unchecking "err"
            // clears the Error bit, and checking it sets the bit again.
            if (GUILayout.Toggle((filter & tag) != 0, display, GUILayout.Width(bw * 0.8f)))
                filter |= tag;
            else
                filter &= ~tag;
        }

        /// <summary>
        /// The match is on exact values, so a tag that combines several flags falls through to
        /// gray.
        /// </summary>
        private static Color GetColor(LogMan.Tag tag)
        {
            switch (tag)
            {
                case LogMan.Tag.Error:
                case LogMan.Tag.Crash:
                    return Color.red;
                case LogMan.Tag.Warning:
                    return Color.yellow;
                case LogMan.Tag.Info:
                    return new Color(0.686f, 0.933f, 0.933f);
                case LogMan.Tag.Log:
                    return Color.white;
                case LogMan.Tag.Net:
                    return Color.green;
                default:
                    return Color.gray;
            }
        }

        public override void OnExitPage()
        {
            // Unsubscribing here stops the static handler from filling a copy that is no longer
            // shown.
            HideLog();
        }

        private void ClearLogs()
        {
            // Clears both the page's copy and the log held by GameLogMan, so a later clone starts
            // empty as well.
            memoryLog.logs.Clear();
            Singleton<GameLogMan>.Instance.Clear();
        }

        private static void ShowLog()
        {
            // The null check means repeated OnGUI calls clone and subscribe only once per visit to
            // the page.
            if (memoryLog == null)
            {
                // The clone covers lines logged so far; lines logged afterwards reach it through
                // the event subscription.
                memoryLog = Singleton<GameLogMan>.Instance.CloneMemoryLog();
                LogMan.EventReceiveLog += LogManOnEventReceiveLog;
            }
        }

        private static void HideLog()
        {
            if (memoryLog != null)
            {
                LogMan.EventReceiveLog -= LogManOnEventReceiveLog;
                memoryLog = null;
            }
        }

        private static void LogManOnEventReceiveLog(LogLine log)
        {
            // Lines are ignored while no copy is held.
            if (memoryLog != null)
            {
                memoryLog.Add(log);
            }
        }
    }
}
