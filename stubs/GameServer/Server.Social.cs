// Stand-in for the game's server, the social part: the role's mails (a new role gets one welcome
// mail with an attachment, one item 300; MailRead marks mails read, MailAttachmentGet puts a mail's
// attachment into the main bag once). Plain: mails never expire, no cost mail is charged, no other
// mail is ever sent.
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// How long a mail is kept (seconds): 30 days, so the client drops none as expired.
		/// </summary>
		public const long MailKeepDuration = 30 * 24 * 3600;

		private readonly Dictionary<long, List<GMail>> mailsOfRole = new Dictionary<long, List<GMail>>();

		/// <summary>
		/// A new role's welcome mail: one item 300 attached.
		/// </summary>
		private void GiveSocial(GRoleData role)
		{
			mailsOfRole[role.rolebase.roleid] = new List<GMail>
			{
				new GMail
				{
					mailId = ++nextId,
					dstRoleId = role.rolebase.roleid,
					srcRoleName = "系统",
					subject = "欢迎",
					title = "欢迎来到游戏",
					content = "附件是一瓶药水。",
					mailSendTime = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
					keepDuration = MailKeepDuration,
					attachments = { new GMailAttachmentPair { itemId = StartItem, count = 1 } },
				},
			};
		}

		private List<GMail> MailsOf(GRoleData role)
		{
			List<GMail> mails;
			if (!mailsOfRole.TryGetValue(role.rolebase.roleid, out mails))
				mailsOfRole.Add(role.rolebase.roleid, mails = new List<GMail>());
			return mails;
		}

		private Protocol OnMailListGet(GRoleData role)
		{
			lock (mutex)
			{
				return new MailListGet_Re { mailList = new List<GMail>(MailsOf(role)) };
			}
		}

		/// <summary>
		/// Marks the role's mails of these ids read; answers each with its end time.
		/// </summary>
		private Protocol OnMailRead(GRoleData role, MailRead p)
		{
			var re = new MailRead_Re();
			lock (mutex)
			{
				foreach (GMail mail in MailsOf(role))
					if (p.mailIds.Contains(mail.mailId))
					{
						mail.read = true;
						re.isReadMap[mail.mailId] = mail.mailSendTime + mail.keepDuration;
					}
			}
			return re;
		}

		/// <summary>
		/// Puts the attachments of these mails, those not taken yet, into the main bag.
		/// </summary>
		private Protocol OnMailAttachmentGet(GRoleData role, MailAttachmentGet p)
		{
			var re = new MailAttachmentGet_Re();
			lock (mutex)
			{
				foreach (GMail mail in MailsOf(role))
					if (p.mailIds.Contains(mail.mailId) && !mail.isAttachmentGet)
					{
						mail.isAttachmentGet = true;
						mail.read = true;
						foreach (GMailAttachmentPair attachment in mail.attachments)
							re.mailAwardResult.bags.Add(AddToMainBag(role, attachment.itemId, attachment.count));
						re.isAttachmentGetMap[mail.mailId] = mail.mailSendTime + mail.keepDuration;
					}
			}
			return re;
		}

		/// <summary>
		/// Adds count of an item to the main bag; the change as the client takes it (the stack's new count).
		/// </summary>
		private GRoleBagItemChange AddToMainBag(GRoleData role, int itemid, int count)
		{
			GRoleBag bag = role.rolebags.Find(b => b.type == (int)CALTAVIA.BagType.MAIN_PACK);
			if (bag == null)
				role.rolebags.Add(bag = new GRoleBag { type = (int)CALTAVIA.BagType.MAIN_PACK });
			GItem item = bag.gItems.Find(i => i.itemid == itemid);
			if (item == null)
				bag.gItems.Add(item = new GItem { uuid = ++nextId, itemid = itemid });
			item.count += count;
			return new GRoleBagItemChange { type = bag.type, gItems = { new GItem { uuid = item.uuid, itemid = itemid, count = item.count } } };
		}
	}
}
