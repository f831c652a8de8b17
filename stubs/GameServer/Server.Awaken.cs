// Stand-in for the game's server: the answers of the hero screens grouped under the town's growth
// menu (a title put on, put off and shown; an awaken joint; a hero's shift to another hero; a
// captain's level up, upgrade and reborn, and its evolve records; an element's prestige level up; a fashion put on, strengthened
// and reborn), made from the request and the role the server keeps. Plain: each step is the one asked (one level, the
// grade asked, back to 0) at no cost; it checks no expiry, cost, cap or area rule and gives no
// attribute or refund; the client checks what it checks. The role's prestige (its status, which the captains' leaderboard
// ranks by) is what its captains give: each one's base_prestige (captainupgrades.xml) and the prestige_bonus of its grades
// up to its own (captaingrades.xml), counted for a new role and after each captain's level up, upgrade and reborn.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// A title (config XML titles) that a new role holds, to put on.
		/// </summary>
		public const int StartTitle = 1;

		/// <summary>
		/// An item (config XML itemnormals) that each awaken joint costs one of.
		/// </summary>
		public const int AwakenStone = 4400;

		/// <summary>
		/// A captain (config XML captainupgrades, a hero id) that a new role holds, at grade 0 level 0.
		/// </summary>
		public const int StartCaptain = 4403;

		/// <summary>
		/// A captain item (config XML itemcaptains) giving the exp of one captain level.
		/// </summary>
		public const int CaptainBook = 4405;

		/// <summary>
		/// A fashion (config XML herofashions) of the main hero that a new role holds, at strengthen level 0.
		/// </summary>
		public const int StartFashion = 4408;

		/// <summary>
		/// What the growth menu's screens need of a new role: one permanent title, two awaken
		/// stones (one for each shipped joint), a captain and two captain books (a level of each
		/// of its two grades), and one fashion, not worn.
		/// </summary>
		private void GiveNewRoleAwaken(GRoleData role)
		{
			role.titles.Add(new GTitle { id = ++nextId, titleId = StartTitle, isPermanent = true });
			role.rolebags[0].gItems.Add(new GItem { uuid = ++nextId, itemid = AwakenStone, count = 2 });
			role.captains.Add(new GCaptain { uuid = ++nextId, heroid = StartCaptain });
			role.rolebags[0].gItems.Add(new GItem { uuid = ++nextId, itemid = CaptainBook, count = 2 });
			role.herofashions.Add(new GHeroFashion { fashionId = StartFashion });
			KeepPrestige(role);
		}

		/// <summary>
		/// The role's prestige: what its captains give, as the captain info counts it (each one's base_prestige of
		/// captainupgrades and the prestige_bonus of captaingrades of its grades up to its own; no level-up bonus).
		/// </summary>
		private void KeepPrestige(GRoleData role)
		{
			int prestige = 0;
			foreach (GCaptain captain in role.captains)
			{
				XElement row = ConfigRow("captainupgrades", captain.heroid);
				prestige += (int?)row?.Element("base_prestige") ?? 0;
				foreach (XElement grade in row?.Element("grade_infos").Elements().Take(captain.grade + 1) ?? Enumerable.Empty<XElement>())
					prestige += (int?)ConfigRow("captaingrades", (int)grade)?.Element("prestige_bonus")?.Element("bonus_count") ?? 0;
			}
			role.rolestatus.prestige = prestige;
		}

		/// <summary>
		/// Marks the title asked as the one worn (none when put off) and answers with the role's titles.
		/// </summary>
		private Protocol OnTitlePut(GRoleData role, int titleId, bool on)
		{
			lock (mutex)
			{
				if (!role.titles.Exists(t => t.titleId == titleId))
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no title " + titleId };
				role.titles.ForEach(t => t.isUsed = on && t.titleId == titleId);
				if (on)
					return new TitlePutOn_Re { titles = new List<GTitle>(role.titles), titleInShow = role.titleInShow };
				return new TitlePutOff_Re { titles = new List<GTitle>(role.titles), titleInShow = role.titleInShow };
			}
		}

		/// <summary>
		/// The title shown to others (0: none).
		/// </summary>
		private Protocol OnTitleVisible(GRoleData role, TitleVisible p)
		{
			lock (mutex)
			{
				role.titleInShow = p.titleInShow;
				return new TitleVisible_Re { titleInShow = p.titleInShow };
			}
		}

		/// <summary>
		/// The joint awakened, among the role's joints; no area is reported whole.
		/// </summary>
		private Protocol OnHeroAwaken(GRoleData role, HeroAwaken p)
		{
			lock (mutex)
			{
				if (!role.hero_awaken_joints.Contains(p.awaken_joint_id))
					role.hero_awaken_joints.Add(p.awaken_joint_id);
				return new HeroAwaken_Re();
			}
		}

		/// <summary>
		/// The hero leaves the role and a hero of the id asked joins it with the same level, grade,
		/// stars and skill levels (a new uuid: the client adds a hero by uuid only once); the answer
		/// carries the one deleted and the one new.
		/// </summary>
		private Protocol OnHeroMirrorShift(GRoleData role, HeroMirrorShift p)
		{
			lock (mutex)
			{
				GHero hero = role.partners.Find(h => h.uuid == p.from_hero_uuid);
				if (hero == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no partner " + p.from_hero_uuid };
				var shifted = new GHero { uuid = ++nextId, heroid = p.to_hero_id, level = hero.level, exp = hero.exp, grade = hero.grade, upstar = hero.upstar, skill_slots_level = new List<int>(hero.skill_slots_level) };
				role.partners.Remove(hero);
				role.partners.Add(shifted);
				var re = new HeroMirrorShift_Re { costOrBonusResult = new GCostOrBonusResult() };
				re.costOrBonusResult.heros.Add(new GHero { uuid = hero.uuid, heroid = hero.heroid, is_delete = true });
				re.costOrBonusResult.heros.Add(shifted);
				return re;
			}
		}

		private Protocol OnCaptain(GRoleData role, long uuid, System.Func<GCaptain, Protocol> answer)
		{
			lock (mutex)
			{
				GCaptain captain = role.captains.Find(x => x.uuid == uuid);
				if (captain == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no captain " + uuid };
				Protocol re = answer(captain);
				KeepPrestige(role);
				return re;
			}
		}

		/// <summary>
		/// One captain level more, its exp kept.
		/// </summary>
		private Protocol OnCaptainLevelUp(GRoleData role, CaptainLevelUp p)
		{
			return OnCaptain(role, p.captain_uuid, c => new CaptainLevelUp_Re { level = ++c.level, exp = c.exp });
		}

		/// <summary>
		/// The grade asked, at level 0 (as the client sets it).
		/// </summary>
		private Protocol OnCaptainUpgrade(GRoleData role, CaptainUpgrade p)
		{
			return OnCaptain(role, p.captain_uuid, c =>
			{
				c.grade = p.grade;
				c.level = 0;
				return new CaptainUpgrade_Re();
			});
		}

		/// <summary>
		/// Back to grade 0 and level 0; nothing is given back.
		/// </summary>
		private Protocol OnCaptainReborn(GRoleData role, CaptainReborn p)
		{
			return OnCaptain(role, p.captain_uuid, c =>
			{
				c.grade = 0;
				c.level = 0;
				c.exp = 0;
				return new CaptainReborn_Re();
			});
		}

		/// <summary>
		/// The captains' evolve-dungeon records as the client sends them (after a reborn), kept and answered.
		/// </summary>
		private Protocol OnCaptainRecordSet(GRoleData role, CaptainRecordSet p)
		{
			lock (mutex)
			{
				role.captain_record = new List<int>(p.records);
				return new CaptainRecordSet_Re { records = new List<int>(p.records) };
			}
		}

		/// <summary>
		/// One prestige level more for the element asked (the role's plane of it, made at level 0 when it has none); no
		/// prestige point or cost is taken.
		/// </summary>
		private Protocol OnCaptainPlaneSkillLevelUp(GRoleData role, CaptainPlaneSkillLevelUp p)
		{
			lock (mutex)
			{
				GCaptainPlane plane = role.captain_planes.Find(x => x.element == p.element);
				if (plane == null)
					role.captain_planes.Add(plane = new GCaptainPlane { element = p.element });
				return new CaptainPlaneSkillLevelUp_Re { level = ++plane.level, result = new GCostOrBonusResult() };
			}
		}

		/// <summary>
		/// The role's fashion of that id, made at level 0 when it has none.
		/// </summary>
		private GHeroFashion FashionOf(GRoleData role, int id)
		{
			GHeroFashion fashion = role.herofashions.Find(f => f.fashionId == id);
			if (fashion == null)
				role.herofashions.Add(fashion = new GHeroFashion { fashionId = id });
			return fashion;
		}

		/// <summary>
		/// The fashion worn (the role's hero_fashion_id).
		/// </summary>
		private Protocol OnHeroFashionPut(GRoleData role, HeroFashionPut p)
		{
			lock (mutex)
			{
				role.rolestatus.hero_fashion_id = p.fashionId;
				return new HeroFashionPut_Re { fashionId = p.fashionId };
			}
		}

		/// <summary>
		/// One strengthen level more (to 0 for a reborn), also the role's fashion level (which the
		/// client reads at login); the answer carries the fashion.
		/// </summary>
		private Protocol OnHeroFashionLevel(GRoleData role, int id, bool reborn)
		{
			lock (mutex)
			{
				GHeroFashion fashion = FashionOf(role, id);
				fashion.strengthen_level = reborn ? 0 : fashion.strengthen_level + 1;
				role.rolestatus.hero_fashion_level = fashion.strengthen_level;
				var cost = new GCostOrBonusResult();
				cost.herofashions.Add(new GHeroFashion { fashionId = id, strengthen_level = fashion.strengthen_level });
				if (reborn)
					return new HeroFashionReborn_Re { cost = cost };
				return new HeroFashionStrengthen_Re { cost = cost };
			}
		}
	}
}
