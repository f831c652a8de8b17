// Stand-in for the game's server, the faction part: the factions its roles create, kept in memory
// (name, badge, members, event log), found by name or number (FactionFind: all when both are blank),
// created (FactionCreate: the creator is its master; no cost is taken), joined (FactionMemberApply:
// taken at once, as a faction with automatic approval, unless the role is below the faction's recruit level), and its data asked by the client's faction
// screens (FactionDataIsReady: ready, with the role's faction or 0; FactionDataGet: the role's faction and, of the crystal
// transport below, the colour it rolled and has not sailed, the wheel's colours and its rolls once it rolled, its sails of the
// clock's day and no plunders; FactionBaseInfoGet,
// FactionMembersGet, FactionFacilitiesGet, FactionApplicantsGet: the recruit conditions kept, no applicants, FactionEventsGet,
// FactionApplyRecordList: none), and what a member's managers ask on joining (FactionRestaurantSeatsGet,
// FactionGamblingSync, FactionBattleGetLoginData, FactionRoutineChapterGet/DungeonGet/DungeonRewardGet:
// no seat taken, no war data, routine chapter 1, its dungeons and rewards in Server.FactionRoutine.cs), and the gambling's red packets
// (FactionGamblingSync: the faction's packets; FactionGamblingPacketSend: a packet of that quality with the
// quality row's starting cash and duration, counted per role, no cost, told to the other members on line;
// FactionGamblingPacketGet: the wheel stops on the sectors of factiongamblingawardweightings in turn, by the role's count of
// openings, chosen: no weighted draw; its award for the packet's quality, an item into the main bag or a share of the cash,
// a record kept and told to the other members), and the faction's chat channel (PublicChat on the guild
// channel, which the gambling's broadcasts send: taken, and told to the other members on line; no other channel),
// and the war's enroll screen (FactionBattleGetHistoryInfo: the reports of Server.War.cs; FactionBattleApply: the faction kept as
// applied, with the season it applied in, which the faction's base info carries), its area and
// map panels (FactionBattleGetRegionPanelData, FactionBattleGetMapPanelData: the role's score and held forts, room for one fort (chosen), the
// ranking of every faction it keeps, no log, the region's one map, the map's forts as kept, one per resource point of its row; FactionBattleQuitPanel), the war's
// forts (FactionBattleOccupyEmptyFort: the fort is the role's; FactionBattleGetFortPanelData: its holder and the holder's troop;
// a war fight's DungeonEnter (GFactionBattleDungeonRequest) gets the holder's troop as its opponent, and its won DungeonOver
// makes the fort the winner's; no protection time, no score, no attack count, no fort limit kept),
// the crystal transport's window (FactionCrystalTransportWindowOpen: the ships sailing, below, no events; its close taken)
// and the ranking it asks (TopTableList of its table: empty, Server.Social.cs), its wheel's roll (FactionCrystalTransportBingoRoll: the asked colour,
// or for a plain roll the colour above the role's, White at first, chosen: no draw; the role's wheel, the six colours White to Red, whose
// orange section the special roll turns red; the role's rolls counted; no cost), its team room
// (FactionCrystalTransportTeamEnter: team 0 is a new team with the role as owner, another id that team; the member carries its
// rolled colour at the left; FactionCrystalTransportTeamLeave) and the sail (FactionCrystalTransportSail: the owner's team, or the
// role alone for team 0, becomes a ship departing now (by the clock KeepAlive gives), listed on the window's open while crystaltransportconst's shippingTime
// lasts, with no plunderer (none fights it); the members' colours go with it (none kept); the role's sails of the clock's day counted
// (none after its midnight, as the client's day change counts them); its arrival (ArriveShips, at a KeepAlive or window open once
// shippingTime has passed: each member's colour's selfIncome to its bag and factionIncome to the funds, an arrival event kept and
// told, FactionCrystalTransportFinish); the snatch: Server.Alerts.cs). Plain: every facility is at level 1 and stays there, no funds,
// no ranking, no approval, no quit penalty, no daily reset of
// the packets sent, no check that a role opens a packet once (the client's). A join moves the faction's members version,
// told to its other members on line (FactionVersionsSync), whose FactionMembersGet by id gets those members; no leave is
// served (no quit or expel request), so nothing else moves it. A new name, badge or bulletin moves the faction's base version,
// told the same way (type 0), upon which the members' clients ask FactionBaseInfoGet.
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
		public const int RetcodeFactionRefused = 6;
		/// <summary>
		/// The routine dungeon chapter a faction is at (chosen: the first).
		/// </summary>
		public const int RoutineChapter = 1;
		/// <summary>
		/// The server the roles are on (the login's OnlineAnnounce serverid): the war's factions and forts carry it.
		/// </summary>
		public const int ServerId = 1;

		private class Faction
		{
			public GFaction info = new GFaction();
			public long membersVersion;
			public List<GFactionMember> members = new List<GFactionMember>();
			public List<GFactionEvent> events = new List<GFactionEvent>();
			public List<GFactionGamblingPacket> packets = new List<GFactionGamblingPacket>();
			public GApplicants recruit = new GApplicants { apply_operation_conditions = 1 };
		}

		private readonly Dictionary<long, int> packetsSent = new Dictionary<long, int>();
		private readonly Dictionary<long, int> diamondPacketsSent = new Dictionary<long, int>();
		private readonly Dictionary<long, int> packetsOpened = new Dictionary<long, int>();
		private readonly Dictionary<long, long> diamondPacketEnd = new Dictionary<long, long>();
		private readonly Dictionary<long, int> crystalRolls = new Dictionary<long, int>();
		private readonly Dictionary<long, int> crystalColour = new Dictionary<long, int>();
		private readonly Dictionary<long, List<int>> crystalWheels = new Dictionary<long, List<int>>();
		private readonly Dictionary<long, int> crystalSails = new Dictionary<long, int>();
		private readonly Dictionary<long, long> crystalSailDay = new Dictionary<long, long>();
		private readonly Dictionary<long, List<GFactionCrystalTransportEvent>> crystalArrivals = new Dictionary<long, List<GFactionCrystalTransportEvent>>();
		private readonly List<GFactionCrystalTransportCarrier> crystalCarriers = new List<GFactionCrystalTransportCarrier>();
		private readonly Dictionary<long, GFactionCrystalTransportTeam> crystalTeams = new Dictionary<long, GFactionCrystalTransportTeam>();
		private readonly Dictionary<Tuple<byte, int, byte>, GFactionBattleDataFortBriefInfo> forts = new Dictionary<Tuple<byte, int, byte>, GFactionBattleDataFortBriefInfo>();
		private readonly Dictionary<long, GFactionBattleDungeonRequest> warFights = new Dictionary<long, GFactionBattleDungeonRequest>();

		private readonly List<Faction> factions = new List<Faction>();
		private readonly Dictionary<long, Faction> factionOfRole = new Dictionary<long, Faction>();

		private Faction FactionOf(GRoleData role)
		{
			Faction f;
			factionOfRole.TryGetValue(role.rolebase.roleid, out f);
			return f;
		}

		private Protocol OnFaction(GRoleData role, Protocol p)
		{
			lock (mutex)
			{
				Faction mine = FactionOf(role);
				long now = Clock();
				switch (p.GetProtocolType())
				{
				case FactionDataIsReady.PROTOCOL_TYPE:
					return new FactionDataIsReady { ready = true, factionId = mine == null ? 0 : mine.info.factionid };
				case FactionFind.PROTOCOL_TYPE:
					var find = (FactionFind)p;
					var found = new FactionFind_Re();
					foreach (Faction f in factions)
						if ((find.name == "" && find.alias == 0) || f.info.factionname == find.name || f.info.alias == find.alias)
							found.infos.Add(Simple(f));
					return found;
				case FactionCreate.PROTOCOL_TYPE:
					var create = (FactionCreate)p;
					if (mine != null || factions.Exists(f => f.info.factionname == create.name))
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "has a faction, or name taken" };
					mine = new Faction();
					mine.info.factionid = ++nextId;
					mine.info.factionname = create.name;
					mine.info.alias = factions.Count + 1;
					mine.info.level = 1;
					mine.info.badge = create.badge;
					mine.info.president_id = role.rolebase.roleid;
					mine.info.president_name = role.rolebase.rolename;
					foreach (var type in Enum.GetValues(typeof(CALTAVIA.FactionFacilityType)))
						mine.info.facilities.Add(1);
					factions.Add(mine);
					Join(mine, role, CALTAVIA.FactionMemberHierarchy.Master, CALTAVIA.FactionEventType.Found, now);
					return new FactionCreate_Re { info = mine.info };
				case FactionMemberApply.PROTOCOL_TYPE:
					Faction wanted = factions.Find(f => f.info.factionid == ((FactionMemberApply)p).factionid);
					if (mine != null || wanted == null || role.rolestatus.level < wanted.recruit.apply_level_conditions)
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "has a faction, no such faction, or below its level condition" };
					Join(wanted, role, CALTAVIA.FactionMemberHierarchy.Regular, CALTAVIA.FactionEventType.Join, now);
					return new FactionMemberApply_Re { info = wanted.info };
				case FactionApplyRecordList.PROTOCOL_TYPE:
					return new FactionApplyRecordList_Re();
				case FactionDataGet.PROTOCOL_TYPE:
					if (mine == null)
						return new FactionDataGet_Re { roleFactionData = new GRoleFactionData { faction_transport_color = (int)CALTAVIA.RaffleColorType.None } };
					long diamondEnd;
					diamondPacketEnd.TryGetValue(role.rolebase.roleid, out diamondEnd);
					int rolled, colour = CrystalColour(role);
					crystalRolls.TryGetValue(role.rolebase.roleid, out rolled);
					return new FactionDataGet_Re { roleFactionData = new GRoleFactionData { factionId = mine.info.factionid, factionName = mine.info.factionname, faction_gambling_packet_reserve_time = diamondEnd,
						faction_transport_color = colour, faction_transport_colors = rolled == 0 ? new List<int>() : new List<int>(crystalWheels[role.rolebase.roleid]), faction_transport_bingo_roll_count = rolled,
						faction_transport_sail_count = CrystalSailsToday(role, now),
						faction_routine_dungeon_obtain_rewards = new List<int>(RoutineFirstClears(role)) } };
				}
				if (mine == null)
					return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no faction" };
				switch (p.GetProtocolType())
				{
				case FactionBaseInfoGet.PROTOCOL_TYPE:
					return new FactionBaseInfoGet_Re { info = mine.info };
				case FactionMembersGet.PROTOCOL_TYPE:
					// the members asked by id (a version sync's), or all
					List<long> ids = ((FactionMembersGet)p).ids;
					var members = new FactionMembersGet_Re { version = mine.membersVersion };
					members.members.AddRange(mine.members.Where(m => ids.Count == 0 || ids.Contains(m.roleid)));
					return members;
				case FactionFacilitiesGet.PROTOCOL_TYPE:
					var facilities = new FactionFacilitiesGet_Re();
					facilities.info.facilities.AddRange(mine.info.facilities);
					return facilities;
				case FactionRestaurantSeatsGet.PROTOCOL_TYPE:
					return RestaurantSeats(mine);
				case FactionGamblingSync.PROTOCOL_TYPE:
					var sync = new FactionGamblingSync_Re { totalPacket = mine.packets.Count };
					foreach (GFactionGamblingPacket packet in mine.packets)
						sync.packets.Add(PacketAsSeenBy(packet, role));
					return sync;
				case FactionGamblingPacketSend.PROTOCOL_TYPE:
					return OnGamblingPacketSend(mine, role, ((FactionGamblingPacketSend)p).quality, now);
				case FactionGamblingPacketGet.PROTOCOL_TYPE:
					return OnGamblingPacketGet(mine, role, ((FactionGamblingPacketGet)p).packetId, now);
				case FactionBattleGetHistoryInfo.PROTOCOL_TYPE:
					return WarReports(role, (FactionBattleGetHistoryInfo)p);
				case FactionBattleApply.PROTOCOL_TYPE:
					if (!warApplied.Contains(mine.info.factionid))
						warApplied.Add(mine.info.factionid);
					mine.info.faction_battle_apply_season = WarSeason(now);
					return new FactionBattleApply_Re { season = mine.info.faction_battle_apply_season };
				case FactionCrystalTransportWindowOpen.PROTOCOL_TYPE:
					// the ships still sailing (departed less than crystaltransportconst's shippingTime ago)
					ArriveShips();
					return new FactionCrystalTransportWindowOpen_Re { carriers = new List<GFactionCrystalTransportCarrier>(crystalCarriers) };
				case FactionCrystalTransportWindowClose.PROTOCOL_TYPE:
					return new FactionCrystalTransportWindowClose_Re();
				case FactionCrystalTransportBingoRoll.PROTOCOL_TYPE:
					int asked = ((FactionCrystalTransportBingoRoll)p).roll_color;
					int rolls;
					crystalRolls.TryGetValue(role.rolebase.roleid, out rolls);
					crystalRolls[role.rolebase.roleid] = ++rolls;
					// a plain roll: the colour above the role's (White at first)
					crystalColour[role.rolebase.roleid] = asked != (int)CALTAVIA.RaffleColorType.None ? asked : CrystalColour(role) + 1;
					List<int> wheel;
					if (!crystalWheels.TryGetValue(role.rolebase.roleid, out wheel))
						wheel = new List<int>(CrystalWheel);
					// the special roll turns the wheel's orange section red, as the client shows it before asking
					if (asked == (int)CALTAVIA.RaffleColorType.Red)
						wheel = wheel.ConvertAll(c => c == (int)CALTAVIA.RaffleColorType.Orange ? asked : c);
					crystalWheels[role.rolebase.roleid] = wheel;
					return new FactionCrystalTransportBingoRoll_Re { rolled_color = crystalColour[role.rolebase.roleid], colors = new List<int>(wheel), faction_transport_bingo_roll_count = rolls };
				case FactionCrystalTransportTeamEnter.PROTOCOL_TYPE:
					return OnCrystalTeamEnter(mine, role, ((FactionCrystalTransportTeamEnter)p).teamid);
				case FactionCrystalTransportTeamLeave.PROTOCOL_TYPE:
					GFactionCrystalTransportTeam left;
					if (crystalTeams.TryGetValue(((FactionCrystalTransportTeamLeave)p).teamid, out left))
					{
						left.members.RemoveAll(m => m.info.roleid == role.rolebase.roleid);
						if (left.members.Count == 0)
							crystalTeams.Remove(left.team_id);
						else if (left.owner_id == role.rolebase.roleid)
							left.owner_id = left.members[0].info.roleid;
					}
					return new FactionCrystalTransportTeamLeave_Re();
				case FactionCrystalTransportSail.PROTOCOL_TYPE:
					// team 0: the role sails alone (the setout's quick sail), as a team of its own
					long teamid = ((FactionCrystalTransportSail)p).teamid;
					if (teamid == 0)
						teamid = ((FactionCrystalTransportTeamEnter_Re)OnCrystalTeamEnter(mine, role, 0)).info.team_id;
					GFactionCrystalTransportTeam team;
					if (!crystalTeams.TryGetValue(teamid, out team) || team.owner_id != role.rolebase.roleid)
						return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "not the owner of that team" };
					crystalTeams.Remove(team.team_id);
					// the members' colours sail with the ship: none is kept for the next roll
					foreach (GFactionCrystalTransportTeamMember member in team.members)
						crystalColour.Remove(member.info.roleid);
					int sails = CrystalSailsToday(role, now) + 1;
					crystalSails[role.rolebase.roleid] = sails;
					crystalSailDay[role.rolebase.roleid] = now / 86400;
					var carrier = new GFactionCrystalTransportCarrier { carrier_id = team.team_id, departure_time = now, team = team, plunderer = null };
					crystalCarriers.Add(carrier);
					return new FactionCrystalTransportSail_Re { info = carrier, faction_transport_sail_count = sails };
				case PublicChat.PROTOCOL_TYPE:
					if (((PublicChat)p).chat_channel != (int)CALTAVIA.ChatChannel.GUILD)
						return new ErrorInfo { retcode = RetcodeNotServed, msg = "only the faction's chat channel is served" };
					foreach (GFactionMember member in mine.members)
						if (member.roleid != role.rolebase.roleid)
							Push(member.roleid, p);
					return new PublicChat_Re { isSuccess = true };
				case FactionBattleGetRegionPanelData.PROTOCOL_TYPE:
					byte region = ((FactionBattleGetRegionPanelData)p).regionIndex;
					var regionPanel = new FactionBattleGetRegionPanelData_Re { regionIndex = region };
					WarPanelData(role, mine, regionPanel.dataMap);
					regionPanel.dataMap[(byte)CALTAVIA.FactionWarNetDataType.RegionBrief] = new GFactionBattleDataNotifyRegionBrief { regionIndex = region, mapBriefInfo = { new GFactionBattleDataOccupyCityInfo { mapIndex = 1 } } };
					return regionPanel;
				case FactionBattleGetMapPanelData.PROTOCOL_TYPE:
					var mapAsked = (FactionBattleGetMapPanelData)p;
					var mapPanel = new FactionBattleGetMapPanelData_Re { regionIndex = mapAsked.regionIndex, mapIndex = mapAsked.mapIndex };
					WarPanelData(role, mine, mapPanel.dataMap);
					mapPanel.dataMap[(byte)CALTAVIA.FactionWarNetDataType.MapInfo] = new GFactionBattleDataNotifyMapInfo { regionIndex = mapAsked.regionIndex, mapIndex = mapAsked.mapIndex, fortsInfo = MapForts(mapAsked.regionIndex, mapAsked.mapIndex) };
					return mapPanel;
				case FactionBattleGetFortPanelData.PROTOCOL_TYPE:
					var fortAsked = (FactionBattleGetFortPanelData)p;
					var fortPanel = new FactionBattleGetFortPanelData_Re { regionIndex = fortAsked.regionIndex, mapIndex = fortAsked.mapIndex, fortIndex = fortAsked.fortIndex };
					WarPanelData(role, mine, fortPanel.dataMap);
					GFactionBattleDataFortBriefInfo fort = Fort(fortAsked.regionIndex, fortAsked.mapIndex, fortAsked.fortIndex);
					GRoleData holder = roleOfUser.Values.FirstOrDefault(r => r.rolebase.roleid == fort.occupyRoleId);
					fortPanel.dataMap[(byte)CALTAVIA.FactionWarNetDataType.ResrcPtDetail] = new GFactionBattleDataNotifyFortDetail { briefInfo = fort, roleInfo = holder == null ? new GRoleInfo() : FightInfo(holder) };
					return fortPanel;
				case FactionBattleOccupyEmptyFort.PROTOCOL_TYPE:
					var occupy = (FactionBattleOccupyEmptyFort)p;
					Occupy(role, mine, occupy.regionIndex, occupy.mapIndex, occupy.fortIndex);
					return new FactionBattleOccupyEmptyFort_Re { regionIndex = occupy.regionIndex, mapIndex = occupy.mapIndex, fortIndex = occupy.fortIndex };
				case FactionBattleQuitPanel.PROTOCOL_TYPE:
					return new FactionBattleQuitPanel_Re();
				case FactionBattleGetLoginData.PROTOCOL_TYPE:
					return new FactionBattleGetLoginData_Re { faction_battle_login_data = WarLoginData(role, mine) };
				case FactionRoutineChapterGet.PROTOCOL_TYPE:
					return new FactionRoutineChapterGet_Re { max_chapter = RoutineChapter, current_chapter = RoutineChapter, today_start_chapter = RoutineChapter };
				case FactionRoutineDungeonGet.PROTOCOL_TYPE:
				case FactionRoutineDungeonRewardGet.PROTOCOL_TYPE:
				case FactionRoutineDungeonQualityRewardGet.PROTOCOL_TYPE:
				case FactionRoutineDungeonFirstClearRewardGet.PROTOCOL_TYPE:
					return OnFactionRoutine(mine, role, p);
				case FactionApplicantsGet.PROTOCOL_TYPE:
					return new FactionApplicantsGet_Re { info = mine.recruit };
				default:
					var events = new FactionEventsGet_Re();
					events.events.AddRange(mine.events);
					return events;
				}
			}
		}

		/// <summary>
		/// The ships that have sailed crystaltransportconst's shippingTime arrive (asked at each KeepAlive and window open): each
		/// member gets its colour's quality row's selfIncome into its main bag and the row's factionIncome into its faction's funds
		/// (the faction level's and the double time's factors not applied: 0 in the rows), an arrival event (type 5: the colour,
		/// the ship's plunders, the faction level) kept for its records and told (FactionCrystalTransportEventNotify), and the
		/// ship's end (FactionCrystalTransportFinish).
		/// </summary>
		internal void ArriveShips()
		{
			lock (mutex)
			{
				if (crystalCarriers.Count == 0)
					return;
				long now = Clock();
				XElement[] qualities = GamblingRows("crystaltransportconst").First(e => e.Name == "quality").Elements().ToArray();
				int shipping = (int)GamblingRows("crystaltransportconst").First(e => e.Name == "shippingTime");
				foreach (GFactionCrystalTransportCarrier carrier in crystalCarriers.Where(c => c.departure_time + shipping <= now).ToList())
				{
					crystalCarriers.Remove(carrier);
					Faction owners = factions.Find(f => f.info.factionid == carrier.team.faction_id);
					foreach (GFactionCrystalTransportTeamMember member in carrier.team.members)
					{
						GRoleData role = roleOfUser.Values.First(r => r.rolebase.roleid == member.info.roleid);
						Bonuses(role, qualities[member.cargo_color].Element("selfIncome"));
						if (owners != null)
							owners.info.fund += (int)qualities[member.cargo_color].Element("factionIncome");
						var arrived = new GFactionCrystalTransportEvent { time = now, event_type = 5, longs = { 0, member.cargo_color, carrier.records.Count, carrier.team.faction_level } };
						Of(crystalArrivals, role.rolebase.roleid).Add(arrived);
						Push(role.rolebase.roleid, new FactionCrystalTransportEventNotify { info = arrived });
						Push(role.rolebase.roleid, new FactionCrystalTransportFinish { info = carrier });
					}
				}
			}
		}

		/// <summary>
		/// The crystal transport wheel's sections at a role's first roll: the six colours White (0) to Red.
		/// </summary>
		private static readonly int[] CrystalWheel = { 0, 1, 2, 3, 4, 5 };

		/// <summary>
		/// The colour the role rolled and has not sailed, or None.
		/// </summary>
		private int CrystalColour(GRoleData role)
		{
			int colour;
			return crystalColour.TryGetValue(role.rolebase.roleid, out colour) ? colour : (int)CALTAVIA.RaffleColorType.None;
		}

		/// <summary>
		/// The role's sails of the stand-in clock's day (UTC, the zone KeepAlive gives): none once the day has changed,
		/// as the client's day change (CrystalTransportMan.OnRefreshTime) counts them.
		/// </summary>
		private int CrystalSailsToday(GRoleData role, long now)
		{
			int sails;
			long day;
			crystalSails.TryGetValue(role.rolebase.roleid, out sails);
			crystalSailDay.TryGetValue(role.rolebase.roleid, out day);
			return day == now / 86400 ? sails : 0;
		}

		/// <summary>
		/// The crystal transport's team room: team 0 is a new team of the role's faction with the role as its owner,
		/// another the team of that id; the role is a member with the colour it rolled, at the left (chosen: one position).
		/// </summary>
		private Protocol OnCrystalTeamEnter(Faction mine, GRoleData role, long teamid)
		{
			GFactionCrystalTransportTeam team;
			if (teamid == 0)
			{
				team = new GFactionCrystalTransportTeam { team_id = ++nextId, owner_id = role.rolebase.roleid, faction_id = mine.info.factionid, faction_name = mine.info.factionname, faction_level = mine.info.level };
				crystalTeams[team.team_id] = team;
			}
			else if (!crystalTeams.TryGetValue(teamid, out team))
				return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no such team" };
			int colour = CrystalColour(role);
			GSimpleRoleInfo info = mine.members.Find(m => m.roleid == role.rolebase.roleid).info;
			team.members.RemoveAll(m => m.info.roleid == role.rolebase.roleid);
			team.members.Add(new GFactionCrystalTransportTeamMember { position = (int)CALTAVIA.CrystalTransportPosition.LEFT, cargo_color = colour, info = info });
			return new FactionCrystalTransportTeamEnter_Re { info = team };
		}

		/// <summary>
		/// What the war's area and map panels share: the role's own score (the forts it holds, room for one, chosen), the ranking
		/// (the role's faction alone, no score) and the log (empty).
		/// </summary>
		private void WarPanelData(GRoleData role, Faction mine, Dictionary<byte, LANRAREL.Common.MarshalData> data)
		{
			data[(byte)CALTAVIA.FactionWarNetDataType.SelfInfo] = new GFactionBattleDataNotifySelfInfo { fortLimit = 1, rank = 1, occupyForts = HeldForts(role.rolebase.roleid) };
			var ranking = new GFactionBattleDataNotifyFactionRankList();
			foreach (Faction f in factions)
				ranking.rankList.Add(new GFactionBattleDataFactionRank { factionId = f.info.factionid, factionName = f.info.factionname, serverId = ServerId });
			data[(byte)CALTAVIA.FactionWarNetDataType.RankingList] = ranking;
			data[(byte)CALTAVIA.FactionWarNetDataType.LogInfo] = new GFactionBattleDataNotifyLogInfo();
		}

		/// <summary>
		/// A war fort as the stand-in keeps it: held by the role that last took it, else by none.
		/// </summary>
		private GFactionBattleDataFortBriefInfo Fort(byte region, int map, byte fort)
		{
			GFactionBattleDataFortBriefInfo held;
			return forts.TryGetValue(Tuple.Create(region, map, fort), out held) ? held : new GFactionBattleDataFortBriefInfo { fortIndex = fort };
		}

		private void Occupy(GRoleData role, Faction mine, byte region, int map, byte fort)
		{
			forts[Tuple.Create(region, map, fort)] = new GFactionBattleDataFortBriefInfo { fortIndex = fort, occupyRoleId = role.rolebase.roleid, occupyRoleName = role.rolebase.rolename, occupyServerId = ServerId, occupyFactionId = mine.info.factionid, occupyTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
		}

		/// <summary>
		/// A war fight's DungeonEnter (GFactionBattleDungeonRequest): the fort's holder is the opponent, and the fight is
		/// remembered for its DungeonOver.
		/// </summary>
		private Protocol FactionWarEnter(GRoleData role, DungeonEnter p, Protocol reply)
		{
			var re = reply as DungeonEnter_Re;
			var request = p.extraData as GFactionBattleDungeonRequest;
			if (re == null || request == null)
				return reply;
			lock (mutex)
			{
				GFactionBattleDataFortBriefInfo fort = Fort(request.regionIndex, request.mapIndex, request.fortIndex);
				GRoleData holder = roleOfUser.Values.FirstOrDefault(r => r.rolebase.roleid == fort.occupyRoleId);
				if (holder == null)
					return new ErrorInfo { retcode = RetcodeNoRole, msg = "no holder of fort " + request.fortIndex };
				re.opponent = FightInfo(holder);
				re.extraData = new GFactionBattleDungeonResponse { fortLimit = 1 };
				warFights[role.rolebase.roleid] = request;
			}
			return re;
		}

		/// <summary>
		/// The DungeonOver of a war fight that FactionWarEnter began: won, the fort is the role's.
		/// </summary>
		private Protocol FactionWarOver(GRoleData role, DungeonOver p, Protocol reply)
		{
			lock (mutex)
			{
				GFactionBattleDungeonRequest fight;
				if (warFights.TryGetValue(role.rolebase.roleid, out fight))
				{
					warFights.Remove(role.rolebase.roleid);
					if (reply is DungeonOver_Re && p.status == 0 && FactionOf(role) != null)
						WarRecord(role, fight);
					if (reply is DungeonOver_Re && p.status == 0 && FactionOf(role) != null)
						Occupy(role, FactionOf(role), fight.regionIndex, fight.mapIndex, fight.fortIndex);
				}
			}
			return reply;
		}

		private void Join(Faction f, GRoleData role, CALTAVIA.FactionMemberHierarchy hierarchy, CALTAVIA.FactionEventType happened, long now)
		{
			var info = new GSimpleRoleInfo
			{
				roleid = role.rolebase.roleid,
				rolename = role.rolebase.rolename,
				level = role.rolestatus.level,
				career = role.rolestatus.career,
				hair_id = role.rolesurface.hair_id,
				haircolor = role.rolesurface.haircolor_id,
				face_id = role.rolesurface.face_id,
				factionName = f.info.factionname,
				factionId = f.info.factionid,
				heros = { new GSimpleHero { uuid = role.hero.uuid, heroid = role.hero.heroid, level = role.hero.level, main_partner = true } },
			};
			f.members.Add(new GFactionMember { roleid = role.rolebase.roleid, info = info, last_join_time = now, hierarchy = (int)hierarchy, online = true });
			f.events.Add(new GFactionEvent { time = now, event_type = (int)happened, roleid = role.rolebase.roleid, rolename = role.rolebase.rolename });
			factionOfRole[role.rolebase.roleid] = f;
			MembersMoved(f, role.rolebase.roleid, 0);
		}

		/// <summary>
		/// FactionVersionsSync.type of the members (BGTaskFactionVersionSync's "FactionMembers").
		/// </summary>
		public const int FactionMembersVersion = 1;

		/// <summary>
		/// A member joined (operation 0) or left (any other): the faction's members version moves and its other members on
		/// line are told (FactionVersionsSync), upon which their clients ask for that member (FactionMembersGet by id).
		/// </summary>
		private void MembersMoved(Faction f, long roleid, int operation)
		{
			var sync = new FactionVersionsSync { type = FactionMembersVersion, versions = { new GFactionVersion { version = ++f.membersVersion, operation = operation, id = roleid } } };
			foreach (GFactionMember member in f.members)
				if (member.roleid != roleid)
					Push(member.roleid, sync);
		}

		/// <summary>
		/// FactionVersionsSync.type of the faction's base info (BGTaskFactionVersionSync's "FactionBase").
		/// </summary>
		public const int FactionBaseVersion = 0;

		/// <summary>
		/// The faction's name, badge or bulletin changed: its version moves and its other members on line are told
		/// (FactionVersionsSync), upon which their clients ask its base info again (FactionBaseInfoGet).
		/// </summary>
		private void BaseMoved(Faction f, long roleid)
		{
			var sync = new FactionVersionsSync { type = FactionBaseVersion, versions = { new GFactionVersion { version = ++f.info.version, id = f.info.factionid } } };
			foreach (GFactionMember member in f.members)
				if (member.roleid != roleid)
					Push(member.roleid, sync);
		}

		private Protocol OnGamblingPacketSend(Faction mine, GRoleData role, int quality, long now)
		{
			XElement row = GamblingRows("factiongamblingawardqualitys").FirstOrDefault(r => (int)r.Element("quality") == quality);
			if (row == null)
				return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no packet quality " + quality };
			var packet = new GFactionGamblingPacket
			{
				id = ++nextId, roleId = role.rolebase.roleid, roleName = role.rolebase.rolename, qualityId = quality,
				cashRemained = (int)row.Element("init_cash_number"),
				deadTime = now + (long)TimeSpan.Parse((string)row.Element("duration_time"), System.Globalization.CultureInfo.InvariantCulture).TotalSeconds,
			};
			mine.packets.Add(packet);
			// the diamond packets (factiondiamondgamblingconst's quality) counted apart
			bool diamond = quality == (int)GamblingRows("factiondiamondgamblingconst").First(e => e.Name == "qualityId");
			Dictionary<long, int> counted = diamond ? diamondPacketsSent : packetsSent;
			int sent, diamondSent;
			counted.TryGetValue(role.rolebase.roleid, out sent);
			counted[role.rolebase.roleid] = ++sent;
			packetsSent.TryGetValue(role.rolebase.roleid, out sent);
			diamondPacketsSent.TryGetValue(role.rolebase.roleid, out diamondSent);
			foreach (GFactionMember member in mine.members)
				if (member.roleid != role.rolebase.roleid)
					Push(member.roleid, new FactionGamblingPacketSendNotify { packet = packet });
			return new FactionGamblingPacketSend_Re { today_normal_send_count = sent, today_diamond_send_count = diamondSent, packet = PacketAsSeenBy(packet, role) };
		}

		private Protocol OnGamblingPacketGet(Faction mine, GRoleData role, long packetId, long now)
		{
			GFactionGamblingPacket packet = mine.packets.Find(x => x.id == packetId);
			// the sectors in turn, by the role's count of openings (chosen: no weighted draw; a role's first opening the first sector)
			int opened;
			packetsOpened.TryGetValue(role.rolebase.roleid, out opened);
			List<XElement> sectors = GamblingRows("factiongamblingawardweightings").ToList();
			XElement sector = sectors.Count == 0 ? null : sectors[opened % sectors.Count];
			XElement quality = GamblingRows("factiongamblingawardqualitys").FirstOrDefault(r => packet != null && (int)r.Element("quality") == packet.qualityId);
			if (sector == null || quality == null)
				return new ErrorInfo { retcode = RetcodeFactionRefused, msg = "no such packet or no sector" };
			var re = new FactionGamblingPacketGet_Re { sectorId = (int)sector.Element("sector_id"), quality = packet.qualityId };
			re.awardType = (int)Enum.Parse(typeof(CALTAVIA.FactionGamblingAwardType), (string)sector.Element("award_type"));
			var record = new GFactionGamblingPacketHistory { packetId = packet.id, time = now * 1000, awardRoleName = role.rolebase.rolename, sectorId = re.sectorId };
			if (re.awardType == (int)CALTAVIA.FactionGamblingAwardType.Bonus)
			{
				XElement bonus = sector.Element("award_bonus").Elements().ElementAt(packet.qualityId - 1);
				if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
					re.itemAward.bags.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")));
				re.cashIncrement = (int)quality.Element("gambling_cash_increment");
				packet.cashRemained += re.cashIncrement;
			}
			else
			{
				XElement share = sector.Element("award_gambling_bonus").Elements().ElementAt(packet.qualityId - 1);
				record.cashGet = re.cashIncrement = packet.cashRemained * (int)share.Element("awardPercent") / 100;
				packet.cashRemained -= record.cashGet;
				role.rolebase.cash += record.cashGet;
			}
			packetsOpened[role.rolebase.roleid] = opened + 1;
			re.cash = record.cashRemained = packet.cashRemained;
			packet.packetOpenHistories.Add(record);
			packet.be_opened_count++;
			re.record = record;
			foreach (GFactionMember member in mine.members)
				if (member.roleid != role.rolebase.roleid)
					Push(member.roleid, new FactionGamblingPacketGetNotify { record = record });
			return re;
		}

		/// <summary>
		/// The packet as this role's client takes it: opened when the role has opened it.
		/// </summary>
		private static GFactionGamblingPacket PacketAsSeenBy(GFactionGamblingPacket packet, GRoleData role)
		{
			return new GFactionGamblingPacket
			{
				id = packet.id, roleId = packet.roleId, roleName = packet.roleName, cashRemained = packet.cashRemained, deadTime = packet.deadTime,
				qualityId = packet.qualityId, be_opened_count = packet.be_opened_count, packetOpenHistories = new List<GFactionGamblingPacketHistory>(packet.packetOpenHistories),
				opened = packet.packetOpenHistories.Exists(h => h.awardRoleName == role.rolebase.rolename),
			};
		}

		/// <summary>
		/// The rows of a gambling config XML table of the data folder, as the client reads it.
		/// </summary>
		private IEnumerable<XElement> GamblingRows(string table)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", table + ".xml");
			return File.Exists(file) ? XDocument.Load(file).Root.Elements() : Enumerable.Empty<XElement>();
		}

		private static GSimpleFaction Simple(Faction f)
		{
			return new GSimpleFaction
			{
				factionid = f.info.factionid,
				factionname = f.info.factionname,
				alias = f.info.alias,
				level = f.info.level,
				badge = f.info.badge,
				president_id = f.info.president_id,
				president_name = f.info.president_name,
				member_count = f.members.Count,
				apply_level_conditions = f.recruit.apply_level_conditions,
				apply_operation_conditions = f.recruit.apply_operation_conditions,
				recruit_manifesto = f.recruit.recruit_manifesto,
			};
		}
	}
}
