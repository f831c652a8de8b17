/*
 * Keeps the client's mail list, held in the shared DataRun store, in step with the server and
 * tells listeners what changed. Each of these goes out as a network task: a full list fetch, an
 * attachment claim, a read mark or a deletion. The task's finish callback applies the server
 * result to MailListData. New mails pushed by the server arrive through the version-sync protocol
 * listener registered in OnInit. After a change, a MailMsgFilter value is sent through
 * OnMailsChanged so subscribers can tell which kind of update happened.
 */
using System.Collections.Generic;
using System.Linq;
using LANRAREL;

namespace CALTAVIA
{
    public class MailMan : Bean<MailMan>
    {
        /// <summary>
        /// Tag passed to OnMailsChanged subscribers saying which kind of change just happened to
        /// the mail list.
        /// </summary>
        public enum MailMsgFilter
        {
            Attachment,
            MailList,
            NewMail,
            Delete,
            AutoDelete,
        }

        /// <summary>
        /// Read from the DataRun singleton on every access rather than stored, so it always
        /// reflects the current shared store.
        /// </summary>
        public DataMailsRun MailListData
        {
            get { return Singleton<DataRun>.Instance.mails; }
        }

        /// <summary>
        /// Single subscriber slot, null until something assigns it; BroadCastChangeEvent checks for
        /// null before invoking.
        /// </summary>
        public FFAction<MailMsgFilter> OnMailsChanged = null;
        #region Overrides of ManKBase

        /// <summary>
        /// Both listeners use the "mail" key. Login or a change triggers a full list fetch, and
        /// MailSendNotify pushes, keyed by their version field, go to RecvNewMail.
        /// </summary>
        public override void OnInit()
        {
            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToLoginAndChange("mail", SendGetMailList);
            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<LANRAREL.Realm.MailSendNotify>("mail", o => o.version, RecvNewMail);
        }

        public void BroadCastChangeEvent(MailMsgFilter filter)
        {
            if (OnMailsChanged != null)
                OnMailsChanged.Invoke(filter);
        }

        /// <summary>
        /// Applies a claimed-attachment result. The item changes are synced between StartTrack and
        /// StopTrack so the tracker sees them as one batch. Each returned entry maps a mail id to a
        /// new end time. Example: with now = 1000, a value of 900 removes the mail and a value of
        /// 1500 keeps it with end time 1500.
        /// </summary>
        private void OnRecvMailAttachmentResult(TaskGetMailAttachment.Result result)
        {
            Bean<TrackerMan>.Instance.StartTrack();
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.changes);
            Bean<TrackerMan>.Instance.StopTrack();
            Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);
            var now = Bean<TimeMan>.Instance.Now;

