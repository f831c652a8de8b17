// Stand-in for the game's server: the answers of the hero growth screens (a hero's skill level up,
// star up and evolve, an equipment piece put on or off, a hero call up's draw), made from the request and the role the server
// keeps. Plain: each step is one more (a skill level, a star, the grade asked for) at no cost; it
// checks no level, star, grade or slot rule (the client does) and keeps no skill points.
// The call up's statistics: a new role has one per currency mode (the client's LotteryCurrencyMode), all zero; a draw
// counts its heroes, a free one its time and counts, a half-price one the half price as used (as the client's
// HeroLotteryStatistic counts them); no cash free-draw times, no day change of the counts.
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
		/// The role's hero with this uuid (its main hero or a partner), or null.
		/// </summary>
		private static GHero HeroOf(GRoleData role, long uuid)
		{
			return role.hero.uuid == uuid ? role.hero : role.partners.Find(h => h.uuid == uuid);
		}

		/// <summary>
		/// The skill levels of a hero the stand-in makes: five slots (a hero's main skill and four
		/// more) at level 1, which the client's skill tab reads and levels.
		/// </summary>
		private static void GiveSkillSlots(GHero hero)
		{
			for (int slot = 0; slot < 5; slot++)
				hero.skill_slots_level.Add(1);
		}

		/// <summary>
		/// An equipment piece (config XML itemequipments: a weapon) that a new role has to put on.
		/// </summary>
		public const int StartEquipment = 310;

		/// <summary>
		/// What the hero growth screens need of a new role: its heroes' skill slots, one equipment
		/// piece in its equipment bag and its call up's statistics.
		/// </summary>
		private void GiveNewRoleHeroGrowth(GRoleData role)
		{
			GiveSkillSlots(role.hero);
			role.partners.ForEach(GiveSkillSlots);
			foreach (CALTAVIA.LotteryCurrencyMode mode in System.Enum.GetValues(typeof(CALTAVIA.LotteryCurrencyMode)))
				role.hero_lottery_statistics.Add(new GHeroLotteryStatistic { lottery_currency_type = (byte)mode });
			role.rolebags.Find(b => b.type == (int)CALTAVIA.BagType.EQUIPMENT_PACK).gItems.Add(new GItem { type = (int)CALTAVIA.ItemType.EQUIPMENT, uuid = ++nextId, itemid = StartEquipment, count = 1, data = new GItemDataEquipment() });
		}

		/// <summary>
		/// A draw of the hero call up: one new hero (ten for a ten-draw), the shipped hero (config XML heroes, less the main
		/// hero's) after the last one drawn, as a partner out of the troop, counted in the role's statistic of the currency
		/// mode; the lottery's cost is not taken.
		/// </summary>
		private Protocol OnHeroLottery(GRoleData role, HeroLottery p)
		{
			string file = Path.Combine(Data, "com.lorderex.ff", "config_override", "common", "config", "heroes.xml");
			List<int> ids = XDocument.Load(file).Root.Elements().Select(h => (int)h.Element("id")).Where(id => id != MainHero).ToList();
			var re = new HeroLottery_Re();
			lock (mutex)
			{
				for (int i = 0; i < (p.lottery_type == TenDraw ? 10 : 1); i++)
				{
					var hero = new GHero { uuid = ++nextId, heroid = ids[drawn++ % ids.Count], level = 1, is_new = true };
					GiveSkillSlots(hero);
					role.partners.Add(hero);
					re.lottery_result.heros.Add(hero);
				}
				GHeroLotteryStatistic statistic = role.hero_lottery_statistics.Find(s => s.lottery_currency_type == p.lottery_currency_type);
				statistic.hero_lottery_whole_count += re.lottery_result.heros.Count;
				if (p.lottery_type == FreeDraw)
				{
					statistic.last_free_hero_lottery_time = Clock();
					statistic.free_lottery_count++;
					statistic.free_lottery_count_without_clean++;
				}
				statistic.isHalfPriceLotteryUsed |= p.lottery_type == HalfPriceDraw;
				re.lastFreeLotteryTimeMap = statistic.lastFreeLotteryTimeMap;
				re.isHalfPriceLotteryUsed = statistic.isHalfPriceLotteryUsed;
			}
			return re;
		}

		/// <summary>
		/// HeroLottery.lottery_type of a ten-draw (the client's TaskHeroLottery.LotteryMode.X10), which gives ten heroes.
		/// </summary>
		public const byte TenDraw = 2;

		/// <summary>
		/// HeroLottery.lottery_type of a free draw and of a half-price draw (TaskHeroLottery.LotteryMode.X1Free, HalfPrice).
		/// </summary>
		public const byte FreeDraw = 0, HalfPriceDraw = 4;

		/// <summary>
		/// The heroes the call up has given so far (the next draw gives the next shipped hero).
		/// </summary>
		private int drawn;

		/// <summary>
		/// Puts the role's equipment piece in the slot (one of the troop's flat slots, numbered from 1).
		/// </summary>
		private Protocol OnEquipmentPutOn(GRoleData role, EquipmentPutOn p)
		{
			lock (mutex)
			{
				GRoleBag bag = role.rolebags.Find(b => b.gItems.Exists(i => i.uuid == p.uuid));
				if (bag == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no equipment " + p.uuid };
				role.equipment_slots[p.pos] = p.uuid;
				return new EquipmentPutOn_Re { pos = p.pos, on_item = bag.gItems.Find(i => i.uuid == p.uuid) };
			}
		}

		/// <summary>
		/// Takes the role's equipment piece out of the slot (it stays in its bag, as a put-on leaves it there).
		/// </summary>
		private Protocol OnEquipmentPutOff(GRoleData role, EquipmentPutOff p)
		{
			lock (mutex)
			{
				long held;
				if (!role.equipment_slots.TryGetValue(p.pos, out held) || held != p.uuid)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "equipment " + p.uuid + " not in slot " + p.pos };
				role.equipment_slots.Remove(p.pos);
				return new EquipmentPutOff_Re { pos = p.pos, item = ItemOf(role, p.uuid) };
			}
		}

		private Protocol OnHeroSkillLevelUp(GRoleData role, HeroSkillLevelUp p)
		{
			lock (mutex)
			{
				GHero hero = HeroOf(role, p.hero_uuid);
				if (hero == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no hero " + p.hero_uuid };
				var re = new HeroSkillLevelUp_Re { result_level = new System.Collections.Generic.List<int>() };
				foreach (int slot in p.skill_slot_id)
				{
					if (slot < 0 || slot >= hero.skill_slots_level.Count)
						return new ErrorInfo { retcode = RetcodeNotServed, msg = "no skill slot " + slot };
					re.result_level.Add(++hero.skill_slots_level[slot]);
				}
				return re;
			}
		}

		private Protocol OnHeroStarUp(GRoleData role, HeroStarUp p)
		{
			lock (mutex)
			{
				GHero hero = HeroOf(role, p.hero_uuid);
				if (hero == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no hero " + p.hero_uuid };
				hero.upstar++;
				var re = new HeroStarUp_Re();
				re.result.heros.Add(hero);
				return re;
			}
		}

		private Protocol OnHeroUpgrade(GRoleData role, HeroUpgrade p)
		{
			lock (mutex)
			{
				GHero hero = HeroOf(role, p.hero_uuid);
				if (hero == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no hero " + p.hero_uuid };
				hero.grade = p.grade;
				return new HeroUpgrade_Re();
			}
		}
	}
}
