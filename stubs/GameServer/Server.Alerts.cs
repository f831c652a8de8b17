// Stand-in for the game's server, the alerts and the crystal transport's snatch: each role's alerts are kept in memory.
// A crystal transport DungeonEnter (GFactionCrystalTransportDungeonRequest) fights the owner of the sailing ship of that
// carrier id (its troop as the opponent); its won DungeonOver gives each member of the ship's team an alert of
// alertmessageconst's crystal_transport_be_robbed_message_id (the data folder's alertmessageconst.xml), its args as
// UIAlertMsgListItem reads them: 0 the snatcher's name, 1 its faction, 2 the ship's colour, 3 the revenge record, 4 the
// snatcher's id, 5 the colour, 6 no double reward, 7 not revenged, 8 the server. A new alert is pushed to a role on
// line (AlertSendNotify) and listed at its login (AlertListGet: all the role's alerts, the version the count of its
// alert changes); AlertRead marks the asked alerts of the role read. A revenge DungeonEnter
// (GFactionCrystalTransportRevenge) fights the snatcher of that record, and its DungeonOver marks the alert revenged.
// Plain: the ship sails on, nothing is taken from it or given for the snatch or the revenge, no snatch count is kept,
// no revenge time is checked, no alert is dropped (no max_size cut).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private readonly Dictionary<long, List<GAlert>> alerts = new Dictionary<long, List<GAlert>>();
		private readonly Dictionary<long, int> alertVersion = new Dictionary<long, int>();
		private readonly Dictionary<long, GFactionCrystalTransportCarrier> snatchFights = new Dictionary<long, GFactionCrystalTransportCarrier>();
		private readonly Dictionary<long, GAlert> revengeFights = new Dictionary<long, GAlert>();

		private List<GAlert> AlertsOf(long roleid)
		{
			List<GAlert> list;
			if (!alerts.TryGetValue(roleid, out list))
				alerts.Add(roleid, list = new List<GAlert>());
			return list;
		}

		private string AlertVersion(long roleid)
		{
			int version;
			alertVersion.TryGetValue(roleid, out version);
			return version.ToString();
		}

		private string NextAlertVersion(long roleid)
		{
			int version;
			alertVersion.TryGetValue(roleid, out version);
			alertVersion[roleid] = ++version;
			return version.ToString();
		}

		private Protocol OnAlertListGet(GRoleData role)
		{
			lock (mutex)
			{
				var re = new AlertListGet_Re { version = AlertVersion(role.rolebase.roleid) };
				re.alerts.AddRange(AlertsOf(role.rolebase.roleid));
				return re;
			}
		}

		private Protocol OnAlertRead(GRoleData role, AlertRead p)
		{
			lock (mutex)
			{
				var re = new AlertRead_Re();
				foreach (GAlert alert in AlertsOf(role.rolebase.roleid).Where(a => p.readIdList.Contains(a.alertId)))
				{
					alert.read = true;
					re.successIdList.Add(alert.alertId);
				}
				return re;
			}
		}

		/// <summary>
		/// Keeps a new alert of the role and pushes it to the role's client when on line.
		/// </summary>
		private void SendAlert(long roleid, int confId, List<string> args)
		{
			var alert = new GAlert { alertId = ++nextId, alertConfId = confId, dstRoleId = roleid, sendTime = Clock(), args = args };
			AlertsOf(roleid).Add(alert);
			Push(roleid, new AlertSendNotify { version = NextAlertVersion(roleid), alert = alert });
		}

		private Protocol CrystalFightEnter(GRoleData role, DungeonEnter p, Protocol reply)
		{
			var re = reply as DungeonEnter_Re;
			var snatch = p.extraData as GFactionCrystalTransportDungeonRequest;
			var revenge = p.extraData as GFactionCrystalTransportRevenge;
			if (re == null || (snatch == null && revenge == null))
				return reply;
			lock (mutex)
			{
				GRoleData opponent;
				if (snatch != null)
				{
					GFactionCrystalTransportCarrier carrier = crystalCarriers.Find(c => c.carrier_id == snatch.carrierId);
					opponent = carrier == null ? null : roleOfUser.Values.FirstOrDefault(r => r.rolebase.roleid == carrier.team.owner_id);
					if (opponent == null)
						return new ErrorInfo { retcode = RetcodeNoRole, msg = "no ship " + snatch.carrierId };
					snatchFights[role.rolebase.roleid] = carrier;
				}
				else
				{
					GAlert alert = AlertsOf(role.rolebase.roleid).Find(a => a.args.Count > 4 && a.args[3] == revenge.recordId.ToString());
					opponent = alert == null ? null : roleOfUser.Values.FirstOrDefault(r => r.rolebase.roleid.ToString() == alert.args[4]);
					if (opponent == null)
						return new ErrorInfo { retcode = RetcodeNoRole, msg = "no snatch " + revenge.recordId };
					revengeFights[role.rolebase.roleid] = alert;
				}
				re.opponent = FightInfo(opponent);
			}
			return re;
		}

		/// <summary>
		/// The DungeonOver of a fight that CrystalFightEnter began: a won snatch alerts the ship's members, a revenge marks
		/// its alert revenged.
		/// </summary>
		private Protocol CrystalFightOver(GRoleData role, DungeonOver p, Protocol reply)
		{
			lock (mutex)
			{
				GFactionCrystalTransportCarrier carrier;
				if (snatchFights.TryGetValue(role.rolebase.roleid, out carrier))
				{
					snatchFights.Remove(role.rolebase.roleid);
					XElement conf = GamblingRows("alertmessageconst").FirstOrDefault(e => e.Name == "crystal_transport_be_robbed_message_id");
					Faction mine = FactionOf(role);
					if (reply is DungeonOver_Re && p.status == 0 && conf != null)
						foreach (GFactionCrystalTransportTeamMember member in carrier.team.members)
						{
							string colour = member.cargo_color.ToString();
							SendAlert(member.info.roleid, (int)conf, new List<string> { role.rolebase.rolename, mine == null ? "" : mine.info.factionname, colour,
								(++nextId).ToString(), role.rolebase.roleid.ToString(), colour, "0", "0", ServerId.ToString() });
						}
				}
				GAlert alert;
				if (revengeFights.TryGetValue(role.rolebase.roleid, out alert))
				{
					revengeFights.Remove(role.rolebase.roleid);
					if (reply is DungeonOver_Re)
						alert.args[7] = "1";
				}
			}
			return reply;
		}
	}
}
