/*
 * Sets up game logging once, preferring a log file and falling back to an in-memory log if the
 * file cannot be opened. The chosen state then decides how Clear, CloneMemoryLog and the log-file
 * properties behave. Init also routes logs to and from the Unity console and closes the log file
 * when the app is destroyed.
 */
using UnityEngine;


namespace CALTAVIA.Unity {
    public class GameLogMan : Singleton<GameLogMan>
    {
        enum State { NotInit, FileLog, MemoryLog }
        /// <summary>
        /// Starts as NotInit, the enum's default value, until Init picks a mode.
        /// </summary>
        State state;

        public void Init()
        {
            // The mode is chosen only on the first call; later calls skip this block.
            if (state == State.NotInit) {
                // only login, download resource info on mobile.
                if (PlatformInfo.IsMobile)
                    LogMan.EnableVerbose = false;

                if (OpenLogToFile()) {
                    state = State.FileLog;
                    // With file logging active, the in-memory log is no longer needed.
                    CloseMemoryLog();

                    LogSendFirstCrash.Init();
                }
                else {
                    state = State.MemoryLog;
                }
            }
            LogToUnityConsole.Init();
            UnityConsoleToLog.RedirectUnityLogs();

            // Each call to Init adds another subscription.
            App.Instance.OnAppDestroy += OnAppDestroy;
        }

        public void OnAppConfigLoaded()
        {
            // The numeric level from the boot config is cast directly to LogMan.Tag.
            LogMan.SetLogLevel((LogMan.Tag)AppConfig.boot.log_level);
        }

        void OnAppDestroy()
        {
            LogToFile.Close();
        }

        public void Clear()
        {
            // In NotInit state nothing is cleared.
            switch (state) {
                case State.FileLog:
                    LogToFile.Clear();
                    break;
                case State.MemoryLog:
                    LogMan.Clear();
                    break;
            }
        }

        /// <summary>
        /// Returns a new MemoryLog, empty when the state is NotInit or no lines are available.
        /// </summary>
        public MemoryLog CloneMemoryLog()
        {
            MemoryLog log = new MemoryLog();
            switch (state) {
                case State.FileLog:
                    // In file mode the copy comes from the most verbose log file on disk.
                    var l = LogToFile.ReadMostVerboseLogFile();
                    if (l != null) {
                        foreach (var line in l)
                            log.Add(line);
                    }
                    break;
                case State.MemoryLog:
                    var memLogs = LogMan.CopyCurrentMemoryLog();
                    if (memLogs != null) {
                        foreach (var line in memLogs)
                            log.Add(line);
                    }
                    break;
            }            
            return log;
        }

        /// <summary>
        /// Null unless logs are going to a file.
        /// </summary>
        public string CurrentLogFile
        {
            get{
                if(state == State.FileLog)
                    return LogToFile.LogFile;
                return null;
            }
        }

        public string CurrentVerboseLogFile
        {
            get{
                if(state == State.FileLog)
                    return LogToFile.VerboseLogFile;
                return null;
            }
        }        

        bool OpenLogToFile()
        {
            return LogToFile.Open();
        }

        void CloseMemoryLog()
        {
            LogMan.CloseMemoryLog();
        }            
    }
}
