// Stand-in for the game's server: the login chain's answers (a new role's heroes and items, its
// naming; the role login's alert sync is Server.Alerts.cs's, the farm sync
// Server.Farm.cs's, the mail list Server.Social.cs's, the friend data Server.Friends.cs's).
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		public const int MainHero = 100;
		public const int PartnerHero = 101;
		public const int StartItem = 300;
		/// <summary>
		/// An exp medicine (config XML itemexpmedicines), which the hero level-up tab spends.
		/// </summary>
		public const int StartExpItem = 301;
		/// <summary>
		/// A new role's level (the main hero's too): one above its partner's, as the client lets no hero
		/// pass the role's level, so the partner can level up once.
		/// </summary>
		public const int StartRoleLevel = 2;
		/// <summary>
		/// The dungeon the rolecreateprocess table names for the newbie and prologue dungeons: a new
		/// role has it cleared, so it logs into the town.
		/// </summary>
		public const int TutorialDungeon = 1;

		/// <summary>
		/// A created role's level, main hero, partner, first items and cleared tutorial dungeon.
		/// </summary>
		private void GiveNewRole(GRoleData role)
		{
			role.rolestatus.level = StartRoleLevel;
			role.hero = new GHero { uuid = ++nextId, heroid = MainHero, level = StartRoleLevel };
			role.partners.Add(new GHero { uuid = ++nextId, heroid = PartnerHero, level = 1, troops_index = 1 });
			role.hero_troops.Add(role.hero.uuid);
			role.hero_troops.Add(role.partners[0].uuid);
			GiveNewRoleAssistSlots(role);
			role.rolebags[0].gItems.Add(new GItem { uuid = ++nextId, itemid = StartItem, count = 1 });
			role.rolebags[0].gItems.Add(new GItem { uuid = ++nextId, itemid = StartExpItem, count = 1 });
			role.roledungeonhistories.Add(new GDungeonHistory { dungeonid = TutorialDungeon, count = 1 });
			GiveShops(role);
			GiveNewRoleHeroGrowth(role);
			GiveItems(role);
			GiveSocial(role);
			GiveCard(role);
			GivePlunderFragment(role);
			GiveNewRoleAwaken(role);
			GiveNewRoleTrial(role);
			GiveNewRoleEidolon(role);
			GiveTeamDungeonTimes(role);
			GiveNewRoleHeroFragment(role);
		}

		/// <summary>
		/// Names the role (the role-create window's name step): 2 = no name, 1 = name taken.
		/// </summary>
		private Protocol OnRoleRename(GRoleData role, RoleRename p)
		{
			lock (mutex)
			{
				if (string.IsNullOrEmpty(p.role_name))
					return new ErrorInfo { retcode = RetcodeNameEmpty, msg = "no name" };
				if (!names.Add(p.role_name))
					return new ErrorInfo { retcode = RetcodeNameTaken, msg = "name taken" };
				names.Remove(role.rolebase.rolename);
				role.rolebase.rolename = p.role_name;
				role.rolestatus.rename_count++;
				return new RoleRename_Re { role_name = p.role_name, rename_count = role.rolestatus.rename_count };
			}
		}

		private Protocol OnLoginSync(GRoleData role, Protocol p)
		{
			return OnFarmStatusSync(role);
		}
	}
}
