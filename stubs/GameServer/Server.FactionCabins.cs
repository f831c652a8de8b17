// Stand-in for the game's server, the faction's other screens: the donation (FactionMemberDonate: the
// level's progress, funds and bonuses of factiondonations, the faction's progress and donors of the day kept;
// FactionDonateRefreshAward: the bonuses of the role's faction level's reward of that order, taken once), the
// administration's recruit conditions (FactionRecruitConditionSet: kept for FactionApplicantsGet, the join list and the join's level rule) and its recruit broadcast (FactionRecruitPublish:
// sent now, once; no chat line sent), a facility's upgrade (FactionFacilityUpgrade: the level asked at once, its factionfacilities fund cost taken
// from the faction's funds; no construction time) the faction's notice (FactionMessageSend: counted, no mail sent), and the faction screen's dialogs (FactionNameOrBadgeChange,
// FactionNotificationChange, FactionMemberRemarksChange: the name, bulletin or member's remarks kept, a new name on the members' info
// too, so on their ships, a new name or bulletin told to the other members on line (Server.Faction.cs: BaseMoved); no cost, no name check),
// the crystal transport's records (FactionCrystalTransportPersonalRecordsGet: the role's won snatches and revenges and its snatched ships
// and revenged snatches, read from the snatch alerts of Server.Alerts.cs at the snatch's time, and its ships' arrivals), and the war's
// personal records (FactionBattleGetPersonRecord: the won war fights the role fought, as attacker or as the fort's holder),
// and the routine dungeon's reset setting (FactionRoutineDungeonDifficultySet: answered as asked; not kept).
// Plain: no cost taken from the role, no daily reset, no check of the progress a reward needs or of authority (the client's).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private class FactionDay
		{
			public int progress;
			public int donors;
		}

		private readonly Dictionary<long, FactionDay> factionDays = new Dictionary<long, FactionDay>();
		private readonly Dictionary<long, int> donationAwardsTaken = new Dictionary<long, int>();
		private readonly Dictionary<long, int> noticesSent = new Dictionary<long, int>();
		private readonly Dictionary<long, List<GFactionBattlePersonRecord>> warRecords = new Dictionary<long, List<GFactionBattlePersonRecord>>();

		/// <summary>
		/// A won war fight (FactionWarOver): a record for the attacker and one for the fort's holder it was taken from.
		/// </summary>
		private void WarRecord(GRoleData role, GFactionBattleDungeonRequest fight)
		{
			GFactionBattleDataFortBriefInfo fort = Fort(fight.regionIndex, fight.mapIndex, fight.fortIndex);
			Faction holders = factions.Find(f => f.info.factionid == fort.occupyFactionId);
			var position = new GFactionBattleDataFortPosition { regionIndex = fight.regionIndex, mapIndex = fight.mapIndex, fortIndex = fight.fortIndex };
			long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			foreach (var record in new[] {
				Tuple.Create(role.rolebase.roleid, new GFactionBattlePersonRecord { time = now, isAttack = true, win = true, opponentId = fort.occupyRoleId, opponentName = fort.occupyRoleName, opponentFactionName = holders == null ? "" : holders.info.factionname, fortPosition = position }),
				Tuple.Create(fort.occupyRoleId, new GFactionBattlePersonRecord { time = now, isAttack = false, win = false, opponentId = role.rolebase.roleid, opponentName = role.rolebase.rolename, opponentFactionName = FactionOf(role).info.factionname, fortPosition = position }) })
			{
				List<GFactionBattlePersonRecord> list;
				if (!warRecords.TryGetValue(record.Item1, out list))
					warRecords[record.Item1] = list = new List<GFactionBattlePersonRecord>();
				list.Add(record.Item2);
			}
		}

		private Protocol OnFactionCabins(GRoleData role, Protocol p)
		{
			lock (mutex)
			{
				Faction mine = FactionOf(role);
				if (mine == null)
					return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no faction" };
				switch (p.GetProtocolType())
				{
				case FactionMemberDonate.PROTOCOL_TYPE:
					int level = ((FactionMemberDonate)p).amount;
					XElement plan = GamblingRows("factiondonations").FirstOrDefault(r => (int)Enum.Parse(typeof(CALTAVIA.FactionDonationLevel), (string)r.Element("level")) == level);
					if (plan == null)
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no such donation" };
					FactionDay day;
					if (!factionDays.TryGetValue(mine.info.factionid, out day))
						factionDays[mine.info.factionid] = day = new FactionDay();
					day.progress += (int)plan.Element("donation_value_increment");
					day.donors++;
					mine.info.fund += (int)plan.Element("faction_fund_increment");
					var donated = new FactionMemberDonate_Re { total_donate_value = day.progress, total_donator_count = day.donors, fund = mine.info.fund };
					donated.award.bags.AddRange(Bonuses(role, plan.Element("bonuses")));
					return donated;
				case FactionDonateRefreshAward.PROTOCOL_TYPE:
					int order = ((FactionDonateRefreshAward)p).idx;
					int taken;
					donationAwardsTaken.TryGetValue(role.rolebase.roleid, out taken);
					XElement reward = GamblingRows("factionlevels").Where(r => (int)r.Element("level") == mine.info.level)
						.SelectMany(r => r.Element("donation_rewards").Elements())
						.FirstOrDefault(r => (int)Enum.Parse(typeof(CALTAVIA.FactionDonationRewardBitmask), (string)r.Element("order")) == order);
					if (reward == null || (taken & order) != 0)
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no such reward, or taken" };
					donationAwardsTaken[role.rolebase.roleid] = taken | order;
					var acquired = new FactionDonateRefreshAward_Re { faction_donate_award = taken | order };
					acquired.item_bonus.bags.AddRange(Bonuses(role, reward.Element("bonuses")));
					return acquired;
				case FactionRecruitConditionSet.PROTOCOL_TYPE:
					var conditions = (FactionRecruitConditionSet)p;
					mine.recruit.apply_level_conditions = conditions.level;
					mine.recruit.apply_operation_conditions = conditions.operation;
					mine.recruit.recruit_manifesto = conditions.manifesto;
					return new FactionRecruitConditionSet_Re { level = conditions.level, operation = conditions.operation, manifesto = conditions.manifesto };
				case FactionRecruitPublish.PROTOCOL_TYPE:
					return new FactionRecruitPublish_Re { last_recruit_publish_time = Clock(), recruit_publish_count = 1 };
				case FactionFacilityUpgrade.PROTOCOL_TYPE:
					var upgrade = (FactionFacilityUpgrade)p;
					int index = Array.IndexOf(Enum.GetValues(typeof(CALTAVIA.FactionFacilityType)), (CALTAVIA.FactionFacilityType)upgrade.facility);
					XElement need = GamblingRows("factionfacilities").Where(r => (string)r.Element("facility_type") == ((CALTAVIA.FactionFacilityType)upgrade.facility).ToString())
						.SelectMany(r => r.Element("upgrade_requirements").Elements()).FirstOrDefault(r => (int)r.Element("level") == upgrade.level);
					int cost = need == null ? 0 : (int?)need.Element("faction_fund_cost") ?? 0;
					if (need == null || index < 0 || mine.info.fund < cost)
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no such level, or funds short" };
					mine.info.fund -= cost;
					mine.info.facilities[index] = upgrade.level;
					var upgraded = new FactionFacilityUpgrade_Re { fund = mine.info.fund };
					upgraded.info.facilities.AddRange(mine.info.facilities);
					return upgraded;
				case FactionMessageSend.PROTOCOL_TYPE:
					int notices;
					noticesSent.TryGetValue(role.rolebase.roleid, out notices);
					noticesSent[role.rolebase.roleid] = ++notices;
					return new FactionMessageSend_Re { last_message_broadcast_time = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), message_broadcast_count = notices };
				case FactionNameOrBadgeChange.PROTOCOL_TYPE:
					var rename = (FactionNameOrBadgeChange)p;
					if (rename.name != "")
					{
						mine.info.factionname = rename.name;
						mine.members.ForEach(m => m.info.factionName = rename.name);
					}
					if (rename.badge != 0)
						mine.info.badge = rename.badge;
					BaseMoved(mine, role.rolebase.roleid);
					return new FactionNameOrBadgeChange_Re { info = mine.info };
				case FactionNotificationChange.PROTOCOL_TYPE:
					mine.info.notification = ((FactionNotificationChange)p).notification;
					BaseMoved(mine, role.rolebase.roleid);
					return new FactionNotificationChange_Re { info = mine.info };
				case FactionMemberRemarksChange.PROTOCOL_TYPE:
					var remarks = (FactionMemberRemarksChange)p;
					GFactionMember member = mine.members.Find(m => m.roleid == remarks.roleid);
					if (member == null)
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no such member" };
					member.remarks = remarks.remarks;
					return new FactionMemberRemarksChange_Re { member = member };
				case FactionBattleGetPersonRecord.PROTOCOL_TYPE:
					var records = new FactionBattleGetPersonRecord_Re();
					List<GFactionBattlePersonRecord> kept;
					if (warRecords.TryGetValue(role.rolebase.roleid, out kept))
						records.records.AddRange(kept);
					return records;
				case FactionRoutineDungeonDifficultySet.PROTOCOL_TYPE:
					return new FactionRoutineDungeonDifficultySet_Re { how = ((FactionRoutineDungeonDifficultySet)p).how };
				case FactionCrystalTransportPersonalRecordsGet.PROTOCOL_TYPE:
					return CrystalRecords(role);
				}
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "not served" };
			}
		}

		/// <summary>
		/// The role's crystal transport records, read from the snatch alerts kept (Server.Alerts.cs): a snatch the role won and a
		/// revenge it took are won plunder records of the other's faction with the ship's colour; its ship snatched is an event 0
		/// (the snatcher, its faction, the colour), its snatch revenged an event 3 (the revenger); all at the snatch's time (a
		/// revenge's own is not kept).
		/// </summary>
		private FactionCrystalTransportPersonalRecordsGet_Re CrystalRecords(GRoleData role)
		{
			var re = new FactionCrystalTransportPersonalRecordsGet_Re();
			string id = role.rolebase.roleid.ToString();
			int snatched = (int?)GamblingRows("alertmessageconst").FirstOrDefault(e => e.Name == "crystal_transport_be_robbed_message_id") ?? 0;
			foreach (GAlert alert in alerts.Values.SelectMany(a => a).Where(a => a.alertConfId == snatched))
			{
				Faction owners, snatchers;
				factionOfRole.TryGetValue(alert.dstRoleId, out owners);
				factionOfRole.TryGetValue(long.Parse(alert.args[4]), out snatchers);
				bool mineSnatched = alert.dstRoleId == role.rolebase.roleid, revenged = alert.args[7] == "1";
				Faction other = mineSnatched ? snatchers : owners;
				if ((alert.args[4] == id || (mineSnatched && revenged)) && other != null)
					re.records.Add(new GRoleFactionCrystalTransportPlunderRecord { win = true, plunder_time = alert.sendTime, faction_id = other.info.factionid,
						faction_name = other.info.factionname, faction_level = other.info.level, color1 = int.Parse(alert.args[5]) });
				if (mineSnatched)
					re.events.Add(new GFactionCrystalTransportEvent { time = alert.sendTime, event_type = 0, longs = { 0, 0, 0, 0, long.Parse(alert.args[5]), snatchers == null ? 0 : snatchers.info.level },
						strings = { alert.args[1], "", alert.args[0] } });
				else if (alert.args[4] == id && revenged)
					re.events.Add(new GFactionCrystalTransportEvent { time = alert.sendTime, event_type = 3, longs = { 0 },
						strings = { owners == null ? "" : owners.info.factionname, "", roleOfUser.Values.First(r => r.rolebase.roleid == alert.dstRoleId).rolebase.rolename } });
			}
			re.events.AddRange(Of(crystalArrivals, role.rolebase.roleid));
			return re;
		}

		/// <summary>
		/// A row's item bonuses put into the role's main bag.
		/// </summary>
		private List<GRoleBagItemChange> Bonuses(GRoleData role, XElement bonuses)
		{
			var changes = new List<GRoleBagItemChange>();
			if (bonuses != null)
				foreach (XElement bonus in bonuses.Elements())
					if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
						changes.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")));
			return changes;
		}
	}
}
