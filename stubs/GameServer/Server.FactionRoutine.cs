// Stand-in for the game's server, the faction's routine dungeon beyond its chapter: the dungeons a faction has beaten
// (FactionRoutineDungeonGet: their histories, progress 0, and the version), kept from the console line
// "routine <role name>", which stands in for the fights no C# code enters: every dungeon of the faction's chapter
// (RoutineChapter, factionroutinedungeonchapters) is beaten by that role, the role earns each dungeon's
// member_challenge_point_reward, the faction's chapter is cleared at that time, and the members on line are told
// (FactionVersionsSync type 10, upon which their clients ask the dungeons). Its rewards: the point rewards taken
// (FactionRoutineDungeonRewardGet: by stage; FactionRoutineDungeonQualityRewardGet: the asked slot of the stage goes
// to the role, with the stage's first variation, chosen: no draw, its item into the main bag) and the chapter's first
// clear reward (FactionRoutineDungeonFirstClearRewardGet: its items into the main bag, once a role; the chapters claimed in the
// role's faction data). Its rankings
// (TopTableList): type 18, the faction's members by their points; type 20, the factions that cleared the chapter
// by the time they cleared it (the badge as value2). No points threshold, stage or clear check of its own (the client's).
// The console's "diamondpacket <role name>" (below) gives a role the right to send diamond red packets.
// And an invitation (InvitationPost): answered, and the invitee's client, when on line, is told (InvitationRequestNotify with
// the inviter's name, level, career, face and hair, and the post's data); no invitation is kept.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// TopTableList.ranktype of the routine dungeon's member points (TaskFactionRoutineDungeonPointRanking).
		/// </summary>
		public const byte RankRoutinePoints = 18;
		/// <summary>
		/// TopTableList.ranktype of the routine dungeon's chapter ranking (TaskFactionRoutineDungeonChapterRanking).
		/// </summary>
		public const byte RankRoutineChapter = 20;
		/// <summary>
		/// FactionVersionsSync.type of the routine dungeon's progress (BGTaskFactionVersionSync's "FactionRoutineDungeon").
		/// </summary>
		public const int RoutineDungeonVersion = 10;

		private class RoutineProgress
		{
			public long version;
			public long clearedAt;
			public List<GFactionRoutineDungeonHistory> beaten = new List<GFactionRoutineDungeonHistory>();
			public Dictionary<int, List<GFactionBossCampaignReward>> taken = new Dictionary<int, List<GFactionBossCampaignReward>>();
		}

		private readonly Dictionary<long, RoutineProgress> routineOfFaction = new Dictionary<long, RoutineProgress>();
		private readonly Dictionary<long, int> routinePoints = new Dictionary<long, int>();
		private readonly Dictionary<long, List<int>> routineFirstClears = new Dictionary<long, List<int>>();

		private RoutineProgress RoutineOf(Faction f)
		{
			RoutineProgress r;
			if (!routineOfFaction.TryGetValue(f.info.factionid, out r))
				routineOfFaction[f.info.factionid] = r = new RoutineProgress();
			return r;
		}

		private XElement RoutineChapterRow()
		{
			return GamblingRows("factionroutinedungeonchapters").FirstOrDefault(r => (int)r.Element("id") == RoutineChapter);
		}

		/// <summary>
		/// The routine dungeon's requests of a member (under the lock).
		/// </summary>
		private Protocol OnFactionRoutine(Faction mine, GRoleData role, Protocol p)
		{
			RoutineProgress routine = RoutineOf(mine);
			switch (p.GetProtocolType())
			{
			case FactionRoutineDungeonGet.PROTOCOL_TYPE:
				return new FactionRoutineDungeonGet_Re { dungeonhistories = new List<GFactionRoutineDungeonHistory>(routine.beaten), version = routine.version };
			case FactionRoutineDungeonRewardGet.PROTOCOL_TYPE:
				var rewards = new FactionRoutineDungeonRewardGet_Re { version = routine.version };
				foreach (var chapter in routine.taken)
					rewards.rewards[chapter.Key] = new List<GFactionBossCampaignReward>(chapter.Value);
				return rewards;
			case FactionRoutineDungeonQualityRewardGet.PROTOCOL_TYPE:
				var asked = (FactionRoutineDungeonQualityRewardGet)p;
				XElement stage = RoutineChapterRow()?.Element("point_rewards")?.Elements().ElementAtOrDefault(asked.level);
				XElement variation = stage?.Element("variations")?.Elements().FirstOrDefault();
				if (variation == null)
					return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no point reward stage " + asked.level };
				List<GFactionBossCampaignReward> chests;
				if (!routine.taken.TryGetValue(asked.level, out chests))
					routine.taken[asked.level] = chests = new List<GFactionBossCampaignReward>();
				var chest = new GFactionBossCampaignReward { chapter_id = (byte)asked.chapterid, index = (byte)asked.index, roleid = role.rolebase.roleid, rolename = role.rolebase.rolename, reward = 0 };
				chests.Add(chest);
				var quality = new FactionRoutineDungeonQualityRewardGet_Re { chest = chest };
				quality.rewards.Add(BonusOf(role, variation));
				return quality;
			case FactionRoutineDungeonFirstClearRewardGet.PROTOCOL_TYPE:
				int chapterid = ((FactionRoutineDungeonFirstClearRewardGet)p).chapterid;
				List<int> claimed = RoutineFirstClears(role);
				if (claimed.Contains(chapterid))
					return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "first clear reward taken" };
				claimed.Add(chapterid);
				var first = new FactionRoutineDungeonFirstClearRewardGet_Re { chapterid = chapterid };
				foreach (XElement bonus in RoutineChapterRow()?.Element("first_time_clear_bonuses")?.Elements() ?? Enumerable.Empty<XElement>())
					first.rewards.Add(BonusOf(role, bonus));
				return first;
			}
			return null;
		}

		/// <summary>
		/// The chapters whose first clear reward the role has taken (also in its faction data, FactionDataGet).
		/// </summary>
		private List<int> RoutineFirstClears(GRoleData role)
		{
			List<int> claimed;
			if (!routineFirstClears.TryGetValue(role.rolebase.roleid, out claimed))
				routineFirstClears[role.rolebase.roleid] = claimed = new List<int>();
			return claimed;
		}

		/// <summary>
		/// A bonus row given to the role: an item into the main bag (no other kind is given).
		/// </summary>
		private GCostOrBonusResult BonusOf(GRoleData role, XElement bonus)
		{
			var result = new GCostOrBonusResult();
			if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
				result.bags.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")));
			return result;
		}

		/// <summary>
		/// The routine dungeon's rankings (TopTableList types 18 and 20), or null for another table.
		/// </summary>
		private TopTableList_Re RoutineTable(GRoleData role, TopTableList p)
		{
			if (p.ranktype != RankRoutinePoints && p.ranktype != RankRoutineChapter)
				return null;
			var re = new TopTableList_Re();
			lock (mutex)
			{
				Faction mine = FactionOf(role);
				if (p.ranktype == RankRoutinePoints)
				{
					if (mine == null)
						return re;
					int points;
					List<GFactionMember> ranked = mine.members.OrderByDescending(m => routinePoints.TryGetValue(m.roleid, out points) ? points : 0).ThenBy(m => m.roleid).ToList();
					for (int i = 0; i < ranked.Count; ++i)
					{
						routinePoints.TryGetValue(ranked[i].roleid, out points);
						var rank = new GRank { id = ranked[i].roleid, name = ranked[i].info.rolename, rank = i + 1, value = points };
						re.rank_list.Add(rank);
						if (ranked[i].roleid == role.rolebase.roleid)
							re.my = rank;
					}
					return re;
				}
				List<Faction> cleared = factions.Where(f => routineOfFaction.ContainsKey(f.info.factionid) && routineOfFaction[f.info.factionid].clearedAt > 0)
					.OrderBy(f => routineOfFaction[f.info.factionid].clearedAt).ToList();
				for (int i = 0; i < cleared.Count; ++i)
				{
					var rank = new GRank { id = cleared[i].info.factionid, name = cleared[i].info.factionname, level = cleared[i].info.level, rank = i + 1,
						value = routineOfFaction[cleared[i].info.factionid].clearedAt, value2 = cleared[i].info.badge };
					re.rank_list.Add(rank);
					if (cleared[i] == mine)
						re.my = rank;
				}
			}
			return re;
		}

		/// <summary>
		/// An invitation: answered; the invitee is told when on line (as above).
		/// </summary>
		private Protocol OnInvitationPost(GRoleData role, InvitationPost p)
		{
			lock (mutex)
				Push(p.invitee, new InvitationRequestNotify
				{
					invitationId = ++nextId, iType = p.iType, inviter = role.rolebase.roleid, inviterName = role.rolebase.rolename,
					inviterLevel = role.rolestatus.level, inviterCareerId = role.rolestatus.career, inviterFaceId = role.rolesurface.face_id,
					inviterHairId = role.rolesurface.hair_id, inviterMainHeroId = role.hero.heroid, inviterVIPLevel = role.rolebase.vip,
					inviteData = p.inviteData,
				});
			return new InvitationPost_Re { iType = p.iType };
		}

		/// <summary>
		/// The console's "diamondpacket &lt;role name&gt;", which stands in for the purchase that gives the right (billing answers
		/// unpaid): the role may send diamond packets for factiondiamondgamblingconst's duration_time (seconds) from now; its client
		/// takes it from its faction data (FactionDataGet's faction_gambling_packet_reserve_time), at its next login.
		/// </summary>
		private void GiveDiamondPacket(string roleName)
		{
			int seconds = (int)GamblingRows("factiondiamondgamblingconst").First(e => e.Name == "duration_time");
			lock (mutex)
			{
				GRoleData role = roleOfUser.Values.FirstOrDefault(r => r.rolebase.rolename == roleName);
				if (role == null)
					return;
				diamondPacketEnd[role.rolebase.roleid] = Clock() + seconds;
			}
			System.Console.WriteLine("role {0} may send diamond packets for {1} s", roleName, seconds);
		}

		/// <summary>
		/// The console's "routine &lt;role name&gt;": the role's faction's chapter beaten by the role, as above.
		/// </summary>
		private void BeatRoutineChapter(string roleName)
		{
			XElement chapter = RoutineChapterRow();
			lock (mutex)
			{
				GRoleData role = roleOfUser.Values.FirstOrDefault(r => r.rolebase.rolename == roleName);
				Faction mine = role == null ? null : FactionOf(role);
				if (mine == null || chapter == null)
				{
					System.Console.WriteLine("routine: no role {0} in a faction, or no chapter {1}", roleName, RoutineChapter);
					return;
				}
				RoutineProgress routine = RoutineOf(mine);
				long now = Clock();
				int points;
				routinePoints.TryGetValue(role.rolebase.roleid, out points);
				foreach (XElement dungeon in chapter.Element("dungeons").Elements())
				{
					int id = (int)dungeon.Element("dungeon_id");
					if (routine.beaten.Exists(h => h.dungeon_id == id))
						continue;
					routine.beaten.Add(new GFactionRoutineDungeonHistory
					{
						chapter_id = RoutineChapter, dungeon_id = id, combated_time = now, progress = 0,
						contributed_roleid = role.rolebase.roleid, contributed_rolename = role.rolebase.rolename,
						fatal_roleid = role.rolebase.roleid, fatal_rolename = role.rolebase.rolename,
					});
					points += (int)dungeon.Element("member_challenge_point_reward");
				}
				routinePoints[role.rolebase.roleid] = points;
				if (routine.clearedAt == 0)
					routine.clearedAt = now;
				var sync = new FactionVersionsSync { type = RoutineDungeonVersion, versions = { new GFactionVersion { version = ++routine.version, operation = 0, id = role.rolebase.roleid } } };
				foreach (GFactionMember member in mine.members)
					Push(member.roleid, sync);
				System.Console.WriteLine("routine: chapter {0} of {1} beaten by {2} ({3} points)", RoutineChapter, mine.info.factionname, roleName, points);
			}
		}
	}
}
