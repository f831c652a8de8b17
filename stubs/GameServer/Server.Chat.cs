// Stand-in for the game's server, the private chat and the friend's info page and fight: RoleSimpleRoleInfoGet
// answers the kept role's name, level, look, troop and faction (the info page), RoleRoleInfoGet its look and troop
// (the troop view a troop member opens); PrivateChat is handed as sent to the
// other role's client when it is on line (its friend sync marks it, Server.Friends.cs), else kept for it until its
// next friend data (offlineMessages), and answered; each of the two roles becomes the other's latest recent contact,
// which the role's friend data lists (recentContacts); a fast chat
// sentence (ChatCommonSentenceUpdate) is kept and listed in the role's friend data; a ChatReport gets no answer and
// is not kept; a friend fight's DungeonEnter (GFriendLearnDungeonRequest) gets the friend's troop as its opponent. Plain: no chat
// rules (no energy, cool-down or level), no cap on the contacts or the kept lines, no
// blacklist; the friend fight needs no friendship, gives no reward and keeps no record.
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private Protocol OnRoleSimpleRoleInfoGet(RoleSimpleRoleInfoGet p)
		{
			lock (mutex)
			{
				GRoleData other = RoleById(p.roleIdNew.roleId);
				if (other == null)
					return new ErrorInfo { retcode = RetcodeNoRole, msg = "no role " + p.roleIdNew.roleId };
				GSimpleRoleInfo info = SimpleInfo(other);
				info.serverId = p.roleIdNew.serverId;
				info.last_login_time = other.rolebase.last_login_time;
				Faction faction = FactionOf(other);
				if (faction != null)
				{
					info.factionId = faction.info.factionid;
					info.factionName = faction.info.factionname;
				}
				return new RoleSimpleRoleInfoGet_Re { roleInfo = info };
			}
		}

		private Protocol OnRoleRoleInfoGet(RoleRoleInfoGet p)
		{
			lock (mutex)
			{
				GRoleData other = RoleById(p.roleIdNew.roleId);
				if (other == null)
					return new ErrorInfo { retcode = RetcodeNoRole, msg = "no role " + p.roleIdNew.roleId };
				GRoleInfo info = FightInfo(other);
				info.serverId = p.roleIdNew.serverId;
				return new RoleRoleInfoGet_Re { roleInfo = info };
			}
		}

		private readonly Dictionary<long, Dictionary<int, string>> sentencesOf = new Dictionary<long, Dictionary<int, string>>();

		private Protocol OnChatCommonSentenceUpdate(GRoleData role, ChatCommonSentenceUpdate p)
		{
			lock (mutex)
				Of(sentencesOf, role.rolebase.roleid)[p.sentenceIndex] = p.sentenceContent;
			return new ChatCommonSentenceUpdate_Re();
		}

		private Protocol OnPrivateChat(PrivateChat p)
		{
			lock (mutex)
			{
				// a push of its own (serial 0): the request's serial would name a task of the other client
				var line = new PrivateChat { src_serverid = p.src_serverid, src_roleid = p.src_roleid, src_rolename = p.src_rolename, dst_serverid = p.dst_serverid, dst_roleid = p.dst_roleid, dst_rolename = p.dst_rolename, msg = p.msg, url = p.url, data = p.data };
				if (onlineRoles.ContainsKey(p.dst_roleid))
					Push(p.dst_roleid, line);
				else
					Of(linesWaitingFor, p.dst_roleid).Add(line);
				Contact(p.src_roleid, p.dst_roleid);
				Contact(p.dst_roleid, p.src_roleid);
			}
			return new PrivateChat_Re();
		}

		/// <summary>
		/// Each role's recent contacts (the roles it sent a line to or got one from), the latest first.
		/// </summary>
		private readonly Dictionary<long, List<long>> contactsOf = new Dictionary<long, List<long>>();
		/// <summary>
		/// The lines sent to each role while it was off line, until its next friend data.
		/// </summary>
		private readonly Dictionary<long, List<Protocol>> linesWaitingFor = new Dictionary<long, List<Protocol>>();

		private void Contact(long roleid, long other)
		{
			List<long> contacts = Of(contactsOf, roleid);
			contacts.Remove(other);
			contacts.Insert(0, other);
		}

		/// <summary>
		/// The role's friend data's chat part: its recent contacts and the lines kept for it (handed once).
		/// </summary>
		private void ChatData(long roleid, FriendDataGet_Re re)
		{
			foreach (long id in Of(contactsOf, roleid))
				if (RoleById(id) != null)
					re.recentContacts.Add(BasicInfo(RoleById(id)));
			re.offlineMessages.AddRange(Of(linesWaitingFor, roleid));
			linesWaitingFor.Remove(roleid);
		}

		/// <summary>
		/// The DungeonEnter answer of a friend fight: the friend's troop is the opponent.
		/// </summary>
		private Protocol FriendFightEnter(DungeonEnter p, Protocol reply)
		{
			var re = reply as DungeonEnter_Re;
			var request = p.extraData as GFriendLearnDungeonRequest;
			if (re == null || request == null)
				return reply;
			lock (mutex)
			{
				GRoleData friend = RoleById(request.opponentId);
				if (friend == null)
					return new ErrorInfo { retcode = RetcodeNoRole, msg = "no role " + request.opponentId };
				re.opponent = FightInfo(friend);
			}
			return re;
		}
	}
}
