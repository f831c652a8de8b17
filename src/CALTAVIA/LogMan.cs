/*
 * Collects the game's log messages behind one set of static methods, keeps them in an in-memory
 * list and hands each new line to subscribers of EventReceiveLog. Each public logging method
 * checks the global enabled switch (and, for the verbose families, the verbose switch), drops
 * messages whose raw format string is on the configured ignore list, then takes the shared mutex
 * and calls LogImpl. LogImpl handles once-only messages, formats the arguments, drops lines that
 * match a configured prefix, optionally captures a stack trace, and builds a LogLine that goes
 * first to MemoryLog and then to the event. Protocol dumps take a shorter path through
 * LogSimpleWithoutStacks, with the text built in a reused StringBuilder that has its own lock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// Static facade: all state is static and guarded by mutex, except the protocol StringBuilder,
    /// which has its own lock.
    /// </summary>
    public class LogMan
    {
        /// <summary>
        /// Each tag is one bit, and the values rise with severity, so code can test both membership
        /// (tag &amp; filter) and severity order (level &gt;= Tag.Error, tag &gt;= Tag.Crash).
        /// </summary>
        [Flags]
        public enum Tag
        {
            None = 0,
            Profile = 1 << 0,
            Verbose = 1 << 1,
            BattleVerbose = 1 << 2,
            NetVerbose = 1 << 3,
            DebugLog = 1 << 4,
            Net = 1 << 5,
            Log = 1 << 6,
            Info = 1 << 7,
            Warning = 1 << 8,
            Error = 1 << 9,
            Crash = 1 << 10,
        }
        public static bool ShowAllNetLog = false;
        /// <summary>
        /// should all message be stacked?
        /// </summary>
        [Flags]
        enum Options
        {
            Once = 1 << 0,                          // this message will be logged only once
            Stack = 1 << 1,                         // let you know where call it.
            StackOnceOnMobile = 1 << 2,             // stack trace only in pc, or once on mobile
            None = 0 << 0,
        }

        /// <summary>
        /// Taken by every public logging method and by the memory-log accessors, so building a
        /// LogLine, adding it to the list and raising the event happen as one step per message.
        /// </summary>
        readonly static object mutex = new object();
        /// <summary>
        /// Set to null by CloseMemoryLog; after that, lines are no longer stored but are still sent
        /// to EventReceiveLog.
        /// </summary>
        private static MemoryLog memoryLog = new MemoryLog();                                                // keep log in memory
        private static Tag logLevel = Tag.Profile;
        private static bool enabled = true;
        private static bool verbose = true;
        private static bool crashed = false;
        /// <summary>
        /// Holds raw format strings, before string.Format, that have already gone through a Once or
        /// mobile StackOnceOnMobile call. Entries are never removed, so a once-only message stays
        /// suppressed for the life of the process.
        /// </summary>
        private static HashSet<string> loggedOnlyonceHash = new HashSet<string>();
        /// <summary>
        /// True only while EventReceiveLog handlers run; LogImpl and LogSimpleWithoutStacks return
        /// at once while it is set, so a handler that logs cannot recurse into itself.
        /// </summary>
        static bool isSendingLogEvent;
        public static event Action<LogLine> EventReceiveLog;                                                // for some hacker who want to fetch log

        /// <summary>
        /// Runs once before LogMan is first used, and registers a LoggerSpiImpl instance with the
        /// LANRAREL logger.
        /// </summary>
        static LogMan()
        {
            LANRAREL.Common.Logger.Init(new LoggerSpiImpl());
        }

        #region logging
        #region verbose

        /// <summary>
        /// Gated by both the enabled and verbose switches, like the other verbose families; args
        /// are applied with string.Format, so msg must use {0}-style placeholders when args are
        /// given.
        /// </summary>
        public static void Profile(string msg, params object[] args)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Profile, msg, Options.None, args);
            }
        }
        public static void NetVerbose(string msg)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                // An empty args array skips string.Format in LogImpl, so braces in msg are kept as
                // written.
                LogImpl(Tag.NetVerbose, msg, Options.None, new object[0]);
            }
        }
        /// <summary>
        /// Protocol dumps skip formatting, once-handling and stacks: msg is only a prefix, and the
        /// text comes from ToString(p, msg).
        /// </summary>
        public static void NetVerbose(string msg, LANRAREL.IO.Protocol p)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogSimpleWithoutStacks(Tag.NetVerbose, ToString(p, msg));
            }
        }
        public static void NetVerbose(string msg, int i0, int i1)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.NetVerbose, msg, Options.None, i0, i1);
            }
        }
        public static void NetVerbose(string msg, int i0, int i1, int i2)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.NetVerbose, msg, Options.None, i0, i1, i2);
            }
        }
        public static void NetVerbose(string msg, int i, string str)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.NetVerbose, msg, Options.None, i, str);
            }
        }
        public static void BattleVerbose(string msg)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.BattleVerbose, msg, Options.None, new object[0]);
            }
        }
        public static void BattleVerbose(string msg, string param1)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.BattleVerbose, msg, Options.None, param1);
            }
        }
        public static void BattleVerbose(string msg, long param1)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.BattleVerbose, msg, Options.None, param1);
            }
        }
        public static void BattleVerbose(string msg, long param1, long param2)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.BattleVerbose, msg, Options.None, param1, param2);
            }
        }
        public static void BattleVerbose(string msg, float param1)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.BattleVerbose, msg, Options.None, param1);
            }
        }

        public static void BattleVerbose(string msg, string str1, long num1, long num2, long num3)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.BattleVerbose, msg, Options.None, str1, num1, num2, num3);
            }
        }

        /// <summary>
        /// Log a message that you only want to see it in editor.
        /// </summary>
        /// <param name="msg"></param>
        public static void Verbose(string msg)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Verbose, msg, Options.None, new object[0]);
            }
        }
        public static void Verbose(string msg, long param1)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Verbose, msg, Options.None, param1);
            }
        }
        public static void Verbose(string msg, float param1, float param2, float param3)
        {
            if (!enabled || !verbose)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Verbose, msg, Options.None, param1, param2, param3);
            }
        }

        /// <summary>
        /// Net overloads check only the enabled switch, unlike NetVerbose, so they still log when
        /// verbose is off.
        /// </summary>
        public static void Net(string msg)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Net, msg, Options.None, new object[0]);
            }
        }

        public static void Net(string msg, Type type)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Net, msg, Options.None, type);
            }
        }
        public static void Net(string msg, LANRAREL.IO.Protocol p)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogSimpleWithoutStacks(Tag.Net, ToString(p, msg));
            }
        }
        public static void Net(string msg, LANRAREL.IO.CloseCode code)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Net, msg, Options.None, code);
            }
        }

        /// <summary>
        /// The three RejectReason fields are combined into one string that fills {0} in msg; a null
        /// servermsg is printed as "null".
        /// </summary>
        public static void Net(string msg, RejectReason reason)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Net, msg, Options.None, "reason:" + reason.reason + " ret:" + reason.retcode + " " + (reason.servermsg ?? "null"));
            }
        }

        public static void Net(string msg, string param)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Net, msg, Options.None, param);
            }
        }
        
        public static void Net(string msg, string str1, int num1)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Net, msg, Options.None, str1, num1);
            }
        }
        
        public static void Net(string msg, string str1, int num1, int num2)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Net, msg, Options.None, str1, num1, num2);
            }
        }

        public static void Net(string msg, int num1, int num2)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Net, msg, Options.None, num1, num2);
            }
        }

        public static void Net(string msg, string str1, string str2)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Net, msg, Options.None, str1, str2);
            }
        }
        
        public static void Net(string msg, int param)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Net, msg, Options.None, param);
            }
        }
        #endregion

        /// <summary>
        /// All debug log should be has this tag.
        /// Then we can control all of them
        /// </summary>
        /// <param name="msg"></param>
        public static void Log(string msg)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                // Plain message with no arguments: string.Format is skipped, so literal braces are
                // safe here.
                LogImpl(Tag.Log, msg, Options.None, new object[0]);
            }
        }

        public static void Log(string msg, string param1)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Log, msg, Options.None, param1);
            }
        }

        public static void Log(string msg, string param1, string param2)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Log, msg, Options.None, param1, param2);
            }
        }

        public static void Log(string msg, long param1)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Log, msg, Options.None, param1);
            }
        }

        public static void Log(string msg, long param1, long param2)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Log, msg, Options.None, param1, param2);
            }
        }

        public static void Log(string msg, long param1, long param2, long param3)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Log, msg, Options.None, param1, param2, param3);
            }
        }
        
        public static void Log(string msg, bool param1)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Log, msg, Options.None, param1);
            }
        }
        
        /// <summary>
        /// The exception is turned into text in LogImpl by Global.FormatException; Options.None
        /// means no stack, so the formatter is called with stack = false.
        /// </summary>
        public static void Log(string msg, Exception e)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Log, msg, Options.None, e);
            }
        }

        public static void Log(string msg, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Log, msg, Options.None, args);
            }
        }

        public static void DebugLog(string msg)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.DebugLog, msg, Options.None, new object[0]);
            }
        }

        public static void DebugLog(string msg, long param1)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.DebugLog, msg, Options.None, param1);
            }
        }

        public static void DebugLog(string msg, long param1, long param2)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.DebugLog, msg, Options.None, param1, param2);
            }
        }
        
        public static void DebugLog(string msg, string param1)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.DebugLog, msg, Options.None, param1);
            }
        }

        public static void DebugLog(string msg, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.DebugLog, msg, Options.None, args);
            }
        }

        /// <summary>
        /// Same as DebugLog, but Options.Stack captures the call stack on every platform and every
        /// call.
        /// </summary>
        public static void StackDebugLog(string msg, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.DebugLog, msg, Options.Stack, args);
            }
        }
        
        public static void Info(string msg, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Info, msg, Options.None, args);
            }
        }
        
        public static void Warning(string msg, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                // When verbose is on, warnings carry a stack (on mobile only the first time a
                // given format string is used); when it is off they never do.
                if (EnableVerbose)
                    LogImpl(Tag.Warning, msg, Options.StackOnceOnMobile, args);
                else
                    LogImpl(Tag.Warning, msg, Options.None, args);
            }
        }

        /// <summary>
        /// Uses Once, so a warning with the same msg text and an exception is recorded only the
        /// first time, even if the exception differs.
        /// </summary>
        public static void Warning(string msg, Exception e)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Warning, msg, Options.Once | Options.StackOnceOnMobile, e);
            }
        }

        /// <summary>
        /// Once applies on all platforms, so repeats of the same format string are dropped even
        /// when their arguments differ.
        /// </summary>
        public static void WarningOnce(string msg, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                if (EnableVerbose)
                    LogImpl(Tag.Warning, msg, Options.Once | Options.StackOnceOnMobile, args);
                else
                    LogImpl(Tag.Warning, msg, Options.Once, args);
            }
        }

        public static void Error(string msg, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                // StackOnceOnMobile: on PC every error gets a stack; on mobile the first error
                // with a given format string gets one, and later ones are still logged but without
                // a stack.
                LogImpl(Tag.Error, msg, Options.StackOnceOnMobile, args);
            }
        }

        public static void Error(string msg, Exception e)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Error, msg, Options.StackOnceOnMobile, e);
            }
        }

        /// <summary>
        /// Once plus Stack: the first occurrence is logged with a full stack on every platform, and
        /// later ones are dropped.
        /// </summary>
        public static void ErrorOnce(string msg, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Error, msg, Options.Once | Options.Stack, args);
            }
        }

        /// <summary>
        /// Any Crash-tagged line sets the crashed flag in LogImpl, which Crashed then reports.
        /// </summary>
        public static void Crash(string msg, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
               
                LogImpl(Tag.Crash, msg, Options.StackOnceOnMobile, args);
            }
        }

        public static void Crash(string msg, Exception e)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                
                LogImpl(Tag.Crash, msg, Options.StackOnceOnMobile, e);
            }
        }

        public static void CrashOnce(string msg, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                LogImpl(Tag.Crash, msg, Options.Once|Options.Stack, args);
            }
        }

        public static void LogWithLevel(Tag level, string msg, bool onlyOnce, params object[] args)
        {
            if (!enabled)
                return;
            if (IsSkipMsgFormat(msg))
                return;

            lock (mutex)
            {
                // onlyOnce maps to Options.Once; because of the bit order, Error and Crash levels
                // also get mobile-aware stacks. Example: level = Tag.Warning (256) < Tag.Error
                // (512), so no stack is captured.
                Options option = onlyOnce ? Options.Once : Options.None;
                Options stackOption = level >= Tag.Error ? Options.StackOnceOnMobile : Options.None;
                LogImpl(level, msg, option | stackOption, args);
            }
        }
        #endregion

        /// <summary>
        /// memory log only keep a short length.
        /// copy it at any time.
        /// </summary>
        /// <returns></returns>
        public static LogLine[] CopyCurrentMemoryLog()
        {
            lock (mutex)
            {
                // Returns a snapshot taken under the lock, so callers can iterate it while new
                // lines arrive; returns null once CloseMemoryLog has run.
                if (memoryLog != null)
                {
                    return memoryLog.logs.ToArray();
                }

                return null;
            }
        }

        public static void Clear()
        {
            // Empties the stored lines only; the once-only set is kept, so suppressed messages
            // stay suppressed.
            lock (mutex)
            {
                if (memoryLog != null)
                {
                    memoryLog.logs.Clear();
                }
            }
        }

        public static void SetLogLevel(Tag level)
        {
            lock (mutex)
            {
                // Stores the level that GetLogLevel returns.
                logLevel = level;
            }
        }

        public static Tag GetLogLevel()
        {
            return logLevel;
        }

        public static bool EnableLog
        {
            get
            {
                return enabled;
            }
            set
            {
                // The change is logged before the field is assigned, so both "log enabled: False"
                // and "log enabled: True" are recorded; LogImpl does not check enabled itself.
                if (enabled != value)
                {
                    LogImpl(Tag.Log, "log enabled: " + value.ToString(), Options.None);
                    enabled = value;
                }
            }
        }

        public static bool EnableVerbose
        {
            get
            {
                return verbose;
            }
            set
            {
                // Logged before assignment, so both switching verbose on and switching it off
                // leave a trace.
                if (verbose != value)
                {
                    LogImpl(Tag.Log, "verbose log enabled: " + value.ToString(), Options.None);
                    verbose = value;
                }
            }
        }

        public static bool Crashed { get { return crashed; } }

        public static void CloseMemoryLog()
        {
            // Stops in-memory storage: AddMemoryLog and the copy and clear methods do nothing on a
            // null memoryLog.
            lock (mutex)
            {
                memoryLog = null;
            }
        }

        /// <summary>
        /// Called with mutex held by the public methods; the args array is changed in place (nulls
        /// and exceptions are replaced with strings), so a caller that passes its own array will
        /// see it altered.
        /// </summary>
        static void LogImpl(Tag tag, string msg, Options options, params object[] args)
        {
            // A null msg is dropped silently; the isSendingLogEvent check stops handlers of
            // EventReceiveLog from feeding lines back in.
            if (isSendingLogEvent || msg == null)
                return; // this assure the message Log can Not call LogMan

            // Set before the once and prefix checks, so a Crash message marks the process as
            // crashed even if the line is then suppressed.
            if ((int)tag >= (int)Tag.Crash)
                crashed = true;

            bool logged = false;

            // The set is used for Once on all platforms, but for StackOnceOnMobile only on mobile.
            // On PC, StackOnceOnMobile leaves the set alone, so there is no once-tracking there.
            if ((options & Options.Once) != 0 || ((options & Options.StackOnceOnMobile) != 0 && PlatformInfo.IsMobile))
            {
                if (loggedOnlyonceHash.Contains(msg))
                    logged = true;
                else
                    loggedOnlyonceHash.Add(msg);
            }

            // Only Once drops a repeat; a repeat under StackOnceOnMobile alone is still logged,
            // just without a stack, through the stack test below.
            if ((options & Options.Once) != 0 && logged)
                return;

            // Example: an Error on mobile, first call: logged = false, so stack = true; second
            // call with the same msg: logged = true and IsMobile = true, so stack = false. On PC,
            // !IsMobile keeps the stack every time.
            var stack = ((options & Options.Stack) != 0)
                || ((options & Options.StackOnceOnMobile) != 0 && (!logged || !PlatformInfo.IsMobile));

            DateTime time = DateTime.Now;
            if (args != null && args.Length > 0)
            {
                for (int i = 0; i < args.Length; ++i)
                {
                    // Replaced with the text "null" so the formatted message shows the missing
                    // argument instead of an empty slot.
                    if (args[i] == null)
                        args[i] = "null";

                    // The exception text includes its own trace only when this line also captures
                    // a call stack.
                    if (args[i] is Exception)
                    {
                        args[i] = Global.FormatException(args[i] as Exception, stack);
                    }
                }

                // Happens after the once check, so that check keys on the unformatted template,
                // while the prefix filter below sees the final text.
                msg = string.Format(msg, args);
            }
            // Despite the name, a match drops the line every time. Example: with a configured
            // prefix "ping", a formatted "ping 12ms" is never recorded.
            if (IsLogOnceMsg(msg))
                return;
            string stackMsg = null;
            if (stack)
            {
                // Captured only when the options decided above call for a stack.
                stackMsg = Global.GetStack(3);
            }

            var threadId = PlatformAPI.CurrentManagedThreadId;
            LogLine logLine = new LogLine()
            {
                time = time,
                thread = threadId,
                msg = msg,
                tag = tag,           
                stack = stackMsg,       // save the stack message.
            };
            // The line is stored before the event fires, so a handler that copies the memory log
            // already sees it.
            AddMemoryLog(ref logLine);
            SendLogEvent(ref logLine);
        }

        /// <summary>
        /// Shorter path for text that is already built: no once-handling, formatting, stack or
        /// crashed flag, but the reentrancy guard and prefix filter still apply.
        /// </summary>
        static void LogSimpleWithoutStacks(Tag tag, string msg)
        {
            if (isSendingLogEvent || msg == null)
                return; // this assure the message Log can Not call LogMan

            DateTime time = DateTime.Now;
            if (IsLogOnceMsg(msg))
                return;

            int threadId = PlatformAPI.CurrentManagedThreadId;
            LogLine logLine = new LogLine()
            {
                time = time,
                thread = threadId,
                msg = msg,
                tag = tag,
                stack = null,       // save the stack message.
            };

            AddMemoryLog(ref logLine);
            SendLogEvent(ref logLine);           
        }

        /// <summary>
        /// Log put LogLine to memory
        /// </summary>
        /// <param name="logLine"></param>
        static void AddMemoryLog(ref LogLine logLine)
        {
            // Null after CloseMemoryLog, in which case the line is only sent to the event.
            if (memoryLog != null)
            {
                memoryLog.Add(logLine);
            }
        }

        /// <summary>
        /// Log send a event to notify subscriber that a new LogLine is coming
        /// </summary>
        /// <param name="logLine"></param>
        static void SendLogEvent(ref LogLine logLine)
        {
            // Exceptions from handlers are swallowed so that a failing subscriber cannot break the
            // logging call; the finally clears the guard even on failure.
            if (EventReceiveLog != null)
            {
                try
                {
                    isSendingLogEvent = true;
                    EventReceiveLog(logLine);
                }
                catch (Exception)
                {
                }
                finally
                {
                    isSendingLogEvent = false;
                }
            }
        }

        /// <summary>
        /// Scans the configured prefixes in order; it returns false for an empty key or when there
        /// is no config. The first-character check lets most prefixes be rejected without a full
        /// StartsWith.
        /// </summary>
        static bool IsLogOnceMsg(string key)
        {
            if(!string.IsNullOrEmpty(key) && Config.clientconst != null)
            {
                if(Config.clientconst.logOnceStartWith != null && Config.clientconst.logOnceStartWith.Length > 0)
                {
                    for (int i = 0; i < Config.clientconst.logOnceStartWith.Length; ++i)
                    {
                        var logOnce = Config.clientconst.logOnceStartWith[i];
                        if (key[0] == logOnce[0] && key.StartsWith(logOnce, StringComparison.Ordinal))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Compares the raw format string, before any arguments are applied, against each ignored
        /// entry by exact ordinal equality; this runs before the mutex is taken.
        /// </summary>
        static bool IsSkipMsgFormat(string key)
        {
            if(Config.clientconst != null)
            {
                if (Config.clientconst.logIgnoreMsgFormat != null && Config.clientconst.logIgnoreMsgFormat.Length > 0)
                {
                    for (int i = 0; i < Config.clientconst.logIgnoreMsgFormat.Length; ++i)
                    {
                        var logOnce = Config.clientconst.logIgnoreMsgFormat[i];
                        if (key == logOnce)
                            return true;
                    }
                }
            }

            return false;
        }

        ///////////////
        /// PROTO ///
        ///////////////
        static StringBuilder sbNetwork = null;
        /// <summary>
        /// Counts down once per ToString call from 20; it is used to decide when an oversized
        /// buffer can be let go.
        /// </summary>
        static int sbNetworkLife = 0;
        /// <summary>
        /// Separate from mutex, so protocol text can be built without holding the main logging
        /// lock.
        /// </summary>
        static readonly object sbNetworkMutex = new object();
        /// <summary>
        /// Produces prefix + "[" + p.size + "]" followed by the protocol's own dump from AppendEx.
        /// Example: prefix "send", size 48 gives "send[48]" followed by the dump.
        /// </summary>
        static string ToString(LANRAREL.IO.Protocol p, string prefix)
        {
            lock (sbNetworkMutex)
            {
                if (sbNetwork == null)
                {
                    sbNetwork = new StringBuilder(1024 * 10);
                    // A fresh buffer starts with 10 KB capacity and a life of 20 uses.
                    sbNetworkLife = 20;
                }

                sbNetwork.Append(prefix).Append('[').Append(p.size).Append(']');
                LANRAREL.IO.ProtocolExtension.AppendEx(sbNetwork, (LANRAREL.Common.MarshalData)p);
                string ret = sbNetwork.ToString();

                // Reset to empty but keeps its capacity, so the next call reuses the same memory.
                sbNetwork.Length = 0;
                sbNetworkLife = Math.Max(0, sbNetworkLife - 1);
                // After 20 uses, a buffer that has grown past 10 KB is dropped, so the next call
                // starts a new 10 KB buffer with a new life of 20. A buffer that has not grown is
                // kept, and because the life stays at 0, its size is checked again on every later
                // call.
                if (sbNetworkLife == 0)
                {
                    if (sbNetwork.Capacity > 1024 * 10)
                    {
                        sbNetwork = null;
                    }
                }

                return ret;
            }
        }
    }

    /// <summary>
    /// Plain list of LogLine values with filtered reverse queries. It does no locking of its own;
    /// LogMan adds to it while holding its mutex.
    /// </summary>
    public class MemoryLog
    {
        /// <summary>
        /// Grows with every stored line until LogMan.Clear empties it.
        /// </summary>
        public readonly List<LogLine> logs = new List<LogLine>();

        public void Add(LogLine line)
        {
            logs.Add(line);
        }

        /// <summary>
        /// Lazy iterator: it reads logs only while being enumerated, newest first, yielding at most
        /// maxLine lines whose tag shares a bit with filter. Example: filter = Warning | Error with
        /// maxLine = 2 returns the two most recent warnings or errors.
        /// </summary>
        public IEnumerable<LogLine> ReverseFilterLogs(LogMan.Tag filter, int maxLine)
        {
            int avoid = 0;

            int length = logs.Count;
            int idx = length - 1;
            while (idx >= 0 && avoid < maxLine)
            {
                LogLine line = logs[idx];
                // Bitwise match, so a filter of Tag.None matches nothing, and a combined filter
                // matches any of its tags.
                if ((line.tag & filter) != 0)
                {
                    yield return line;
                    ++avoid;
                }

                --idx;
            }
        }

        /// <summary>
        /// Counts every stored line whose tag shares a bit with filter, with no maxLine limit.
        /// </summary>
        public int Count(LogMan.Tag filter)
        {
            int count = 0;
            int length = logs.Count;
            int idx = length - 1;
            while (idx >= 0)
            {
                LogLine line = logs[idx];
                if ((line.tag & filter) != 0)
                {
                    ++count;
                }
                --idx;
            }

            return count;
        }
    }
}
