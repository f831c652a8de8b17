// Stand-in for the game's server, the fight part: DungeonEnter is granted (no opponent, no hiree) for a
// dungeon that the dungeon table in the data folder holds
// (com.lorderex.ff/config_override/common/config/dungeons.xml), and DungeonOver is acknowledged with what
// the client sent. No rewards, no checks of the result, but a role's first win of a dungeon whose row names
// first_pass_suprise_drop_items gets their cash (hint FirstPassSupriseDrop; the stand-in keeps the dungeons
// each role had them for), a won daily dungeon (playType DailyDungeon) one flop (hint Flop: the first bonus of
// flopawards' first unit, into the main bag), and a won fight in a dungeon whose row has a count_limit counts one of
// today's plays (Server.TrialCounts.cs). The dungeon screen's RecentDungeonAllStarRoleListGet is answered with no roles
// (the stand-in keeps no ranks). A dungeon whose row names friend_recommend_rule2_id recommends the first other role
// that is not the role's friend (GDungeon.recommend_friend), by id; no other rule. The fightPower the client sends with
// DungeonEnter (and DungeonWipe, Server.Daily.cs) is kept as the role's fight power, the highest as its
// historical_max_fightpower (FightPowerNotify's answer); the answers about a role carry it (the arena table's value1,
// SimpleInfo and FightInfo in Server.Arena.cs, the friends' fightingPower). It computes none.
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
		public const int RetcodeNoDungeon = 5;

		/// <summary>
		/// The data folder the server was started on (its dungeon and shop tables).
		/// </summary>
		public string Data = "gamedata";

		private HashSet<int> dungeons;

		private Protocol OnDungeonEnter(GRoleData role, DungeonEnter p)
		{
			lock (mutex)
			{
				KeepFightPower(role, p.fightPower);
				if (dungeons == null)
				{
					string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "dungeons.xml");
					dungeons = File.Exists(file) ? new HashSet<int>(XDocument.Load(file).Root.Elements().Select(d => (int)d.Element("id"))) : new HashSet<int>();
				}
				if (!dungeons.Contains(p.dungeonId))
					return new ErrorInfo { retcode = RetcodeNoDungeon, msg = "no dungeon " + p.dungeonId };
			}
			return new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = p.dungeonId }, opponent = null, hiree = null, secretResponse = p.secretRequest };
		}

		/// <summary>
		/// The fight power the client sends with a fight (DungeonEnter, DungeonWipe): the role's, and its highest yet.
		/// </summary>
		private static void KeepFightPower(GRoleData role, long fightPower)
		{
			role.rolestatus.fightpower = fightPower;
			role.rolestatus.historical_max_fightpower = System.Math.Max(role.rolestatus.historical_max_fightpower, fightPower);
		}

		/// <summary>
		/// The DungeonEnter answer of a dungeon whose row names a friend_recommend_rule2_id: its recommended
		/// player (GDungeon.recommend_friend) is the first other role the stand-in keeps that is not the role's
		/// friend, with its troop as a fight's opponent; none when there is no such role.
		/// </summary>
		private Protocol RecommendFriendEnter(GRoleData role, DungeonEnter p, Protocol reply)
		{
			var re = reply as DungeonEnter_Re;
			XElement row = re == null ? null : ConfigRow("dungeons", p.dungeonId);
			if (row == null || (int?)row.Element("friend_recommend_rule2_id") == null || (int)row.Element("friend_recommend_rule2_id") == 0)
				return reply;
			lock (mutex)
			{
				GRoleData other = roleOfUser.Values.Where(r => r != role && !Of(friendsOf, role.rolebase.roleid).Contains(r.rolebase.roleid)).OrderBy(r => r.rolebase.roleid).FirstOrDefault();
				if (other != null)
				{
					re.dungeon.recommend_friend = FightInfo(other);
					re.dungeon.recommend_friend.roletype = (byte)CALTAVIA.RoleType.Player;
					re.dungeon.recommend_friend.serverId = 1;
				}
			}
			return reply;
		}

		private HashSet<string> surpriseGiven = new HashSet<string>();

		private Protocol OnDungeonOver(GRoleData role, DungeonOver p)
		{
			var re = new DungeonOver_Re { dungeonId = p.dungeonId, status = p.status, star = p.star };
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "dungeons.xml");
			XElement row = p.status != 0 || !File.Exists(file) ? null : XDocument.Load(file).Root.Elements().FirstOrDefault(d => (int)d.Element("id") == p.dungeonId);
			XElement surprise = row == null ? null : row.Element("first_pass_suprise_drop_items");
			if (row != null)
				CountLimitedDungeon(role, p.dungeonId, 1, p.star);
			lock (mutex)
				if (surprise != null && surpriseGiven.Add(role.rolebase.roleid + "/" + p.dungeonId))
					foreach (XElement bonus in surprise.Elements().Where(b => (string)b.Element("bonus_type") == "GOODS_CASH"))
					{
						role.rolebase.cash += (int)bonus.Element("bonus_count");
						re.bonuses.Add(new GCostOrBonusResult { hint_type = (int)CALTAVIA.DungeonFinishAwardType.FirstPassSupriseDrop, cash = (int)bonus.Element("bonus_count") });
					}
			if (row != null && (string)row.Element("playType") == "DailyDungeon")
				lock (mutex)
					re.bonuses.Add(FlopAward(role));
			return re;
		}

		/// <summary>
		/// A won daily dungeon's flop (hint Flop): the bonus of the first unit of flopawards' first row (its randomdropawards
		/// row's first bonus, an item) into the main bag.
		/// </summary>
		private GCostOrBonusResult FlopAward(GRoleData role)
		{
			int award = (int)FirstConfigRow("flopawards").Element("units").Elements().First().Element("award");
			XElement bonus = ConfigRow("randomdropawards", award).Element("awards").Elements().First().Element("bonus");
			return new GCostOrBonusResult { hint_type = (int)CALTAVIA.DungeonFinishAwardType.Flop, bags = { AddToMainBag(role, (int)bonus.Element("bonus_id"), (int)bonus.Element("bonus_count")) } };
		}
	}
}
