// Stand-in for the game's server, the farm part: the role's farm areas (FarmStatusSync, the role login's sync:
// the crops the role has started), a crop's start (FarmStart: the hero, the start time and the duration asked are
// kept as the area's farming history; no cost is taken and no award is drawn) and the unlock fight's win (a won
// farm area's dungeon is kept among the role's dungeon histories, so the area stays conquered at the next login; so is
// the won dungeon that opens an area's assistant, ACT_DUNGEON_FINISH, so the assistant stays open).
// A started crop has one worm, due at once (chosen); a friend's visit (FarmFriendListGet: the friends' worm counts;
// FarmFriendStatus: the friend's conquered areas and crops with their worms) may kill it (FarmWormKill: the worm goes,
// the helper is kept on the area and listed to its owner by FarmWormHelper; no award is given).
// A ripe crop's harvest (FarmAwards: by the stand-in's clock the crop's duration has passed) gives the area's awards
// (each award's drop's first bonus, times the awards_coef of the farm item of the crop's duration) into the main bag
// and frees the area (its crop and worm go); the farm map's tutorial, marked finished once a crop farms, goes to
// TutorialSet (Server.Tutorial.cs).
// An assistant bought for an area (FarmAssistantBuy) is kept and listed by the sync's assistant map; no cost is taken.
// Plain: no draw, no hero fragments, no criticals, no help limit of its own (the client counts its helps).
using System;
using System.Collections.Generic;
using System.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		private readonly Dictionary<long, List<GFarmingHistoryStatus>> farms = new Dictionary<long, List<GFarmingHistoryStatus>>();
		private readonly Dictionary<long, List<GFarmingFriendHistoryStatus>> farmWorms = new Dictionary<long, List<GFarmingFriendHistoryStatus>>();
		private readonly Dictionary<long, List<GFarmWormHelper>> farmHelpers = new Dictionary<long, List<GFarmWormHelper>>();
		private readonly Dictionary<long, Dictionary<int, List<int>>> farmAssistants = new Dictionary<long, Dictionary<int, List<int>>>();

		private static List<T> Kept<T>(Dictionary<long, List<T>> kept, long roleid)
		{
			List<T> list;
			if (!kept.TryGetValue(roleid, out list))
				kept.Add(roleid, list = new List<T>());
			return list;
		}

		private List<GFarmingHistoryStatus> FarmOf(GRoleData role)
		{
			List<GFarmingHistoryStatus> farm;
			if (!farms.TryGetValue(role.rolebase.roleid, out farm))
				farms.Add(role.rolebase.roleid, farm = new List<GFarmingHistoryStatus>());
			return farm;
		}

		private Protocol OnFarmStatusSync(GRoleData role)
		{
			lock (mutex)
			{
				var re = new FarmStatusSync_Re { newFarmAreaInfoList = new List<GFarmingHistoryStatus>(FarmOf(role)) };
				Dictionary<int, List<int>> assistants;
				if (farmAssistants.TryGetValue(role.rolebase.roleid, out assistants))
					foreach (KeyValuePair<int, List<int>> area in assistants)
						re.assistantMap[area.Key] = new List<int>(area.Value);
				return re;
			}
		}

		private Protocol OnFarmAssistantBuy(GRoleData role, FarmAssistantBuy p)
		{
			lock (mutex)
			{
				Dictionary<int, List<int>> assistants;
				if (!farmAssistants.TryGetValue(role.rolebase.roleid, out assistants))
					farmAssistants.Add(role.rolebase.roleid, assistants = new Dictionary<int, List<int>>());
				List<int> area;
				if (!assistants.TryGetValue(p.farmAreaId, out area))
					assistants.Add(p.farmAreaId, area = new List<int>());
				if (!area.Contains(p.assistantId))
					area.Add(p.assistantId);
				return new FarmAssistantBuy_Re();
			}
		}

		private Protocol OnFarmStart(GRoleData role, FarmStart p)
		{
			lock (mutex)
			{
				GHero hero = role.hero.uuid == p.farmHeroId ? role.hero : role.partners.Find(h => h.uuid == p.farmHeroId);
				if (hero == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no hero " + p.farmHeroId };
				List<GFarmingHistoryStatus> farm = FarmOf(role);
				farm.RemoveAll(a => a.farmAreaId == p.farmAreaId);
				var area = new GFarmingHistoryStatus
				{
					farmAreaId = p.farmAreaId,
					heroId = hero.heroid,
					farmingStartedTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
					farmingDuration = p.farmDuration,
				};
				farm.Add(area);
				List<GFarmingFriendHistoryStatus> worms = Kept(farmWorms, role.rolebase.roleid);
				worms.RemoveAll(a => a.farmAreaId == p.farmAreaId);
				worms.Add(new GFarmingFriendHistoryStatus
				{
					farmAreaId = area.farmAreaId,
					heroId = area.heroId,
					farmingStartedTime = area.farmingStartedTime,
					farmingDuration = area.farmingDuration,
					wormProductTimes = { area.farmingStartedTime },
				});
				return new FarmStart_Re { isSuccess = true, farmingHistoryStatus = area };
			}
		}

		/// <summary>
		/// The harvest of the areas asked: each kept crop whose duration has passed by the stand-in's clock gives its area's
		/// awards into the main bag and leaves the area free; an area with no ripe crop is left out of the answer.
		/// </summary>
		private Protocol OnFarmAwards(GRoleData role, FarmAwards p)
		{
			var re = new FarmAwards_Re();
			lock (mutex)
			{
				List<GFarmingHistoryStatus> farm = FarmOf(role);
				foreach (int areaId in p.farmAreaIds)
				{
					GFarmingHistoryStatus crop = farm.Find(a => a.farmAreaId == areaId);
					System.Xml.Linq.XElement row = ConfigRow("farmareas", areaId);
					if (crop == null || row == null || crop.farmingStartedTime + crop.farmingDuration > Clock())
						continue;
					int coef = 1;
					foreach (System.Xml.Linq.XElement item in row.Element("farm_items").Elements())
						if ((long)item.Element("duration") == crop.farmingDuration)
							coef = (int)item.Element("awards_coef");
					var award = new GFarmAward();
					foreach (System.Xml.Linq.XElement a in row.Element("awards").Elements())
					{
						System.Xml.Linq.XElement bonus = ConfigRow("randomdropawards", (int)a.Element("drop_id")).Element("awards").Elements().First().Element("bonus");
						if ((string)bonus.Element("bonus_type") == "GOODS_ITEM")
							award.award.bags.Add(AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count") * coef));
					}
					farm.Remove(crop);
					Kept(farmWorms, role.rolebase.roleid).RemoveAll(a => a.farmAreaId == areaId);
					re.successIds.Add(areaId);
					re.awardInfo[areaId] = award;
				}
			}
			return re;
		}

		/// <summary>
		/// Whether a farm area's assistant opens by winning this dungeon (ACT_DUNGEON_FINISH, the dungeon its condition_value).
		/// </summary>
		private bool AssistantDungeon(int dungeonId)
		{
			string file = System.IO.Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "farmareas.xml");
			return System.Xml.Linq.XDocument.Load(file).Descendants("farmassistant").Any(a => (string)a.Element("condition_type") == "ACT_DUNGEON_FINISH" && (int)a.Element("condition_value") == dungeonId);
		}

		private Protocol FarmUnlockOver(GRoleData role, DungeonOver p, Protocol reply)
		{
			if (reply is DungeonOver_Re && p.status == 0 && (ConfigRow("farmareas", p.dungeonId, "dungeon_id") != null || AssistantDungeon(p.dungeonId)))
				lock (mutex)
				{
					if (!role.roledungeonhistories.Exists(h => h.dungeonid == p.dungeonId))
						role.roledungeonhistories.Add(new GDungeonHistory { dungeonid = p.dungeonId, count = 1 });
				}
			return reply;
		}
	
		private Protocol OnFarmWormHelper(GRoleData role)
		{
			lock (mutex)
			{
				return new FarmWormHelper_Re { FarmWormHelpers = new List<GFarmWormHelper>(Kept(farmHelpers, role.rolebase.roleid)) };
			}
		}

		private int FarmWormCount(long roleid)
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			return Kept(farmWorms, roleid).FindAll(a => a.wormProductTimes.Exists(t => t <= now)).Count;
		}

		private Protocol OnFarmFriendListGet(FarmFriendListGet p)
		{
			var re = new FarmFriendListGet_Re();
			lock (mutex)
			{
				foreach (long roleid in p.friendRoleIds)
					re.wormCountMap[roleid] = FarmWormCount(roleid);
				foreach (GServerRoleId id in p.friendRoleIdsNew)
					re.wormCountMapNew[id] = FarmWormCount(id.roleId);
			}
			return re;
		}

		private Protocol OnFarmFriendStatus(FarmFriendStatus p)
		{
			var re = new FarmFriendStatus_Re();
			lock (mutex)
			{
				GRoleData friend = null;
				foreach (GRoleData r in roleOfUser.Values)
					if (r.rolebase.roleid == p.friendRoleIdNew.roleId)
						friend = r;
				if (friend == null)
					return new ErrorInfo { retcode = RetcodeNoRole, msg = "no role " + p.friendRoleIdNew.roleId };
				foreach (GDungeonHistory h in friend.roledungeonhistories)
				{
					re.dungeonPassedIdList.Add(h.dungeonid);
					System.Xml.Linq.XElement area = ConfigRow("farmareas", h.dungeonid, "dungeon_id");
					if (area != null)
						re.openedFarmAreaIds.Add((int)area.Element("id"));
				}
				re.friendStatusList.AddRange(Kept(farmWorms, friend.rolebase.roleid));
			}
			return re;
		}

		private Protocol OnFarmWormKill(GRoleData role, FarmWormKill p)
		{
			lock (mutex)
			{
				long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				GFarmingFriendHistoryStatus area = Kept(farmWorms, p.friendRoleIdNew.roleId).Find(a => a.farmAreaId == p.farmAreaId);
				if (area == null || !area.wormProductTimes.Exists(t => t <= now))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no worm on area " + p.farmAreaId };
				area.wormProductTimes.Remove(area.wormProductTimes.Find(t => t <= now));
				Kept(farmHelpers, p.friendRoleIdNew.roleId).Add(new GFarmWormHelper
				{
					farmAreaId = p.farmAreaId, serverId = 1, roleId = role.rolebase.roleid, roleName = role.rolebase.rolename, helpTime = now,
				});
				return new FarmWormKill_Re();
			}
		}
	}
}
