// Stand-in for the game's server: the answers of the hero troop's switch (the hero select list and
// the assists pane) and of a hero fragment's compose, made from the request and the role the server
// keeps. Plain: the troop and the assists become the lists sent; it checks no slot, unlock or
// same-hero rule (the client does). A compose takes the fragment's count to convert
// (itemherofragments) and gives the hero at level 1. A troop recommend's reward gives its awards
// (trooprecommends) and keeps the claim. A war troop's switch keeps the troop sent for its position (the attack one is
// told to the role's team room, Server.Arena.cs).
using System.Linq;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// A new role's assists: one empty slot (0) for each of heroconst's hero_assist_count_per_troop, as the
		/// client's login reads one uuid a slot.
		/// </summary>
		private void GiveNewRoleAssistSlots(GRoleData role)
		{
			int slots = (int?)Table("heroconst")?.Root.Element("hero_assist_count_per_troop") ?? 0;
			for (int i = 0; i < slots; i++)
				role.hero_assist_troops.Add(0);
		}

		/// <summary>
		/// The role's troop and assists become the request's lists (a uuid the role lacks is refused:
		/// is_success 0).
		/// </summary>
		private Protocol OnHeroTroopsSwitch(GRoleData role, HeroTroopsSwitch p)
		{
			lock (mutex)
			{
				foreach (long uuid in p.hero_troops)
					if (uuid != 0 && HeroOf(role, uuid) == null)
						return new HeroTroopsSwitch_Re { is_success = 0 };
				foreach (long uuid in p.hero_assist_troops)
					if (uuid != 0 && HeroOf(role, uuid) == null)
						return new HeroTroopsSwitch_Re { is_success = 0 };
				role.hero_troops = new System.Collections.Generic.List<long>(p.hero_troops);
				role.hero_assist_troops = new System.Collections.Generic.List<long>(p.hero_assist_troops);
				return new HeroTroopsSwitch_Re { is_success = 1 };
			}
		}

		/// <summary>
		/// The fragment's count to convert leaves the main bag, and its hero joins the role's partners
		/// (out of the troop); the answer holds both, as the client's tracker takes them.
		/// </summary>
		private Protocol OnHeroExchange(GRoleData role, HeroExchange p)
		{
			lock (mutex)
			{
				XElement fragment = ConfigRow("itemherofragments", "id", p.item_id);
				int need = fragment == null ? 0 : (int)fragment.Element("req_fragment_count_to_convert");
				if (fragment == null || (int)fragment.Element("hero_id") != p.hero_id || Count(role, p.item_id) < need)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no fragments to compose " + p.item_id };
				var re = new HeroExchange_Re();
				re.result.bags.Add(GiveItem(role, CALTAVIA.BagType.MAIN_PACK, p.item_id, -need));
				var hero = new GHero { uuid = ++nextId, heroid = p.hero_id, level = 1, is_new = true };
				GiveSkillSlots(hero);
				role.partners.Add(hero);
				re.result.heros.Add(hero);
				return re;
			}
		}

		/// <summary>
		/// The role's war troop of the position asked (the client's BattlePositionType) becomes the list sent.
		/// </summary>
		private Protocol OnHeroWarTroopsSwitch(GRoleData role, HeroWarTroopsSwitch p)
		{
			lock (mutex)
			{
				role.hero_war_troops[p.func_enum] = new System.Collections.Generic.List<int>(p.hero_troops);
				TeamRoom room = teamRooms.Values.FirstOrDefault(r => r.members.Contains(role));
				if (room != null && p.func_enum == (int)CALTAVIA.BattlePositionType.Attack)
					RoomNotifyOthers(room, CALTAVIA.RoomNotifyType.ChangeTroop, role); // a room member's new troop
				return new HeroWarTroopsSwitch_Re { is_success = true };
			}
		}

		/// <summary>
		/// The awards of the troop recommend asked (config XML trooprecommends) go into the main bag, and the recommend
		/// is kept as claimed; whether its heroes were owned is not checked (the client checks it).
		/// </summary>
		private Protocol OnHeroRecommendGroupObtainReward(GRoleData role, HeroRecommendGroupObtainReward p)
		{
			var re = new HeroRecommendGroupObtainReward_Re { recommendId = p.recommendId, reward = new GCostOrBonusResult() };
			Protocol answer = GiveAwards(role, ConfigRow("trooprecommends", p.recommendId), re, r => r.reward);
			if (answer == re)
				lock (mutex)
					role.heroRecommendHasObtainReward.Add(p.recommendId);
			return answer;
		}

		/// <summary>
		/// A hero fragment (config XML itemherofragments) of a hero a new role lacks, 侠客 4401: one
		/// fragment composes it.
		/// </summary>
		public const int ComposableFragment = 4430;

		private void GiveNewRoleHeroFragment(GRoleData role)
		{
			role.rolebags[0].gItems.Add(new GItem { uuid = ++nextId, itemid = ComposableFragment, count = 1 });
		}
	}
}
