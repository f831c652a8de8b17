// Stand-in for the game's server, the social part: the role's mails (a new role gets one welcome
// mail with an attachment, one item 300; MailRead marks mails read, MailAttachmentGet puts a mail's
// attachment into the main bag once, MailDelete deletes mails); the role's tasks (a new role has task 1 accepted; TaskComplete
// records the completion the client reports, TaskFinish gives the task's bonuses, read from the
// config XML tasks the client reads too, into the main bag once, activity points into the role's
// status, role exp levelling the role by rolelevelexps as the client does, and marks it finished; TaskAccept accepts the tasks asked for that are rows and not taken yet; TaskChangeBody gives
// the role the look of a change card's npc for the card's duration, ChangeCardPutOff clears it). Plain: mails
// never expire, no cost mail is charged, no other mail is sent (but the console line costmail's, listed at the next login); no task objective is checked
// (the client checks it), no follow-up task is given. The VIP level gift (VipAward of the level gift
// type) gives the items of the vips row of that level into the main bag and keeps the claim (vip_bonuses); its cost is not taken and the
// role's VIP level is not checked (the client checks both); an award that needs a payment (the cards)
// is answered unpaid, as nothing is ever charged. BillingGiftVerify lets a charge gift bag of the
// config XML chargegiftbags go to its purchase, which no billing makes on the desktop; no purchase is
// recorded. A new role has achievement 4800 accepted too (tasks row of type TASK_TYPE_ACHIEVEMENT);
// AchievementPointAward and ActivityPointAward give the bonuses of the achievementlevels row of that
// level and of the activitypointawards row of that id into the main bag and keep the claim in the role's login data
// (no day is kept); the role's achievement and activity points are not checked (the client checks them).
// TopTableList of the level table (the client's RankingLevel) ranks the roles the stand-in keeps by
// their level (then by id), that of the fight power (RankingPower) by the fight power kept from their last fight, the captains'
// (RankingCaptain) by their prestige, the tower's (1) by the floors won and the endless challenge's (21) by the floors passed (as
// TopTableSelfGet ranks them, Server.Arena.cs); another table is answered empty (no other ranks are kept), no history (old_rank).
// Every TopTableList answer (the arena's, war's and routine dungeon's tables too) carries its table's version: 1 at first, one more
// when the rows answered (order or values) differ from those the table last answered, so the client takes the new list.
// AccessControlAward (the coming-soon window's claim) gives the unlock_rewards of the accesscontrols row of that
// system_reward_identity into the main bag once and keeps the claim in the role's login data.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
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

		/// <summary>
		/// The task a new role has accepted (config XML tasks; its objective is role level 2, which the new
		/// role has).
		/// </summary>
		public const int FirstTask = 1;
		/// <summary>
		/// The achievement a new role has accepted (config XML tasks; objective role level 2, as task 1).
		/// </summary>
		public const int FirstAchievement = 4800;
		/// <summary>
		/// GTask.task_status as the client reads it at login (NetDataUtil): 0 accepted, 3 completed, 1 finished.
		/// </summary>
		public const int TaskAccepted = 0, TaskCompleted = 3, TaskFinished = 1;
		/// <summary>
		/// EGoodsType.GOODS_ACTIVITY_POINT, a bonus of the role's activity points (GSpecificalBonus.type).
		/// </summary>
		public const int GoodsActivityPoint = 103;

		private readonly Dictionary<long, List<GMail>> mailsOfRole = new Dictionary<long, List<GMail>>();

		/// <summary>
		/// A new role's welcome mail (one item 300 attached) and first task.
		/// </summary>
		private void GiveSocial(GRoleData role)
		{
			role.task_info.tasks.Add(new GTask { task_id = FirstTask, task_status = TaskAccepted, create_time = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
			role.task_info.tasks.Add(new GTask { task_id = FirstAchievement, task_status = TaskAccepted, create_time = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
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

		/// <summary>
		/// The console line "costmail &lt;role name&gt; &lt;item id&gt; &lt;count&gt;": the role gets a mail (one item 300
		/// attached) whose claim costs that many of that item; the client lists it at its next login (MailListGet).
		/// </summary>
		private void GiveCostMail(string roleName, int itemid, int count)
		{
			lock (mutex)
				foreach (GRoleData role in roleOfUser.Values.Where(r => r.rolebase.rolename == roleName))
				{
					MailsOf(role).Add(new GMail
					{
						mailId = ++nextId,
						dstRoleId = role.rolebase.roleid,
						srcRoleName = "系统",
						subject = "补领",
						title = "补领奖励",
						content = "领取需要花费。",
						mailSendTime = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
						keepDuration = MailKeepDuration,
						costs = { new GMailCostTriple { goodsType = (int)CALTAVIA.EGoodsType.GOODS_ITEM, goodsId = itemid, goodsCount = count } },
						attachments = { new GMailAttachmentPair { itemId = StartItem, count = 1 } },
					});
					System.Console.WriteLine("role {0}: a mail costing {1} of item {2}", roleName, count, itemid);
				}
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
		/// Deletes the role's mails of these ids; answers the ids deleted.
		/// </summary>
		private Protocol OnMailDelete(GRoleData role, MailDelete p)
		{
			var re = new MailDelete_Re();
			lock (mutex)
			{
				foreach (GMail mail in MailsOf(role).FindAll(m => p.mailIds.Contains(m.mailId)))
				{
					MailsOf(role).Remove(mail);
					re.isDelete.Add(mail.mailId);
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

		/// <summary>
		/// Records the completion of the role's accepted tasks of these ids; answers each as the client
		/// takes a completed backup (TaskStatus.TASK_HAS_FINISHED).
		/// </summary>
		private Protocol OnTaskComplete(GRoleData role, TaskComplete p)
		{
			var re = new TaskComplete_Re();
			lock (mutex)
			{
				foreach (GTask task in role.task_info.tasks)
					if (p.ids.Contains(task.task_id) && task.task_status == TaskAccepted)
					{
						task.task_status = TaskCompleted;
						re.tasks.Add(new GTask { task_id = task.task_id, task_status = (int)CALTAVIA.TaskStatus.TASK_HAS_FINISHED, create_time = task.create_time });
					}
			}
			return re;
		}

		/// <summary>
		/// Finishes the role's tasks of these ids that are not finished yet: their bonuses (the items of the
		/// task's row) go into the main bag, its role exp is added to the role's (levelled as the client levels
		/// it), the task is answered finished and listed as such.
		/// </summary>
		private Protocol OnTaskFinish(GRoleData role, TaskFinish p)
		{
			var re = new TaskFinish_Re();
			lock (mutex)
			{
				foreach (GTask task in role.task_info.tasks.FindAll(t => p.ids.Contains(t.task_id)))
				{
					XElement row = ConfigRow("tasks", task.task_id);
					if (row == null || row.Element("bonuses") == null)
						return new ErrorInfo { retcode = RetcodeNotServed, msg = "no task " + task.task_id };
					foreach (XElement bonus in row.Element("bonuses").Elements())
						if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
							re.item_bonus.bags.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")));
						else if ((string)bonus.Element("bonus_type") == "GOODS_ACTIVITY_POINT")
						{
							role.rolestatus.activity_point += (int)bonus.Element("bonus_count");
							re.item_bonus.bonuses.Add(new GSpecificalBonus { type = GoodsActivityPoint, count = (int)bonus.Element("bonus_count") });
						}
						else if ((string)bonus.Element("bonus_type") == "GOODS_EXP")
						{
							AddRoleExp(role, (int)bonus.Element("bonus_count"));
							re.item_bonus.exp += (int)bonus.Element("bonus_count");
						}
					role.task_info.tasks.Remove(task);
					role.task_info.finish_task_list.Add(task.task_id);
					re.tasks.Add(new GTask { task_id = task.task_id, task_status = TaskFinished, create_time = task.create_time });
				}
			}
			return re;
		}

		/// <summary>
		/// Adds role exp as the client does (RoleMan.AddExp): none at roleconst's max_level; a level (the main hero's too)
		/// for each rolelevelexps row's exp reached while the next level has a row, the row's exp taken off.
		/// </summary>
		private void AddRoleExp(GRoleData role, int exp)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "roleconst.xml");
			if (role.rolestatus.level >= (int)XDocument.Load(file).Root.Element("max_level"))
				return;
			role.rolestatus.exp += exp;
			XElement row;
			while ((row = ConfigRow("rolelevelexps", role.rolestatus.level, "level")) != null && role.rolestatus.exp >= (long)row.Element("exp")
				&& ConfigRow("rolelevelexps", role.rolestatus.level + 1, "level") != null)
			{
				role.rolestatus.exp -= (long)row.Element("exp");
				role.hero.level = ++role.rolestatus.level;
			}
		}

		/// <summary>
		/// Accepts the tasks of these ids that are rows of the config XML tasks and that the role has neither
		/// accepted nor finished: each is listed accepted and answered so (the client takes an id not answered as
		/// refused). The trigger is not checked (the client sends only tasks whose trigger is met).
		/// </summary>
		private Protocol OnTaskAccept(GRoleData role, TaskAccept p)
		{
			var re = new TaskAccept_Re();
			lock (mutex)
			{
				foreach (int id in p.ids)
					if (ConfigRow("tasks", id) != null && !role.task_info.finish_task_list.Contains(id) && !role.task_info.tasks.Exists(t => t.task_id == id))
					{
						var task = new GTask { task_id = id, task_status = TaskAccepted, create_time = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
						role.task_info.tasks.Add(task);
						re.tasks.Add(new GTask { task_id = id, task_status = TaskAccepted, create_time = task.create_time });
					}
			}
			return re;
		}

		/// <summary>
		/// A task's change of body (a finished task's finish_need_change_body, with its change card): the role
		/// takes the look of the card's use_npc_id (config XML itemchangecards) for the card's duration_time
		/// (seconds), kept in its status; answered with that npc, the card and the end (ms).
		/// </summary>
		private Protocol OnTaskChangeBody(GRoleData role, TaskChangeBody p)
		{
			XElement card = ConfigRow("itemchangecards", p.change_card_id);
			if (card == null)
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "no change card " + p.change_card_id };
			int npc = p.change_npc_id != 0 ? p.change_npc_id : (int)card.Element("use_npc_id");
			long end = Clock() + (long)card.Element("duration_time");
			lock (mutex)
			{
				role.rolestatus.change_npc_id = npc;
				role.rolestatus.change_card_id = p.change_card_id;
				role.rolestatus.stop_change_npc_time = end;
			}
			return new TaskChangeBody_Re { change_npc_id = npc, change_card_id = p.change_card_id, close_time = end * 1000 };
		}

		/// <summary>
		/// The change of body run out (the client's ChangeCardPutOff): the role's change of body is cleared.
		/// </summary>
		private Protocol OnChangeCardPutOff(GRoleData role)
		{
			lock (mutex)
			{
				role.rolestatus.change_npc_id = 0;
				role.rolestatus.change_card_id = 0;
				role.rolestatus.stop_change_npc_time = 0;
			}
			return new ChangeCardPutOff_Re();
		}

		/// <summary>
		/// VIPAwardType.Level, the VIP level gift, bought with the role's diamonds (GUIVIPMain).
		/// </summary>
		public const int VipLevelGift = 3;

		/// <summary>
		/// The VIP level gift: the items of the level's vips row go into the main bag, the gift kept claimed in the
		/// role's login data. The other awards
		/// (month, week and privilege cards) need a payment, which nothing makes: they are refused.
		/// </summary>
		private Protocol OnVipAward(GRoleData role, VipAward p)
		{
			if (p.type != VipLevelGift)
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "not paid" };
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "vips.xml");
			XElement row = XDocument.Load(file).Root.Elements().FirstOrDefault(r => (int)r.Element("level") == p.award_vip_level);
			if (row == null || row.Element("level_gifts") == null)
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "no VIP level gift " + p.award_vip_level };
			var re = new VipAward_Re();
			lock (mutex)
			{
				foreach (XElement bonus in row.Element("level_gifts").Element("items").Elements())
					if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
						re.item_award.bags.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")));
				if (!role.vip_bonuses.ContainsKey(VipLevelGift))
					role.vip_bonuses[VipLevelGift] = new List<GVipAward>();
				role.vip_bonuses[VipLevelGift].Add(new GVipAward { vip = p.award_vip_level, last_award_time = Clock() });
			}
			return re;
		}

		/// <summary>
		/// A charge gift bag's check before its purchase: errorCode 0 for a bag of chargegiftbags, 1 for none.
		/// </summary>
		private Protocol OnBillingGiftVerify(BillingGiftVerify p)
		{
			return new BillingGiftVerify_Re { errorCode = ConfigRow("chargegiftbags", p.giftId) != null ? 0 : 1 };
		}

		/// <summary>
		/// The items of a config XML row's bonuses into the main bag (an error for no row); the id is kept
		/// among the role's claims of its login data.
		/// </summary>
		private Protocol GiveBonuses(GRoleData role, XElement row, GCostOrBonusResult result, Protocol re, List<int> claimed, int id)
		{
			if (row == null)
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "no award row" };
			lock (mutex)
			{
				foreach (XElement bonus in row.Element("bonuses").Elements())
					if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
						result.bags.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")));
				if (!claimed.Contains(id))
					claimed.Add(id);
			}
			return re;
		}

		/// <summary>
		/// The achievement level's award (achievementlevels, keyed by level).
		/// </summary>
		private Protocol OnAchievementPointAward(GRoleData role, AchievementPointAward p)
		{
			var re = new AchievementPointAward_Re();
			return GiveBonuses(role, ConfigRow("achievementlevels", p.id, "level"), re.item_bonus, re, role.achievement_point_award, p.id);
		}

		/// <summary>
		/// The daily activity box's award (activitypointawards).
		/// </summary>
		private Protocol OnActivityPointAward(GRoleData role, ActivityPointAward p)
		{
			var re = new ActivityPointAward_Re();
			return GiveBonuses(role, ConfigRow("activitypointawards", p.id), re.item_bonus, re, role.activity_point_award, p.id);
		}

		/// <summary>
		/// The coming-soon window's claim: the unlock_rewards of the accesscontrols row whose system_reward_identity is the
		/// id, into the main bag, and the id kept among the role's claimed rewards (its login data); a claimed id is refused.
		/// The module's unlock is not checked (the client offers the claim only once it is unlocked).
		/// </summary>
		private Protocol OnAccessControlAward(GRoleData role, AccessControlAward p)
		{
			var re = new AccessControlAward_Re();
			XElement row = ConfigRow("accesscontrols", p.id, "system_reward_identity");
			lock (mutex)
			{
				if (row == null || role.rolestatus.access_control_awards.Contains(p.id))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no reward " + p.id };
				foreach (XElement bonus in row.Element("unlock_rewards").Elements())
					if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
						re.bonus.bags.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")));
				role.rolestatus.access_control_awards.Add(p.id);
			}
			return re;
		}

		/// <summary>
		/// TopTableList.ranktype of the level table (TopRankingListMan.ConvertGlobalRankTypeAtServer).
		/// </summary>
		public const byte RankLevel = 4;

		/// <summary>
		/// TopTableList.ranktype of the captains' table (RankingCaptain), ranked by the role's prestige.
		/// </summary>
		public const byte RankCaptain = 9;

		/// <summary>
		/// TopTableList.ranktype of the fight power table (RankingPower).
		/// </summary>
		public const byte RankPower = 5;

		/// <summary>
		/// What a table ranks the roles kept by, as the stand-in keeps it: the level table by level, the fight power table by the
		/// fight power of the role's last fight, the captains' by prestige, the tower's by the floors won, the endless challenge's by
		/// the floors passed (its stars are spent on buffs); null for a table the stand-in keeps none of.
		/// </summary>
		private System.Func<GRoleData, long> RankValue(byte ranktype)
		{
			switch (ranktype)
			{
				case RankLevel: return r => r.rolestatus.level;
				case RankPower: return r => r.rolestatus.fightpower;
				case RankCaptain: return r => r.rolestatus.prestige;
				case RankTower: return r => towerFloors.ContainsKey(r.rolebase.roleid) ? towerFloors[r.rolebase.roleid].Count(f => f.finished) : 0;
				case RankEndlessChallenge: return r => EndlessFloor(r) - 1;
				default: return null;
			}
		}

		/// <summary>
		/// A table of RankValue over the roles kept, by value, then id: up to max rows (all for 0), and the role's own row; another
		/// table (the crystal transport's …) is empty: no other ranks are kept.
		/// </summary>
		private Protocol OnTopTableList(GRoleData role, TopTableList p)
		{
			if (p.ranktype == RankArena)
				return ArenaTable(role, p);
			if (p.ranktype == RankWarTodayScore)
				return WarTodayTable(role, p);
			TopTableList_Re routine = RoutineTable(role, p);
			if (routine != null)
				return routine;
			System.Func<GRoleData, long> valueOf = RankValue(p.ranktype);
			if (valueOf == null)
				return new TopTableList_Re();
			var re = new TopTableList_Re();
			lock (mutex)
			{
				List<GRoleData> ranked = roleOfUser.Values.OrderByDescending(valueOf).ThenBy(r => r.rolebase.roleid).ToList();
				for (int i = 0; i < ranked.Count; ++i)
				{
					var rank = new GRank { id = ranked[i].rolebase.roleid, name = ranked[i].rolebase.rolename, level = ranked[i].rolestatus.level, rank = i + 1, value = valueOf(ranked[i]) };
					if (p.max <= 0 || i < p.max)
						re.rank_list.Add(rank);
					if (ranked[i] == role)
						re.my = rank;
				}
			}
			return re;
		}

		/// <summary>
		/// Each table's (ranktype's) rows last answered and its version.
		/// </summary>
		private readonly Dictionary<byte, System.Tuple<string, int>> tableVersions = new Dictionary<byte, System.Tuple<string, int>>();

		/// <summary>
		/// The answer with its table's version: 1 at first, one more when the rows (order or values) differ from those last
		/// answered, as the client takes a list only of a higher version than its cached one (DataRankRun.UpdateRankList).
		/// </summary>
		private Protocol Versioned(byte ranktype, Protocol answer)
		{
			var re = (TopTableList_Re)answer;
			string rows = string.Join(";", re.rank_list.Select(r => r.id + " " + r.name + " " + r.level + " " + r.value + " " + r.value1 + " " + r.value2));
			lock (mutex)
			{
				System.Tuple<string, int> last;
				re.version = !tableVersions.TryGetValue(ranktype, out last) ? 1 : last.Item1 == rows ? last.Item2 : last.Item2 + 1;
				tableVersions[ranktype] = System.Tuple.Create(rows, re.version);
			}
			return re;
		}

		/// <summary>
		/// The row of this id of a config XML table of the data folder, as the client reads it.
		/// </summary>
		private XElement ConfigRow(string table, int id, string key = "id")
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", table + ".xml");
			if (!File.Exists(file))
				return null;
			foreach (XElement row in XDocument.Load(file).Root.Elements())
				if ((int?)row.Element(key) == id)
					return row;
			return null;
		}
	}
}
