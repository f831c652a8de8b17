/*
 * Keeps the mail list and the read ids not yet sent. Every path that adds mails (a GMail list, a
 * list of items or one new mail) sorts again with SortMan.MailCompare. Removals keep the order
 * already there. Reads collect through CacheMailRead and reach MailMan only when
 * SendCachedReadMail sends them as one batch.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// The role's mailbox: mails kept sorted unread first, newest first (SortMan.MailCompare), and
    /// the ids read locally that are not sent to the server yet.
    /// </summary>
    public class DataMailsRun
    {
        private readonly List<DataMailItem> mails = new List<DataMailItem>();
        private readonly List<long> cachedReadIds = new List<long>();

        /// <summary>
        /// Returns the live list, not a copy, so a caller that adds or edits items must hand it
        /// back through SetMailList to sort it again.
        /// </summary>
        public List<DataMailItem> GetMailList()
        {
            return mails;
        }

        public void SetMailList(List<GMail> gmails)
        {
            mails.Clear();
            for (int i = 0; i < gmails.Count; ++i)
            {
                mails.Add(new DataMailItem(gmails[i]));
            }
            mails.Sort(SortMan.MailCompare);
        }

        public void SetMailList(List<DataMailItem> items)
        {
            // This check is needed when the list from GetMailList comes back: clearing it first
            // would empty items as well, so the same list is only sorted again.
            if (items != mails)
            {
                mails.Clear();
                mails.AddRange(items);
            }
            mails.Sort(SortMan.MailCompare);
        }

        public void RecvNewMail(GMail mail)
        {
            mails.Add(new DataMailItem(mail));
            mails.Sort(SortMan.MailCompare);
        }

        public void RemoveMail(long mailId)
        {
            // Drops every item with that id, duplicates included; an unknown id changes nothing.
            mails.RemoveAll(m => m.MailId == mailId);
        }

        public void OnDeleteMails(List<long> mailIds)
        {
            if (mailIds != null)
            {
                mails.RemoveAll(m => mailIds.Contains(m.MailId));
            }
        }

        public void RemoveTimeOutMails()
        {
            long now = Bean<TimeMan>.Instance.Now;
            // Only strictly earlier times are removed, so a mail whose EndTime equals now stays
            // until a later call.
            mails.RemoveAll(m => m.EndTime < now);
        }

        public int GetUnreadMailCount()
        {
            int count = 0;
            for (int i = 0; i < mails.Count; ++i)
            {
                if (!mails[i].IsRead)
                    ++count;
            }
            return count;
        }

        public void CacheMailRead(long mailId)
        {
            if (!cachedReadIds.Contains(mailId))
                cachedReadIds.Add(mailId);
        }

        /// <summary>
        /// Sends the reads cached since the last call in one request; nothing is sent when none
        /// are cached.
        /// </summary>
        public void SendCachedReadMail()
        {
            if (cachedReadIds.Count == 0)
                return;
            // A copy is passed, so clearing the cache below leaves the request's list intact.
            Bean<MailMan>.Instance.CommitReadMails(new List<long>(cachedReadIds));
            cachedReadIds.Clear();
        }

        public void Clear()
        {
            mails.Clear();
            cachedReadIds.Clear();
        }
    }
}
