/*
 * Uploads log files as one multipart form post per call and reports each outcome through a
 * caller-supplied callback. SendLog builds the form, starts the request and records it with its
 * callback in the pending list. Update must run every frame: it polls that list and, for each
 * finished request, removes it and invokes the callback with false on error or true otherwise.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
public class MelvotixLogSender : Singleton<MelvotixLogSender>
{
    #region Pulbic Methods
    public void Update()
    {
        RemoveFinishedLogs();
    }
    
    public WWW SendLog(LogFiles[] files, string url, Action<bool> onFinish)
    {
        LogMan.Log("Send log: begin upload");
        WWWForm form = new WWWForm();

        foreach(var logFile in files)
        {
            // Every file uses the same field name, so the server receives them as repeated
            // "fileUpload" parts.
            form.AddBinaryData("fileUpload", logFile.content, logFile.filename);
        }

        // Constructing the WWW with a form starts the POST at once; the caller gets the object
        // back, but the callback fires only from Update.
        WWW www = new WWW(url, form);
        AddPending(www, onFinish);

        return www;
    }

    public class LogFiles
    {
        public string filename;
        public byte[] content;

        public LogFiles(string filename, byte[] content)
        {
            this.filename = filename;
            this.content = content;
        }
    }
    #endregion

    #region Private Methods
    private void RemoveFinishedLogs()
    {
        if(pendingWWWs.Count > 0)
        {
            // A copy is iterated, so a callback may send another log; each done request is
            // dropped before its callback fires, so it fires exactly once.
            foreach(var log in pendingWWWs.ToArray())
            {
                if(log.www.isDone)
                {
                    pendingWWWs.Remove(log);
                    // A non-null error string counts as failure; null means success, whatever the
                    // response body holds.
                    if(log.www.error != null)
                    {
                        LogMan.Warning("Send log failed: {0}", log.www.error);
                        if(log.onFinish != null) log.onFinish(false);
                    }
                    else
                    {
                        LogMan.Log("Send log successed");
                        if(log.onFinish != null) log.onFinish(true);
                    }
                }
            }
        }
    }

    private void AddPending(WWW www, Action<bool> onFinish)
    {
        pendingWWWs.Add(new LogState{www = www, onFinish = onFinish});
    }
    #endregion

    #region Private Members
    class LogState
    {
        public WWW www;
        public Action<bool> onFinish;
    }
    /// <summary>
    /// Readonly, so the list instance never changes; entries are added by SendLog and removed only
    /// by RemoveFinishedLogs.
    /// </summary>
    readonly List<LogState> pendingWWWs = new List<LogState>();
    #endregion
}
}
