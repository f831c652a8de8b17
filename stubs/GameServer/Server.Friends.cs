// Stand-in for the game's server, the friends part: the other roles it keeps as recommendations and
// search results (by a part of the name), an application (FriendApply, told at once to the other
// role's client when it is on line: FriendApplyNotify), its acceptance (FriendApplicantAgree: both
// roles are friends, the applicant's client is told: FriendAddedNotify), its refusal
// (FriendApplicantDisagree), a friend's deletion (FriendDelete: both ways, the other's client is told:
// FriendDeleteNotify), the role's black list (BlackListAdd, BlackListDelete) and the role login's friend
// data (friends, applicants, the black list, the fast chat sentences, the recent contacts and the lines kept
// while off line: Server.Chat.cs), the friend list again (FriendListGet).
// The friend gift: FriendBribeSend records a gift to each friend asked that the role has not given one today
// (the stand-in's day: UTC, as the console line midnight moves it) and tells the friend's client
// (FriendBribeReceivedNotify); the gift waits until the friend claims it (FriendBribeGet), which gives the
// friendconst giftContent item into the main bag and counts a claim of the day. The friends of the friend
// data, the friend list and the gift answers carry the kept gifts both ways (isGiftSent: the friend's gift
// unclaimed; isTodayGiftReceived: the role's gift given today), the friend data the day's claims (bribeCount).
// Plain: no friend limit, no limit to the gifts given or claimed a day (the client checks the claims against
// friendconst), the black list blocks nothing here; a role is on line from its login's friend sync on, off line
// from its link's close, whose time the role's basic info then carries (lastOfflineTime), as it carries the
// role's faction.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private readonly Dictionary<long, Connection> onlineRoles = new Dictionary<long, Connection>();
		private readonly Dictionary<long, long> offlineSince = new Dictionary<long, long>();
		private readonly Dictionary<long, HashSet<long>> friendsOf = new Dictionary<long, HashSet<long>>();
		private readonly Dictionary<long, Dictionary<long, long>> applicantsOf = new Dictionary<long, Dictionary<long, long>>();
		private readonly Dictionary<long, HashSet<long>> blackListOf = new Dictionary<long, HashSet<long>>();
		/// <summary>
		/// The time (stand-in clock) of each role's last gift to each friend: giver, then friend.
		/// </summary>
		private readonly Dictionary<long, Dictionary<long, long>> giftsGivenBy = new Dictionary<long, Dictionary<long, long>>();
		/// <summary>
		/// Each role's gifts not claimed yet: the givers.
		/// </summary>
		private readonly Dictionary<long, HashSet<long>> giftsWaitingFor = new Dictionary<long, HashSet<long>>();
		/// <summary>
		/// The times of each role's gift claims.
		/// </summary>
		private readonly Dictionary<long, List<long>> giftClaimsOf = new Dictionary<long, List<long>>();

		private T Of<T>(Dictionary<long, T> map, long roleid) where T : new()
		{
			T v;
			if (!map.TryGetValue(roleid, out v))
				map.Add(roleid, v = new T());
			return v;
		}

		private GRoleData RoleById(long roleid)
		{
			foreach (GRoleData role in roleOfUser.Values)
				if (role.rolebase.roleid == roleid)
					return role;
			if (robot != null && robot.rolebase.roleid == roleid)
				return robot;
			return null;
		}

		private GBasicRoleInfo BasicInfo(GRoleData role)
		{
			return new GBasicRoleInfo
			{
				uuid = role.rolebase.roleid, roleName = role.rolebase.rolename, professionId = role.rolestatus.career,
				faceId = role.rolesurface.face_id, hairId = role.rolesurface.hair_id, roleLevel = role.rolestatus.level, fightingPower = role.rolestatus.fightpower,
				isOnline = onlineRoles.ContainsKey(role.rolebase.roleid), lastOfflineTime = offlineSince.GetValueOrDefault(role.rolebase.roleid), serverId = 1,
				factionId = FactionOf(role) == null ? 0 : FactionOf(role).info.factionid, factionName = FactionOf(role) == null ? "" : FactionOf(role).info.factionname,
				basicHero = new GBasicHero { main_hero_uuid = role.hero.uuid, main_hero_id = role.hero.heroid },
			};
		}

		/// <summary>
		/// The roles of a closed link go off line at this time.
		/// </summary>
		internal void Left(Connection c)
		{
			lock (mutex)
				foreach (long roleid in new List<long>(onlineRoles.Keys))
					if (onlineRoles[roleid] == c)
					{
						onlineRoles.Remove(roleid);
						offlineSince[roleid] = Clock();
					}
		}

		/// <summary>
		/// Tells the role's client, when it is on line (a closed link drops it from the on-line roles).
		/// </summary>
		private void Push(long roleid, Protocol p)
		{
			Connection c;
			if (!onlineRoles.TryGetValue(roleid, out c))
				return;
			try
			{
				c.Send(p);
			}
			catch (System.Net.Sockets.SocketException)
			{
				onlineRoles.Remove(roleid);
			}
			catch (System.ObjectDisposedException)
			{
				onlineRoles.Remove(roleid);
			}
		}

		/// <summary>
		/// The friend as the role sees it, with the gifts kept both ways (the client's DataFriend: HasGiftReady, the
		/// friend's gift unclaimed; HasBeenSentTo, the role's gift given on the stand-in's day).
		/// </summary>
		private GFriend FriendInfo(long roleid, long friendid)
		{
			long given, taken;
			Of(giftsGivenBy, roleid).TryGetValue(friendid, out given);
			Of(giftsGivenBy, friendid).TryGetValue(roleid, out taken);
			return new GFriend
			{
				roleInfo = BasicInfo(RoleById(friendid)),
				isGiftSent = Of(giftsWaitingFor, roleid).Contains(friendid), lastGiftSentTime = taken,
				isTodayGiftReceived = given != 0 && given / 86400 == Clock() / 86400, lastGiftReceivedTime = given,
			};
		}

		/// <summary>
		/// The role's gift claims on the stand-in's day.
		/// </summary>
		private int GiftClaimsToday(long roleid)
		{
			return Of(giftClaimsOf, roleid).FindAll(t => t / 86400 == Clock() / 86400).Count;
		}

		private Protocol OnFriendDataGet(Connection c, GRoleData role)
		{
			var re = new FriendDataGet_Re();
			lock (mutex)
			{
				onlineRoles[role.rolebase.roleid] = c;
				foreach (long id in Of(friendsOf, role.rolebase.roleid))
					re.friendList.Add(FriendInfo(role.rolebase.roleid, id));
				re.bribeCount = GiftClaimsToday(role.rolebase.roleid);
				foreach (KeyValuePair<long, long> applicant in Of(applicantsOf, role.rolebase.roleid))
					re.friendApplicantList.Add(new GFriendApplicant { roleInfo = BasicInfo(RoleById(applicant.Key)), applyTime = applicant.Value });
				foreach (long id in Of(blackListOf, role.rolebase.roleid))
					re.blackList.Add(BasicInfo(RoleById(id)));
				foreach (KeyValuePair<int, string> sentence in Of(sentencesOf, role.rolebase.roleid))
					re.commonSentenceMap[sentence.Key] = sentence.Value;
				ChatData(role.rolebase.roleid, re);
			}
			return re;
		}

		private Protocol OnFriendListGet(GRoleData role)
		{
			var re = new FriendListGet_Re();
			lock (mutex)
			{
				foreach (long id in Of(friendsOf, role.rolebase.roleid))
					re.friendList.Add(FriendInfo(role.rolebase.roleid, id));
			}
			return re;
		}

		/// <summary>
		/// The other named roles that are not the role's friends yet.
		/// </summary>
		private Protocol OnFriendRecommendListGet(GRoleData role)
		{
			var re = new FriendRecommendListGet_Re { recommendTime = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
			lock (mutex)
			{
				foreach (GRoleData other in roleOfUser.Values)
					if (other != role && other.rolebase.rolename != "" && !Of(friendsOf, role.rolebase.roleid).Contains(other.rolebase.roleid))
						re.recommendList.Add(BasicInfo(other));
			}
			return re;
		}

		private Protocol OnFriendSearch(GRoleData role, FriendSearch p)
		{
			var re = new FriendSearch_Re();
			lock (mutex)
			{
				foreach (GRoleData other in roleOfUser.Values)
					if (other != role && p.keyword != "" && other.rolebase.rolename.Contains(p.keyword))
						re.searchResults.Add(BasicInfo(other));
			}
			return re;
		}

		private Protocol OnFriendApply(GRoleData role, FriendApply p)
		{
			var re = new FriendApply_Re();
			lock (mutex)
			{
				long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				foreach (long id in p.uuids)
				{
					if (RoleById(id) == null || id == role.rolebase.roleid)
						continue;
					Of(applicantsOf, id)[role.rolebase.roleid] = now;
					re.successIds.Add(id);
					Push(id, new FriendApplyNotify { friendApplicantInfo = new GFriendApplicant { roleInfo = BasicInfo(role), applyTime = now } });
				}
			}
			return re;
		}

		private Protocol OnFriendApplicantAgree(GRoleData role, FriendApplicantAgree p)
		{
			var re = new FriendApplicantAgree_Re();
			lock (mutex)
			{
				foreach (long id in p.resultIdList)
				{
					if (!Of(applicantsOf, role.rolebase.roleid).Remove(id))
						continue;
					Of(friendsOf, role.rolebase.roleid).Add(id);
					Of(friendsOf, id).Add(role.rolebase.roleid);
					re.successFriendInfo.Add(new GFriend { roleInfo = BasicInfo(RoleById(id)) });
					Push(id, new FriendAddedNotify { friendInfo = new GFriend { roleInfo = BasicInfo(role) } });
				}
			}
			return re;
		}

		private Protocol OnFriendApplicantDisagree(GRoleData role, FriendApplicantDisagree p)
		{
			var re = new FriendApplicantDisagree_Re();
			lock (mutex)
			{
				foreach (long id in p.resultIdList)
					if (Of(applicantsOf, role.rolebase.roleid).Remove(id))
						re.successIds.Add(id);
			}
			return re;
		}

		private Protocol OnFriendDelete(GRoleData role, FriendDelete p)
		{
			var re = new FriendDelete_Re();
			lock (mutex)
			{
				foreach (long id in p.uuids)
				{
					if (!Of(friendsOf, role.rolebase.roleid).Remove(id))
						continue;
					Of(friendsOf, id).Remove(role.rolebase.roleid);
					re.successIds.Add(id);
					Push(id, new FriendDeleteNotify { roleInfo = BasicInfo(role) });
				}
			}
			return re;
		}

		/// <summary>
		/// A gift to each friend asked that has none from the role today (an id asked twice gets one): kept for the
		/// friend to claim, told to the friend's client; answered with those friends.
		/// </summary>
		private Protocol OnFriendBribeSend(GRoleData role, FriendBribeSend p)
		{
			var re = new FriendBribeSend_Re();
			lock (mutex)
			{
				foreach (long id in p.sendOutUuids)
				{
					if (!Of(friendsOf, role.rolebase.roleid).Contains(id) || FriendInfo(role.rolebase.roleid, id).isTodayGiftReceived)
						continue;
					Of(giftsGivenBy, role.rolebase.roleid)[id] = Clock();
					Of(giftsWaitingFor, id).Add(role.rolebase.roleid);
					re.successFriends.Add(FriendInfo(role.rolebase.roleid, id));
					Push(id, new FriendBribeReceivedNotify { fromFriend = FriendInfo(id, role.rolebase.roleid) });
				}
			}
			return re;
		}

		/// <summary>
		/// Claims the waiting gifts of the givers asked: each gives friendconst's giftContent (an item) into the main
		/// bag and counts a claim of the day; answered with those friends and the day's claims.
		/// </summary>
		private Protocol OnFriendBribeGet(GRoleData role, FriendBribeGet p)
		{
			var re = new FriendBribeGet_Re();
			XElement gift = XDocument.Load(Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "friendconst.xml")).Root.Element("giftContent");
			lock (mutex)
			{
				foreach (long id in p.bribeFromUuids)
				{
					if (!Of(giftsWaitingFor, role.rolebase.roleid).Remove(id))
						continue;
					Of(giftClaimsOf, role.rolebase.roleid).Add(Clock());
					if (gift != null && (string)gift.Element("bonus_type") == "GOODS_ITEM")
						re.bribeContent.bags.Add(AddToMainBag(role, (int)gift.Element("bonus_id"), (int)gift.Element("bonus_count")));
					re.successFriends.Add(FriendInfo(role.rolebase.roleid, id));
				}
				re.usedBribeCount = GiftClaimsToday(role.rolebase.roleid);
			}
			return re;
		}

		private Protocol OnBlackListAdd(GRoleData role, BlackListAdd p)
		{
			var re = new BlackListAdd_Re();
			lock (mutex)
			{
				foreach (long id in p.roleIds)
					if (RoleById(id) != null && id != role.rolebase.roleid && Of(blackListOf, role.rolebase.roleid).Add(id))
						re.basicRoleInfos.Add(BasicInfo(RoleById(id)));
			}
			return re;
		}

		private Protocol OnBlackListDelete(GRoleData role, BlackListDelete p)
		{
			var re = new BlackListDelete_Re();
			lock (mutex)
			{
				foreach (long id in p.roleIds)
					if (Of(blackListOf, role.rolebase.roleid).Remove(id))
						re.successfulRoleIds.Add(id);
			}
			return re;
		}
	}
}
