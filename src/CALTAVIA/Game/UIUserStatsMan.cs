/*
 * Collects UI experience statistics. OnInit subscribes to app pause and exit, movie player and
 * tutorial events, and animation callbacks arrive through the IAnimStatisticMan methods. Each
 * start creates a timing log in one of three lists, keyed by file path, animation controller or
 * tutorial id. The matching stop finds that log, stops its timer, sends a record and removes the
 * log. Pausing the app stops the timers of all open logs and resuming restarts them, so paused
 * time is not counted. LogRecord adds os, platform and role fields to every record before it is
 * passed to UserStatsMan.CommitRecord.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Anim;
using Anim.Config;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 用户体验统计管理员.
    /// 游戏UI体验统计相关的功能类.
    /// </summary>
    public class UIUserStatsMan : Bean<UIUserStatsMan>, IAnimStatisticMan
    {
        /// <summary>
        /// The lists and the id dictionary are created here, so they already exist when OnInit
        /// wires the handlers.
        /// </summary>
        public UIUserStatsMan()
        {
            animIds = new Dictionary<int, bool>();
            hasPopulatedAnimIdDict = false;

            cgAnimLogList = new LogList<string, CGAnimLog>();
            animLogList = new LogList<AnimController, AnimLog>();
            tutorialLogList = new LogList<int, TutorialLog>();
        }

        public override void OnInit()
        {
            base.OnInit();

            // No event reaches this class until OnInit runs. The movie events are static on
            // GUIMoviePlayer, while the app and tutorial events belong to the AppMan and
            // TutorialMan beans.
            Bean<AppMan>.Instance.ApplicationPause += OnApplicationPause;
            Bean<AppMan>.Instance.ApplicationExit += OnApplicationExit;

            GUIMoviePlayer.StartPlaying += OnCgAnimStart;
            GUIMoviePlayer.SkipPlaying += OnCgAnimSkip;
            GUIMoviePlayer.StopPlaying += OnCgAnimStop;

            Bean<TutorialMan>.Instance.TutorialStart += OnTutorialStart;
            Bean<TutorialMan>.Instance.TutorialFinish += OnTutorialFinish;
        }

        private void OnApplicationPause(bool pause)
        {
            // On pause, each open log adds its elapsed time; on resume, each log's start time is
            // reset. The pause state is then forwarded to UserStatsMan in both cases.
            if (pause)
            {
                // app pause
                cgAnimLogList.StopAll();
                animLogList.StopAll();
                tutorialLogList.StopAll();
            }
            else
            {
                // app resume
                cgAnimLogList.StartAll();
                animLogList.StartAll();
                tutorialLogList.StartAll();
            }

            Bean<UserStatsMan>.Instance.OnApplicationPause(pause);
        }

        private void OnApplicationExit()
        {
            Bean<UserStatsMan>.Instance.OnApplicationExit();
        }

        private void OnCgAnimStart(object sender, GUIMoviePlayerEventArgs e)
        {
            // Events without a file path are ignored, because the path is the key that the skip
            // and stop handlers look up.
            if (e == null || string.IsNullOrEmpty(e.FilePath))
            {
                return;
            }

            if (!ShouldSampleOnCgAnim(e.FilePath))
            {
                return;
            }

            // The Log constructor already set a start time; StartTiming just sets it again to the
            // current time.
            var log = cgAnimLogList.Add(new CGAnimLog(e.FilePath));
            log.StartTiming();

            RecordCgAnimStart(log.AnimFilePath);
        }

        private void OnCgAnimSkip(object sender, GUIMoviePlayerEventArgs e)
        {
            if (e == null || string.IsNullOrEmpty(e.FilePath))
            {
                return;
            }

            // Only marks the log; the flag is reported when the stop event arrives. An unknown
            // path is ignored.
            var log = cgAnimLogList.Get(e.FilePath);
            if (log == null) return;
            log.Skipped = true;
        }

        private void OnCgAnimStop(object sender, GUIMoviePlayerEventArgs e)
        {
            if (e == null || string.IsNullOrEmpty(e.FilePath))
            {
                return;
            }
            var log = cgAnimLogList.Get(e.FilePath);
            if (log == null) return;
            
            log.StopTiming();
            RecordCgAnimEnd(log.AnimFilePath, log.Skipped, log.TotalLength);

            // The log is removed after reporting, so a second stop for the same path finds nothing
            // and sends no record.
            cgAnimLogList.Remove(log);
        }

        public void OnAnimPlay(AnimController animController, AnimTemplate template)
        {
            if (animController == null)
            {
                return;
            }

            // Only ids listed in Config.stats.anim_ids get a log. For other animations, the skip
            // and finish callbacks find nothing and return.
            if (!ShouldSampleOnAnim(animController.ID))
            {
                return;
            }

            var log = animLogList.Add(new AnimLog(animController));
            log.StartTiming();

            RecordAnimStart(animController.ID);
        }

        public void OnAnimSkipPlay(AnimController controller, AnimTemplate template)
        {
            // A null controller matches no log, because AnimLog.IsWatchingOn rejects null, so this
            // returns without effect.
            var log = animLogList.Get(controller);
            if (log == null) return;
            log.Skipped = true;
        }

        public void OnAnimFinishPlay(AnimController controller, AnimTemplate template)
        {
            var log = animLogList.Get(controller);
            if (log == null) return;

            log.StopTiming();
            RecordAnimEnd(log.ID, log.Skipped, log.TotalLength);

            animLogList.Remove(log);
        }

        private void OnTutorialStart(object sender, TutorialEventArgs e)
        {
            if (e == null) return;

            var log = tutorialLogList.Add(new TutorialLog(e.TutorialId));
            log.StartTiming();

            RecordTutorialStart(e.TutorialId);
        }

        private void OnTutorialFinish(object sender, TutorialEventArgs e)
        {
            if (e == null) return;

            var log = tutorialLogList.Get(e.TutorialId);
            if (log == null) return;

            log.StopTiming();

            // The log is removed before the record is sent, but the local variable still holds it,
            // so its ID and TotalLength can still be read.
            tutorialLogList.Remove(log);

            RecordTutorialEnd(log.ID, log.TotalLength);
        }

        private bool ShouldSampleOnCgAnim(string filePath)
        {
            // 不需要按文件名过滤了
            return true;
        }
        
        private bool ShouldSampleOnAnim(int animId)
        {
            PopulateAnimIdDict();
            return animIds.ContainsKey(animId);
        }

        private void PopulateAnimIdDict()
        {
            // The set is built once, on first use. A null anim_ids array gives an empty set, so no
            // animation is tracked, and duplicate ids simply overwrite the same entry.
            if (hasPopulatedAnimIdDict) return;

            var ids = Config.stats.anim_ids ?? new int[0];
            int len = ids.Length;
            for (int i = 0; i < len; ++i)
            {
                animIds[ids[i]] = true;
            }

            hasPopulatedAnimIdDict = true;
        }

        private void RecordCgAnimStart(string path)
        {
            // 日志上报时，movieid只上报文件名，不要含父级目录路径
            string movieid = Path.GetFileName(path);

            var record = new Dictionary<string, object>();
            record.Add("logtype", "movie_enter");
            record.Add("movieid", movieid);
            record.Add("movietype", "CG");

            LogRecord(record);
        }

        private void RecordCgAnimEnd(string path, bool skipped, long length)
        {
            // 日志上报时，movieid只上报文件名，不要含父级目录路径
            string movieid = Path.GetFileName(path);

            var record = new Dictionary<string, object>();
            record.Add("logtype", "movie_leave");
            record.Add("movieid", movieid);
            record.Add("movietype", "CG");
            record.Add("skip", skipped);
            record.Add("time", length);

            LogRecord(record);
        }

        /// <summary>
        /// Animation records share the movie_enter and movie_leave log types with CG movies;
        /// movietype NORMAL and an integer movieid tell them apart.
        /// </summary>
        private void RecordAnimStart(int animId)
        {
            var record = new Dictionary<string, object>();
            record.Add("logtype", "movie_enter");
            record.Add("movieid", animId);
            record.Add("movietype", "NORMAL");

            LogRecord(record);
        }

        private void RecordAnimEnd(int animId, bool skipped, long length)
        {
            var record = new Dictionary<string, object>();
            record.Add("logtype", "movie_leave");
            record.Add("movieid", animId);
            record.Add("movietype", "NORMAL");
            record.Add("skip", skipped);
            record.Add("time", length);

            LogRecord(record);
        }

        private void RecordTutorialStart(int tutorialId)
        {
            var record = new Dictionary<string, object>();
            record.Add("logtype", "new_guide");
            record.Add("guideid", tutorialId);
            // Status 0 marks the start of a tutorial and 1 its end; only the end record carries a
            // time.
            record.Add("status", 0);

            LogRecord(record);
        }

        private void RecordTutorialEnd(int tutorialId, long length)
        {
            var record = new Dictionary<string, object>();
            record.Add("logtype", "new_guide");
            record.Add("guideid", tutorialId);
            record.Add("status", 1);
            record.Add("time", length);

            LogRecord(record);
        }

        private void LogRecord(Dictionary<string, object> args)
        {
            // These defaults are kept when there is no SDK info or no role: empty os and role
            // name, and zero for platform, role id and level.
            var os = string.Empty;
            int platform = 0;
            SDKInfo sdk = null;

            long roleId = 0;
            string roleName = string.Empty;
            int level = 0;

            sdk = Bean<Unity.SDKMan>.Instance.SdkInfo;
            if (sdk != null)
            {
                os = sdk.os;
                platform = sdk.channel;
            }

            args["os"] = os;
            args["platform"] = platform;

            // Role fields are read only when UserMan reports a role; otherwise the record carries
            // roleid 0 and level 0.
            if (Bean<UserMan>.Instance.HasRole())
            {
                roleId = Bean<UserMan>.Instance.GetRoleId();
                roleName = Bean<RoleMan>.Instance.GetRole().name;
                level = Bean<RoleMan>.Instance.GetLevel();
            }


            args["roleid"] = roleId;
            args["rolename"] = roleName;
            args["lev"] = level;

            Bean<UserStatsMan>.Instance.CommitRecord(args);
        }
        /// <summary>
        /// Used as a set of sampled animation ids; every value stored is true.
        /// </summary>
        private readonly Dictionary<int, bool> animIds;
        private bool hasPopulatedAnimIdDict;

        private readonly LogList<string, CGAnimLog> cgAnimLogList;
        private readonly LogList<AnimController, AnimLog> animLogList;
        private readonly LogList<int, TutorialLog> tutorialLogList;

        /// <summary>
        /// A timer that sums active intervals. StopTiming adds now minus start to TotalLength and
        /// moves the start point to now. For example, start 100, stop 130, start 200, stop 210
        /// gives a total of 40.
        /// </summary>
        private abstract class Log<T>
        {
            protected Log()
            {
                startedTime = Bean<TimeMan>.Instance.Now;
            }

            public long TotalLength
            {
                get;
                private set;
            }

            public void StartTiming()
            {
                startedTime = Bean<TimeMan>.Instance.Now;
            }

            public void StopTiming()
            {
                long now = Bean<TimeMan>.Instance.Now;
                TotalLength += now - startedTime;
                // Because the start point moves to now, a second StopTiming with no StartTiming in
                // between adds only the time since the first stop.
                startedTime = now;
            }

            /// <summary>
            /// Lets LogList.Get find a log by its key without knowing the log type.
            /// </summary>
            public abstract bool IsWatchingOn(T key);

            private long startedTime;
        }

        private class CGAnimLog : Log<string>
        {
            public CGAnimLog(string path)
            {
                AnimFilePath = path;
            }

            public string AnimFilePath
            {
                get;
                protected set;
            }

            public bool Skipped
            {
                get;
                set;
            }

            /// <summary>
            /// Plain string equality on the whole path, so the same movie reached through different
            /// paths forms separate logs.
            /// </summary>
            public override bool IsWatchingOn(string key)
            {
                return key == AnimFilePath;
            }
        }

        private class AnimLog : Log<AnimController>
        {
            private AnimController animController;
            public AnimLog(AnimController animController)
            {
                if (animController == null)
                {
                    throw new ArgumentNullException();
                }

                ID = animController.ID;
                this.animController = animController;
            }

            public int ID
            {
                get;
                protected set;
            }

            public bool Skipped
            {
                get;
                set;
            }

            public override bool IsWatchingOn(AnimController key)
            {
                // Matching relies on AnimController's Equals; a null key never matches.
                return key != null && key.Equals(animController);
            }
        }

        private class TutorialLog : Log<int>
        {
            public TutorialLog(int tutorialId)
            {
                ID = tutorialId;
            }

            public int ID
            {
                get;
                protected set;
            }

            public override bool IsWatchingOn(int key)
            {
                return ID == key;
            }
        }

        /// <summary>
        /// Holds the open logs in insertion order. Add returns its argument, so callers can chain
        /// StartTiming onto it.
        /// </summary>
        private class LogList<T, TLog> where TLog : Log<T>
        {
            private readonly List<TLog> list;
            public LogList()
            {
                list = new List<TLog>();
            }

            public virtual TLog Add(TLog log)
            {
                list.Add(log);
                return log;
            }

            public virtual bool Remove(TLog log)
            {
                return list.Remove(log);
            }

            /// <summary>
            /// A linear search that returns the first matching log, or null. If the same key was
            /// started twice, the oldest log is found and removed first.
            /// </summary>
            public TLog Get(T key)
            {
                int size = list.Count;
                for (int i = 0; i < size; i++)
                {
                    var log = list[i];
                    if (log.IsWatchingOn(key))
                    {
                        return log;
                    }
                }

                return default(TLog);
            }

            /// <summary>
            /// Called on resume: resets the start time of every open log without adding any time.
            /// </summary>
            public void StartAll()
            {
                int size = list.Count;
                for (int i = 0; i < size; i++)
                {
                    list[i].StartTiming();
                }
            }

            public void StopAll()
            {
                int size = list.Count;
                for (int i = 0; i < size; i++)
                {
                    list[i].StopTiming();
                }
            }
        }
    }
}
