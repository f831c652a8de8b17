// Stand-in for the game's server, the trial part of the daily play: the bounty missions and the enemy invasion.
// A new role has one mission of the data folder's bountymissions.xml per slot; BountyMissionGet gives the
// role's missions and counts, BountyMissionRefresh gives each slot the next mission of that table, not passed,
// and counts a free refresh; the DungeonOver of a won bounty fight, and a bounty mission's DungeonWipe (the sweep),
// mark its mission passed and count a play.
// A new role has one invader (the first row of invasions.xml); InvadersGet gives the role's invaders, and a
// won fight in the invasion dungeon (invasionconst.xml) takes the first. It takes no cost, gives no reward,
// keeps no recovery or emergence times, makes no new invaders and does not check the play or refresh counts
// (the client checks them against its config).
// The hero trial: HeroTrialRound gives the role's round (1 before any), HeroTrialAssistPartner no partner
// (nothing the client sends accepts a request: Server.TrialAssist.cs), HeroTrialWipe one empty bonus list
// per dungeon asked, and the DungeonOver of a level of herotriallevels.xml carries a GHeroTrialDungeonOverResponse without a critical (the counts
// of both: Server.TrialCounts.cs); no rounds pass, no cost, no reward, no check of the challenge or cleanout counts. TimeIsFlying gives the stand-in's clock, which the
// console line midnight sets to 30 seconds before its next midnight (UTC), so that the client's day change runs.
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
		/// The mission ids of the data folder's bountymissions.xml, in its order.
		/// </summary>
		private List<int> BountyMissionIds()
		{
			XDocument table = Table("bountymissions");
			return table != null ? table.Root.Elements().Select(m => (int)m.Element("id")).ToList() : new List<int>();
		}

		private XDocument Table(string name)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", name + ".xml");
			return File.Exists(file) ? XDocument.Load(file) : null;
		}

		private void GiveNewRoleTrial(GRoleData role)
		{
			List<int> ids = BountyMissionIds();
			for (int i = 0; i < ids.Count && i < BountyMissionSlots; i++)
				role.bounty_missions.Add(new GBountyMission { id = ids[i], idx = i + 1 });
			var invasion = Table("invasions")?.Root.Elements().FirstOrDefault();
			invaders[role.rolebase.roleid] = new List<GInvader>();
			if (invasion != null)
				invaders[role.rolebase.roleid].Add(new GInvader { invasion_id = (int)invasion.Element("id"), robot_id = (int)invasion.Element("robot_id"), career = role.rolestatus.career });
		}

		/// <summary>
		/// The invaders of each role (by role id).
		/// </summary>
		private readonly Dictionary<long, List<GInvader>> invaders = new Dictionary<long, List<GInvader>>();

		private Protocol OnInvadersGet(GRoleData role)
		{
			lock (mutex)
			{
				List<GInvader> list;
				invaders.TryGetValue(role.rolebase.roleid, out list);
				return new InvadersGet_Re { invaders = list ?? new List<GInvader>() };
			}
		}

		/// <summary>
		/// The slots of missions (roleconst.bounty_mission_default_num of the shipped data).
		/// </summary>
		private const int BountyMissionSlots = 1;

		private Protocol OnBountyMissionGet(GRoleData role)
		{
			lock (mutex)
				return new BountyMissionGet_Re
				{
					bounty_missions = role.bounty_missions,
					bounty_mission_count = role.rolestatus.bounty_mission_count,
					last_refresh_bounty_mission_time = role.rolestatus.last_refresh_bounty_mission_time,
					free_refresh_bounty_mission_count = role.rolestatus.free_refresh_bounty_mission_count,
				};
		}

		private Protocol OnBountyMissionRefresh(GRoleData role)
		{
			List<int> ids = BountyMissionIds();
			lock (mutex)
			{
				foreach (GBountyMission mission in role.bounty_missions)
				{
					mission.id = ids[(ids.IndexOf(mission.id) + 1) % ids.Count];
					mission.status = 0;
				}
				role.rolestatus.free_refresh_bounty_mission_count++;
				return new BountyMissionRefresh_Re
				{
					bounty_missions = role.bounty_missions,
					bounty_mission_count = role.rolestatus.bounty_mission_count,
					free_refresh_bounty_mission_count = role.rolestatus.free_refresh_bounty_mission_count,
				};
			}
		}

		/// <summary>
		/// Seconds the stand-in's clock runs ahead of the machine's (moved by the console line midnight).
		/// </summary>
		private long clockOffset;

		/// <summary>
		/// The stand-in's clock (UTC seconds), which KeepAlive, OnlineAnnounce and TimeIsFlying give.
		/// </summary>
		internal long Clock()
		{
			return System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + System.Threading.Interlocked.Read(ref clockOffset);
		}

		/// <summary>
		/// Sets the clock to 30 seconds before its next midnight (UTC, the zone KeepAlive gives the client), so that
		/// the client's clock, set by its next KeepAlive (every 20 seconds), passes midnight on its own.
		/// </summary>
		private void MoveClockBeforeMidnight()
		{
			long now = Clock();
			System.Threading.Interlocked.Add(ref clockOffset, now - now % 86400 + 86400 - 30 - now);
			System.Console.WriteLine("clock at {0:u}", System.DateTimeOffset.FromUnixTimeSeconds(Clock()));
		}

		private Protocol OnHeroTrialRound(GRoleData role)
		{
			lock (mutex)
				return new HeroTrialRound_Re { round = System.Math.Max(1, role.rolestatus.hero_trial_round_count) };
		}

		private Protocol OnHeroTrialWipe(GRoleData role, HeroTrialWipe p)
		{
			var re = new HeroTrialWipe_Re();
			foreach (int dungeonId in p.dungeonIdList)
			{
				lock (mutex)
					DungeonHistory(role, dungeonId).today_count++;
				re.bonuses.Add(new List<GCostOrBonusResult>());
				re.critical.Add(false);
			}
			return re;
		}

		/// <summary>
		/// The DungeonOver of a trial fight: a won bounty mission is passed and counts a play, a won invasion takes the
		/// role's first invader.
		/// </summary>
		private Protocol TrialOver(GRoleData role, DungeonOver p, Protocol reply)
		{
			var re = reply as DungeonOver_Re;
			var bounty = p.extraData as GBountyMissionDungeonRequest;
			var invasion = Table("invasionconst");
			List<GInvader> list;
			lock (mutex)
				if (re != null && p.status == 0 && invasion != null && p.dungeonId == (int)invasion.Root.Element("dungeon_id") && invaders.TryGetValue(role.rolebase.roleid, out list) && list.Count > 0)
					list.RemoveAt(0);
			if (re != null && Table("herotriallevels")?.Root.Elements().Any(l => (int)l.Element("dungeon_id") == p.dungeonId) == true)
			{
				re.extraData = new GHeroTrialDungeonOverResponse();
				CountHeroTrialFight(role, p);
			}
			if (re == null || bounty == null)
				return reply;
			re.extraData = PassBountyMission(role, bounty, p.status == 0);
			return re;
		}

		/// <summary>
		/// A bounty mission's wipe is answered as its won fight: the mission passed, a play counted.
		/// </summary>
		private void BountyWipe(GRoleData role, DungeonWipe p, DungeonWipe_Re re)
		{
			var bounty = p.extraData as GBountyMissionDungeonRequest;
			if (bounty != null)
				re.extraData = PassBountyMission(role, bounty, true);
		}

		/// <summary>
		/// The mission of the request passed (when won) and a play counted; the answer's response.
		/// </summary>
		private GBountyMissionDungeonResponse PassBountyMission(GRoleData role, GBountyMissionDungeonRequest bounty, bool won)
		{
			lock (mutex)
			{
				GBountyMission mission = role.bounty_missions.Find(m => m.idx == bounty.missionIdx);
				if (won && mission != null)
				{
					mission.status = 1;
					role.rolestatus.bounty_mission_count++;
				}
				return new GBountyMissionDungeonResponse { bountyMissionCount = role.rolestatus.bounty_mission_count, bountyMissions = role.bounty_missions };
			}
		}
	}
}
