using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// One mail of the role's mailbox, filled from the server's GMail. A mail with a config type
    /// (mailConfId) takes its sender, subject, title and text from ConfMail, the text formatted
    /// with the mail's content arguments; otherwise the server's own strings are shown.
    /// </summary>
    public class DataMailItem
    {
        private readonly GMail mail;
        private readonly List<ConfBonus> attachements = new List<ConfBonus>();
        private readonly List<ConfCost> costs = new List<ConfCost>();

        public DataMailItem(GMail mail)
        {
            this.mail = mail;
            EndTime = mail.mailSendTime + mail.keepDuration;
            for (int i = 0; i < mail.attachments.Count; ++i)
            {
                attachements.Add(ItemMan.NewConfBounus(EGoodsType.GOODS_ITEM, mail.attachments[i].itemId, mail.attachments[i].count, 0, false));
            }
            for (int i = 0; i < mail.costs.Count; ++i)
            {
                GMailCostTriple cost = mail.costs[i];
                costs.Add(ConfCost.NewConfCost((EGoodsType)cost.goodsType, cost.goodsCount, cost.goodsId));
            }
        }

        public long MailId { get { return mail.mailId; } }
        /// <summary>
        /// A mail with an attachment or a cost counts as read once that is claimed (the mailbox offers
        /// the claim until then, GUIMailHeadListItem keeps its head unread). Reading a mail marks it read
        /// for the server: MailMan caches the read and sends it when the mail panel hides.
        /// </summary>
        public bool IsRead
        {
            get { return HasAttachment || HasCost ? mail.isAttachmentGet : mail.read; }
            set
            {
                if (value && !mail.read)
                {
                    mail.read = true;
                    Bean<MailMan>.Instance.AddMailReadCache(MailId);
                }
            }
        }
        public bool IsAttachmentGet { get { return mail.isAttachmentGet; } }
        public long SendTime { get { return mail.mailSendTime; } }
        public long EndTime { get; private set; }
        public string SendDate { get { return Bean<TimeMan>.Instance.DateTimeToString(SendTime); } }
        public bool HasAttachment { get { return attachements.Count > 0; } }
        public bool HasCost { get { return costs.Count > 0; } }
        public List<ConfBonus> Attachements { get { return attachements; } }
        public List<ConfCost> Costs { get { return costs; } }

        private ConfMail Conf
        {
            get { return mail.mailConfId > 0 && Config.mails != null ? Config.mails[mail.mailConfId] : null; }
        }

        public string From
        {
            get { return Conf == null || !string.IsNullOrEmpty(mail.srcRoleName) ? mail.srcRoleName : Locale.L(Conf.source_role_name); }
        }

        public string Subject
        {
            get { return Conf == null ? mail.subject : Locale.L(Conf.subject, mail.contentArgs.ToArray()); }
        }

        public string Title
        {
            get { return Conf == null ? mail.title : Locale.L(Conf.title, mail.contentArgs.ToArray()); }
        }

        public string Content
        {
            get { return Conf == null ? mail.content : Locale.L(Conf.content, mail.contentArgs.ToArray()); }
        }

        /// <summary>
        /// A claimed attachment marks the mail read: the mailbox shows it as drawn from then on.
        /// </summary>
        public void SetAttachDrawed()
        {
            mail.isAttachmentGet = true;
            mail.read = true;
        }

        public void SetEndTime(long endTime)
        {
            EndTime = endTime;
        }
    }
}
