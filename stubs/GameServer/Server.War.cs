// Stand-in for the game's server, the faction war's other requests: dropping a fort (FactionBattleQuitFort: the fort is
// no longer the role's when it held it), the cross-server list (FactionBattleCrossServerListGet: the factions the console
// marked for the cross-server war; the console line "crossserver <faction name>" marks one and tells its members on line,
// FactionBattleCrossServerNotify; nothing marks one by itself), the war's reports (FactionBattleGetHistoryInfo: one group of
// the factions that applied, in the order they applied, no score; the role's "viewed" flag of the request kept for its login
// data), and the war's personal score table (TopTableList of the today's score table: every faction's members, by role id,
// with their faction's name; no score kept, so 0), a role's forts (FactionBattleGetRoleOccupyForts: the forts that role holds), the
// war's season (WarSeason: as the client counts it, kept by a faction's apply) and the attacks bought (the war's shop row, Server.Screens.cs:
// counted for the login data, no daily reset). Plain: no score, no grouping; the red dot of the cross-server list is not kept.
using System;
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
		/// The server's number of the war's today's score table (TopRankingListMan: RankingFactionWarPlayerTodayScore).
		/// </summary>
		public const byte RankWarTodayScore = 15;

		private readonly List<long> warApplied = new List<long>();
		private readonly HashSet<long> crossServerFactions = new HashSet<long>();
		private readonly HashSet<long> warReportViewed = new HashSet<long>();
		private readonly Dictionary<long, int> warAttacksBought = new Dictionary<long, int>();

		private Protocol OnWar(GRoleData role, Protocol p)
		{
			lock (mutex)
			{
				Faction mine = FactionOf(role);
				if (mine == null)
					return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no faction" };
				switch (p.GetProtocolType())
				{
				case FactionBattleQuitFort.PROTOCOL_TYPE:
					var quit = (FactionBattleQuitFort)p;
					var at = Tuple.Create(quit.regionIndex, quit.mapIndex, quit.fortIndex);
					GFactionBattleDataFortBriefInfo held;
					if (!forts.TryGetValue(at, out held) || held.occupyRoleId != role.rolebase.roleid)
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "not the role's fort" };
					forts.Remove(at);
					return new FactionBattleQuitFort_Re { regionIndex = quit.regionIndex, mapIndex = quit.mapIndex, fortIndex = quit.fortIndex };
				case FactionBattleGetRoleOccupyForts.PROTOCOL_TYPE:
					long holder = ((FactionBattleGetRoleOccupyForts)p).roleId;
					return new FactionBattleGetRoleOccupyForts_Re { roleId = holder, occupyForts = HeldForts(holder) };
				default:
					var list = new FactionBattleCrossServerListGet_Re();
					foreach (Faction f in factions.Where(f => crossServerFactions.Contains(f.info.factionid)))
						list.serverList.Add(new GFactionCrossServerFaction { factionId = f.info.factionid, factionName = f.info.factionname, serverID = ServerId });
					return list;
				}
			}
		}

		/// <summary>
		/// The war's season at that time, as the client's FactionWarMan.CurFactionWarSeasonRound counts it (UTC, the zone KeepAlive
		/// gives): the weeks from the Monday of the server's birth week (Login_Re's serverBornTime), from 1, in the high 32 bits,
		/// and the id of factionwarconst's first round whose warEndDay has not passed that week (else the last) in the low.
		/// </summary>
		private long WarSeason(long now)
		{
			Func<long, DateTime> monday = t => DateTimeOffset.FromUnixTimeSeconds(t).UtcDateTime.Date.AddDays(-(((int)DateTimeOffset.FromUnixTimeSeconds(t).UtcDateTime.DayOfWeek + 6) % 7));
			long week = (long)(monday(now) - monday(bornTime)).TotalDays / 7 + 1;
			int today = ((int)DateTimeOffset.FromUnixTimeSeconds(now).UtcDateTime.DayOfWeek + 6) % 7;
			List<XElement> rounds = GamblingRows("factionwarconst").First(e => e.Name == "Rounds").Elements().ToList();
			XElement round = rounds.FirstOrDefault(r => today <= ((int)Enum.Parse(typeof(DayOfWeek), (string)r.Element("warEndDay")) + 6) % 7) ?? rounds.Last();
			return (week << 32) + (int)round.Element("id");
		}

		/// <summary>
		/// The war's reports: one group (chosen: the gold section) of the factions that applied.
		/// </summary>
		private FactionBattleGetHistoryInfo_Re WarReports(GRoleData role, FactionBattleGetHistoryInfo p)
		{
			if (p.faction_battle_end_history_info_get)
				warReportViewed.Add(role.rolebase.roleid);
			var re = new FactionBattleGetHistoryInfo_Re();
			if (warApplied.Count == 0)
				return re;
			var group = new GFactionBattleGroupConclusionData { section = (byte)CALTAVIA.FactionWarGroupType.Gold };
			foreach (long id in warApplied)
			{
				Faction f = factions.Find(x => x.info.factionid == id);
				group.datas.Add(new GRank { id = id, name = f.info.factionname, rank = group.datas.Count + 1, level = f.info.level });
			}
			re.groups.Add(group);
			return re;
		}

		private GFactionBattleLoginData WarLoginData(GRoleData role, Faction mine)
		{
			return new GFactionBattleLoginData
			{
				faction_battle_is_cross_server = crossServerFactions.Contains(mine.info.factionid),
				faction_battle_end_history_info_get = warReportViewed.Contains(role.rolebase.roleid),
				faction_battle_today_buy_time = Of(warAttacksBought, role.rolebase.roleid),
			};
		}

		/// <summary>
		/// The forts of a map: one per resource point name of its factionwarmaps row (the area's map of that index).
		/// </summary>
		private List<GFactionBattleDataFortBriefInfo> MapForts(byte region, int map)
		{
			var list = new List<GFactionBattleDataFortBriefInfo>();
			string dir = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config");
			string areaType = ((CALTAVIA.FactionWarAreaType)region).ToString();
			XElement area = XDocument.Load(Path.Combine(dir, "factionwarareas.xml")).Root.Elements().FirstOrDefault(e => (string)e.Element("areaType") == areaType);
			int mapId = area == null ? 0 : area.Element("mapIds").Elements().Select(e => (int)e).ElementAtOrDefault(map - 1);
			XElement row = XDocument.Load(Path.Combine(dir, "factionwarmaps.xml")).Root.Elements().FirstOrDefault(e => (int)e.Element("id") == mapId);
			int count = row == null ? 0 : row.Element("names").Elements().Count();
			for (int i = 1; i <= count; ++i)
				list.Add(Fort(region, map, (byte)i));
			return list;
		}

		/// <summary>
		/// The forts the role holds, as the war's panels tell it.
		/// </summary>
		private List<GFactionBattleDataFortPosition> HeldForts(long roleid)
		{
			return forts.Where(f => f.Value.occupyRoleId == roleid)
				.Select(f => new GFactionBattleDataFortPosition { regionIndex = f.Key.Item1, mapIndex = f.Key.Item2, fortIndex = f.Key.Item3 }).ToList();
		}

		/// <summary>
		/// The today's score table: every faction's members, by role id, score 0.
		/// </summary>
		private TopTableList_Re WarTodayTable(GRoleData role, TopTableList p)
		{
			var re = new TopTableList_Re();
			lock (mutex)
			{
				var ranked = factions.SelectMany(f => f.members.Select(m => Tuple.Create(m, f))).OrderBy(t => t.Item1.roleid).ToList();
				for (int i = 0; i < ranked.Count; ++i)
				{
					var rank = new GRank { id = ranked[i].Item1.roleid, name = ranked[i].Item1.info.rolename, level = ranked[i].Item1.info.level, rank = i + 1, extraName = ranked[i].Item2.info.factionname };
					if (p.max <= 0 || i < p.max)
						re.rank_list.Add(rank);
					if (ranked[i].Item1.roleid == role.rolebase.roleid)
						re.my = rank;
				}
			}
			return re;
		}

		/// <summary>
		/// The console's "crossserver &lt;faction name&gt;": the faction takes part in the cross-server war.
		/// </summary>
		private void MarkCrossServer(string name)
		{
			lock (mutex)
			{
				Faction f = factions.Find(x => x.info.factionname == name);
				if (f == null)
					return;
				crossServerFactions.Add(f.info.factionid);
				foreach (GFactionMember member in f.members)
					Push(member.roleid, new FactionBattleCrossServerNotify());
			}
			Console.WriteLine("faction {0} is in the cross-server war", name);
		}
	}
}