            bool needRemove = false;
            // Ids that are no longer in the local list are skipped without error.
            foreach (var key in result.isAttachmentGetMap)
            {
                DataMailItem mail = GetMail(key.Key);
                if (null != mail)
                {
                    mail.SetAttachDrawed();
                    if (key.Value < now)
                    {
                        MailListData.RemoveMail(mail.MailId);
                        needRemove = true;
                    }
                    else
                    {
                        mail.SetEndTime(key.Value);
                    }
                }
            }
            BroadCastChangeEvent(MailMsgFilter.Attachment);
            // AutoDelete is sent only when at least one mail was dropped for having an end time in
            // the past.
            if (needRemove)
                BroadCastChangeEvent(MailMsgFilter.AutoDelete);
        }

        public void RecvRoleLogout()
        {
            MailListData.Clear();
        }
        #endregion

        #region GetMail

        /// <summary>
        /// Returned as the VersionSyncTask so the sync listener registered in OnInit can track this
        /// fetch.
        /// </summary>
        private VersionSyncTask SendGetMailList()
        {
            TaskGetMailList task = new TaskGetMailList();
            task.OnFinish(RecvGetMailList);
            Bean<CALTAVIA.Net.TaskLayer>.Instance.AddTask(task);

            return task;
        }

        /// <summary>
        /// Finish callback for the list fetch. A rejected task leaves the local list untouched and
        /// sends no event.
        /// </summary>
        public void RecvGetMailList(NetworkTask t)
        {
            var mailListTask = t as TaskGetMailList;
            Global.Assert(null != mailListTask);

            if (mailListTask.IsAccpeted)
            {
                // The fetched list replaces the local contents through SetMailList before
                // listeners are told.
                var Data = mailListTask.GetResult() as TaskGetMailList.Result;
                SetMailList(Data.mailRun);
                BroadCastChangeEvent(MailMsgFilter.MailList);
            }
        }
        #endregion

        #region GetAttachment
        /// <summary>
        /// A null list sends nothing. An empty list is still sent as a task.
        /// </summary>
        public void GetMailAttachment(List<long> mailIds)
        {
            if (null != mailIds)
            {
                var task = new TaskGetMailAttachment(mailIds);
                task.OnFinish(RecvGetMailAttachment);
                Bean<CALTAVIA.Net.TaskLayer>.Instance.AddTask(task);
            }
        }

        void RecvGetMailAttachment(NetworkTask t)
        {
            var mailAttachmentTask = t as TaskGetMailAttachment;
            Global.Assert(null != mailAttachmentTask);

            if (mailAttachmentTask.IsAccpeted)
            {
                var Data = mailAttachmentTask.GetResult() as TaskGetMailAttachment.Result;
                if (null != Data)
                {
                    OnRecvMailAttachmentResult(Data);
                    BroadCastChangeEvent(MailMsgFilter.Attachment);
                }
            }
        }
        #endregion

        #region Recv Mail

        /// <summary>
        /// Adds the pushed mail, then enforces the configured capacity. If the list is over
        /// capacity, expired mails are purged first. If it is still over capacity, the whole list
        /// is fetched again from the server. Example: with capacity 100 and 101 mails after the
        /// add, a purge that frees nothing triggers SendGetMailList.
        /// </summary>
        private void RecvNewMail(LANRAREL.Realm.MailSendNotify msn)
        {
            if (msn != null && msn.mail != null)
            {
                MailListData.RecvNewMail(msn.mail);
                if (MailListData.GetMailList().Count > Config.Get<ConfMailConst>().capacity)
                {
                    MailListData.RemoveTimeOutMails();
                    if (MailListData.GetMailList().Count > Config.Get<ConfMailConst>().capacity)
                        SendGetMailList();
                }
                BroadCastChangeEvent(MailMsgFilter.NewMail);
            }
        }

        #endregion

        /// <summary>
        /// Returns 0 when no list data is present.
        /// </summary>
        public int GetUnreadMailCount()
        {
            return MailListData == null ? 0 : MailListData.GetUnreadMailCount();
        }

        /// <summary>
        /// Linear scan by id. Returns null, after logging, when the list is missing, and null when
        /// no mail matches.
        /// </summary>
        public DataMailItem GetMail(long mailId)
        {
            if (MailListData == null)
            {
                LogMan.Warning("the mail list is null...." + mailId);
                return null;
            }
            else
            {
                var items = MailListData.GetMailList();
                int mailCount = items.Count;
                for (int i = 0; i < mailCount; ++i)
                {
                    if (items[i].MailId == mailId)
                        return items[i];
                }
            }

            return null;
        }
        /// <summary>
        /// Copies only the mail list out of the fetched DataMailsRun into the shared store.
        /// </summary>
        private void SetMailList(DataMailsRun mails)
        {
            MailListData.SetMailList(mails.GetMailList());
        }

        public void CommitReadMails(List<long> mailIds)
        {
            var task = new TaskMailRead(mailIds);
            task.OnFinish(RecvReadMails);
            Bean<CALTAVIA.Net.TaskLayer>.Instance.AddTask(task);
        }

        /// <summary>
        /// The server returns a map from mail id to end time, and each known mail gets its end time
        /// updated. No change event is sent here.
        /// </summary>
        private void RecvReadMails(NetworkTask t)
        {
            var task = t as TaskMailRead;

            if (task != null)
            {
                if (task.IsAccpeted)
                {
                    var Data = task.GetResult() as TaskMailRead.Result;
                    if (null != Data)
                    {
                        foreach (var read in Data.mailReadMap)
                        {
                            DataMailItem mail = GetMail(read.Key);
                            if (null != mail)
                            {
                                mail.SetEndTime(read.Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the mail read locally in the cache held by MailListData. SendCachedReadMail later
        /// passes that cache on to the server side.
        /// </summary>
        public void AddMailReadCache(long mailId)
        {
            MailListData.CacheMailRead(mailId);
            BroadCastChangeEvent(MailMsgFilter.MailList);
        }

        public void RemoveTimeOutMails()
        {
            MailListData.RemoveTimeOutMails();
        }

        public void SendCachedReadMail()
        {
            if (MailListData != null)
                MailListData.SendCachedReadMail();
        }

        /// <summary>
        /// Uses the same condition as CommitGetAllAttachments (has an attachment, not read, no
        /// cost), so the two must be changed together.
        /// </summary>
        public bool HasAttachmentsUnGet()
        {
            if (MailListData != null)
            {
                var Ms = MailListData.GetMailList();
                for (int i = 0, iCount = Ms.Count; i < iCount; ++i)
                {
                    var mail = Ms[i];
                    if (mail.HasAttachment && !mail.IsRead && !mail.HasCost)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Collects every mail passing that condition into one claim request. Nothing is sent when
        /// none match.
        /// </summary>
        public void CommitGetAllAttachments()
        {
            if (MailListData != null)
            {
                List<long> attachList = new List<long>();
                var Ms = MailListData.GetMailList();
                for (int i = 0, iCount = Ms.Count; i < iCount; ++i)
                {
                    if (Ms[i].HasAttachment && !Ms[i].IsRead && !Ms[i].HasCost)
                    {
                        attachList.Add(Ms[i].MailId);
                    }
                }
                if (attachList.Count > 0)
                {
                    GetMailAttachment(attachList);
                }
            }
        }

        /// <summary>
        /// Drops the mail locally before the server answers. The server's deleted-id list is
        /// applied again in OnRecvMailDelete.
        /// </summary>
        public void CommitDeleteMail(long mailId)
        {
            MailListData.RemoveMail(mailId);
            List<long> list = new List<long>();
            list.Add(mailId);
            CommitDeleteMails(list);
        }     

        /// <summary>
        /// Goes through NetworkMan.SyncCommit rather than the TaskLayer queue used by the other
        /// requests.
        /// </summary>
        public void CommitDeleteMails(List<long> mailIds)
        {
            var task = new TaskMailDelete() { deletedIds = mailIds };
            task.OnFinish(OnRecvMailDelete);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Only ids the server reports as deleted are passed to OnDeleteMails, followed by a Delete
        /// event.
        /// </summary>
        private void OnRecvMailDelete(NetworkTask t)
        {
            var task = t as TaskMailDelete;
            if (null != task)
            {
                if (t.IsAccpeted)
                {
                    var Data = task.GetResult() as TaskMailDelete.Result;
                    if (null != Data)
                    {
                        MailListData.OnDeleteMails(Data.deletedIds);
                        BroadCastChangeEvent(MailMsgFilter.Delete);
                    }
                }
            }
        }

        public void ResortMailList()
        {
        }

       /// <summary>
       /// Deletes every read mail in one request. Returns false when there is no list or no read
       /// mail, true when a request was sent.
       /// </summary>
       public bool CommiteAllRemoveReadMails()
        {
            if (MailListData != null)
            {
                List<DataMailItem> Ms = MailListData.GetMailList();
                using (TempList<long> list = TempList<long>.Alloc())
                {
                    for (int i = 0, iCount = Ms.Count; i < iCount; ++i)
                    {
                        if (Ms[i].IsRead)
                            list.Add(Ms[i].MailId);
                    }
                    if (list.Count == 0)
                        return false;
                    // ToList copies the ids into a new List, so the request does not hold the
                    // temporary list that the using block disposes.
                    CommitDeleteMails(list.ToList());
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True if any mail has an attachment, whether or not it is read or already claimed.
        /// </summary>
        public bool IsExistHasAttachmentMail()
        {
            if (MailListData != null)
            {
                return MailListData.GetMailList().Exists(x => x.HasAttachment);
            }
            return false;
        }

    }
}
