/*
 * Uploads at most one crash report per run. Init subscribes OnLog to LogMan, and the first
 * Crash-tagged line, when crash sending is enabled, triggers the upload.
 */
using CALTAVIA;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA
{
  public class LogSendFirstCrash
  {
    public static void Init() 
    {
       LogMan.EventReceiveLog += OnLog;
       
    }

    /// <summary>
    /// Static flag, so the single send holds for the whole process.
    /// </summary>
    static bool crashSended = false;
    static void OnLog(LogLine log)
    {
      if (PlatformInfo.IsEditor && App.Instance != null && !App.Instance.send_crash_log)
        return;
  		if (AppConfig.boot.send_crash_log==false || crashSended)
  			return;

      if (log.tag == LogMan.Tag.Crash && !crashSended) 
      {
        crashSended = true;
        // A screenshot is attached on non-mobile platforms or on debug builds; otherwise only the
        // log is sent.
        var haveScreen = !PlatformInfo.IsMobile || PlatformInfo.IsDebugBuild;
        if (haveScreen)
          Singleton<LogSender>.Instance.SendLogWithScreenShoot("auto_crash");
        else
          Singleton<LogSender>.Instance.SendLog("auto_crash", true);
      }
    }
  }
}
