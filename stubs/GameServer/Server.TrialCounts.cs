// Stand-in for the game's server: the hero trial's chapter chest and challenge counts. HeroTrialChapterAward gives
// the chapter's first_pass_bonus (herotrialchapters.xml, by chapter_count, as the client keys its chapters) and keeps
// the chapter as awarded (the role's hero_trial_chapter_award, which the login gives). The DungeonOver of a level
// (herotriallevels.xml) keeps its dungeon's history: each fight counts one of today's challenges (today_count), a win
// one clear; a sweep counts one of today's challenges for each level swept. A dungeon whose row (dungeons.xml) has a
// count_limit (the hard chapters') counts its won fights (Server.Fight.cs) and wiped runs (Server.Daily.cs) among
// today's plays and its clears (a fight's stars kept), which the login gives. BuySomething of a dungeon's challenges (what 1, the reset of its day's plays) counts one reset of
// today (today_cash_count) and sets today's plays back to 0, of the hero trial's (what 2) herotrialconst's
// max_level_challenge_reset_count, as its dialog offers; it answers the dungeon's history. No cost, no check of the
// counts (the client checks them), no day change of the counts.
using System.Linq;
using System.Xml.Linq;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// BuySomething.what of a dungeon's challenges and of the hero trial's (TaskBuySomething).
		/// </summary>
		public const int BuyDungeonChallenge = 1, BuyHeroTrialChallenge = 2;

		/// <summary>
		/// The role's history of the dungeon, made (no plays) if it has none.
		/// </summary>
		private GDungeonHistory DungeonHistory(GRoleData role, int dungeonId)
		{
			GDungeonHistory history = role.roledungeonhistories.Find(h => h.dungeonid == dungeonId);
			if (history == null)
				role.roledungeonhistories.Add(history = new GDungeonHistory { dungeonid = dungeonId });
			return history;
		}

		/// <summary>
		/// A level's fight (won or not) counts one of today's challenges, a won one a clear.
		/// </summary>
		private void CountHeroTrialFight(GRoleData role, DungeonOver p)
		{
			lock (mutex)
			{
				GDungeonHistory history = DungeonHistory(role, p.dungeonId);
				history.today_count++;
				if (p.status == 0)
					history.count++;
			}
		}

		/// <summary>
		/// A dungeon whose row has a count_limit (the hard chapters') counts its won fights and wiped runs among
		/// today's plays and its clears, a won fight's stars (star, 0 for a wipe) among its stars.
		/// </summary>
		private void CountLimitedDungeon(GRoleData role, int dungeonId, int runs, int star)
		{
			XElement row = ConfigRow("dungeons", dungeonId);
			if (row != null && (int?)row.Element("count_limit") > 0)
				lock (mutex)
				{
					GDungeonHistory history = DungeonHistory(role, dungeonId);
					history.today_count += (short)runs;
					history.count += runs;
					history.star_status |= (byte)star;
				}
		}

		private Protocol OnHeroTrialChapterAward(GRoleData role, HeroTrialChapterAward p)
		{
			var re = new HeroTrialChapterAward_Re();
			Protocol answer = GiveAwards(role, ConfigRow("herotrialchapters", p.chapter_id, "chapter_count"), re, r => r.item_bonus, "first_pass_bonus");
			if (answer == re)
				lock (mutex)
					if (!role.hero_trial_chapter_award.Contains(p.chapter_id))
						role.hero_trial_chapter_award.Add(p.chapter_id);
			return answer;
		}

		private Protocol OnBuySomething(GRoleData role, BuySomething p)
		{
			if (p.what != BuyDungeonChallenge && p.what != BuyHeroTrialChallenge)
				return new ErrorInfo { retcode = RetcodeNotServed, msg = "no buy of kind " + p.what };
			lock (mutex)
			{
				GDungeonHistory history = DungeonHistory(role, p.dungeonid);
				history.today_cash_count += (short)(p.what == BuyHeroTrialChallenge ? (int)GamblingRows("herotrialconst").First(e => e.Name == "max_level_challenge_reset_count") : 1);
				if (p.what == BuyDungeonChallenge)
					history.today_count = 0;
				return new BuySomething_Re { what = p.what, dungeonhistory = new GDungeonHistory { dungeonid = history.dungeonid, star_status = history.star_status, count = history.count, today_count = history.today_count, today_cash_count = history.today_cash_count } };
			}
		}
	}
}
