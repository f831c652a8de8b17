/*
 * Every change to the list comes from a network message. The fetch replaces the list, a push
 * appends to it, and a read reply flags items; each of these then raises OnAlertMsgChanged.
 * Nothing is changed locally before the server answers, and replies that are rejected or lack a
 * result leave the list as it was.
 */
using System.Collections.Generic;
using CALTAVIA.Net;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// The alert messages of the role: the list is fetched on login and whenever the "alert"
    /// version changes, a pushed alert is appended, and reading marks alerts read on the server.
    /// </summary>
    public class AlertMsgMan : Bean<AlertMsgMan>
    {
        public DataAlertMsgRun AlertMessages
        {
            // Lives in the DataRun singleton, so every reader shares this one list.
            get { return Singleton<DataRun>.Instance.alertMsg; }
        }

        /// <summary>
        /// Raised after the list is replaced, appended to, or marked read.
        /// </summary>
        public FFAction OnAlertMsgChanged = null;

        public override void OnInit()
        {
            // Runs SendGetAlertList at login and whenever the "alert" version changes.
            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToLoginAndChange("alert", SendGetAlertList);
            // The lambda tells the version sync which field of the notify holds its version;
            // RecvNewAlert handles the notify itself.
            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<AlertSendNotify>("alert", o => o.version, RecvNewAlert);
        }

        public bool HasUnreadAlert
        {
            get
            {
                List<DataAlertItem> list = AlertMessages.alertMsgList;
                // A list that does not exist yet counts as nothing unread.
                if (list == null) return false;
                for (int i = 0; i < list.Count; ++i)
                {
                    if (!list[i].read) return true;
                }
                return false;
            }
        }

        private void BroadCastChangeEvent()
        {
            if (OnAlertMsgChanged != null)
                OnAlertMsgChanged.Invoke();
        }

        /// <summary>
        /// Returns the queued task to the version sync that called it.
        /// </summary>
        private VersionSyncTask SendGetAlertList()
        {
            TaskGetAlertList task = new TaskGetAlertList();
            task.OnFinish(RecvGetAlertList);
            Bean<TaskLayer>.Instance.AddTask(task);
            return task;
        }

        private void RecvGetAlertList(NetworkTask t)
        {
            var task = t as TaskGetAlertList;
            // A rejected task or a missing result leaves the current list untouched.
            if (task == null || !task.IsAccpeted) return;
            var data = task.GetResult() as TaskGetAlertList.Result;
            if (data == null) return;

            // The fetched list replaces the old one outright, so a null alerts array leaves it
            // empty.
            AlertMessages.alertMsgList.Clear();
            if (data.alerts != null)
            {
                for (int i = 0; i < data.alerts.Count; ++i)
                    AlertMessages.alertMsgList.Add(new DataAlertItem(data.alerts[i]));
            }
            BroadCastChangeEvent();
        }

        private void RecvNewAlert(AlertSendNotify notify)
        {
            if (notify == null || notify.alert == null) return;
            AlertMessages.alertMsgList.Add(new DataAlertItem(notify.alert));
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Sends the ids of all unread alerts; nothing is sent when all are read.
        /// </summary>
        public void CommitAllAlertRead()
        {
            // For example, with alert 7 read and alerts 8 and 9 unread, the request carries [8,
            // 9].
            List<long> ids = new List<long>();
            List<DataAlertItem> list = AlertMessages.alertMsgList;
            for (int i = 0; i < list.Count; ++i)
            {
                if (!list[i].read) ids.Add(list[i].alertId);
            }
            if (ids.Count == 0) return;

            // Items are not flagged here; only the ids the server echoes back become read.
            var task = new TaskAlertMsgRead() { readIds = ids };
            task.OnFinish(RecvAlertRead);
            Bean<TaskLayer>.Instance.AddTask(task);
        }

        private void RecvAlertRead(NetworkTask t)
        {
            var task = t as TaskAlertMsgRead;
            if (task == null || !task.IsAccpeted) return;
            var data = task.GetResult() as TaskAlertMsgRead.Result;
            if (data == null || data.ids == null) return;

            List<DataAlertItem> list = AlertMessages.alertMsgList;
            for (int i = 0; i < list.Count; ++i)
            {
                // Only ids in the reply are flagged, so an id the server leaves out stays unread.
                if (data.ids.Contains(list[i].alertId)) list[i].read = true;
            }
            BroadCastChangeEvent();
        }
    }
}
