using LANRAREL.Realm;
using CALTAVIA;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The hero screens of the town menu's awaken and title buttons, through their managers
	/// (as JobTests joins them): a request goes out as the manager's task and the server's answer
	/// lands on the role.
	/// </summary>
	[Collection("jobs")]
	public class AwakenTests
	{
		static bool beansReady;

		// A role logs in (JobTests) with the shipped tables given; the managers of these screens are
		// initialised once (after HeroMan, as Game.Init does), so they take the role's login, and
		// CaptainMan, which a hero's arrival in a server's answer reaches.
		static void LogIn(params string[] tables)
		{
			if (!beansReady)
			{
				JobTests.LogIn(tables);
				Bean<CaptainMan>.Instance.OnInit();
				Bean<HeroAwakenMan>.Instance.OnInit();
				Bean<TitleMan>.Instance.OnInit();
				Bean<HeroFashionMan>.Instance.OnInit();
				beansReady = true;
			}
			JobTests.LogIn(tables);
		}

		// The title screen: the role's title put on, then put off.
		[Fact]
		public void Title_PutOnAndOff_TakeTheWornTitleOfTheServersAnswer()
		{
			LogIn(JobTests.Shipped("titletabs", "titles", "titleconst", "chatconst"));
			Assert.Equal(0, Bean<TitleMan>.Instance.EquipedTitleId);

			Bean<TitleMan>.Instance.PutOnTitle(1);
			JobTests.Answer<TaskTitlePutOn>(new TitlePutOn_Re { titles = { new GTitle { id = 9, titleId = 1, isPermanent = true, isUsed = true } } });
			Assert.Equal(1, Bean<TitleMan>.Instance.EquipedTitleId);

			Bean<TitleMan>.Instance.PutOffTitle(1);
			JobTests.Answer<TaskTitlePutOff>(new TitlePutOff_Re { titles = { new GTitle { id = 9, titleId = 1, isPermanent = true } } });
			Assert.Equal(0, Bean<TitleMan>.Instance.EquipedTitleId);
		}

		// The awaken screen: the first joint awakened, which makes the next one awakable.
		[Fact]
		public void Awaken_AJoint_IsAwakenedByTheServersAnswer_AndOpensTheNext()
		{
			LogIn(JobTests.Shipped("heroawakenpages", "heroawakenareas", "heroawakenjoints", "chatconst"));
			Assert.Equal(HeroAwakenMan.JointAwakenState.NotAwakable, Bean<HeroAwakenMan>.Instance.GetJointAwakenState(2));

			Bean<HeroAwakenMan>.Instance.CommitJointAwaken(1);
			JobTests.Answer<TaskHeroAwaken>(new HeroAwaken_Re());

			Assert.Equal(HeroAwakenMan.JointAwakenState.Awaken, Bean<HeroAwakenMan>.Instance.GetJointAwakenState(1));
			Assert.Equal(HeroAwakenMan.JointAwakenState.Awakable, Bean<HeroAwakenMan>.Instance.GetJointAwakenState(2));
		}

		// The shift screen: a hero out of the troop shifted to another hero of its quality.
		[Fact]
		public void Shift_AHero_BecomesTheHeroOfTheServersAnswer()
		{
			LogIn(JobTests.Shipped("heroes", "heroshifts", "chatconst"));
			Bean<HeroShiftMan>.Instance.CommitHeroShift(101, 4401);
			var shift = JobTests.Answer<TaskHeroShift>(new HeroMirrorShift_Re { costOrBonusResult = new GCostOrBonusResult { heros = {
				new GHero { uuid = 101, heroid = 101, is_delete = true }, new GHero { uuid = 102, heroid = 4401, level = 3 } } } });

			Assert.True(shift.IsAccpeted);
			Assert.Null(HeroMan.Instance.GetHeroFromUUID(101));
			Assert.Equal(4401, HeroMan.Instance.GetHeroFromUUID(102).cfgId);
		}

		// The captain screen: a captain book's use levels the captain up to its grade's last level,
		// after which the captain is to be upgraded.
		[Fact]
		public void Captain_LevelUp_TakesTheLevelOfTheServersAnswer()
		{
			LogIn(JobTests.Shipped("heroes", "captainconst", "captainupgrades", "captaingrades", "captaingradelevelupexps", "itemcaptains", "chatconst"));
			Bean<CaptainMan>.Instance.OnCaptainInfoChange(new GCaptain { uuid = 9, heroid = 4403 });
			DataCaptain captain = Bean<CaptainMan>.Instance.GetDataCaptain(4403);
			Assert.False(CaptainTool.CaptainCanUpgrade(captain));

			Bean<CaptainMan>.Instance.CommitCaptainLevelUp(9, 0, 4405, 1);
			JobTests.Answer<TaskCaptainLevelUp>(new CaptainLevelUp_Re { level = 1 });

			Assert.Equal(1, captain.level);
			Assert.True(CaptainTool.CaptainCanUpgrade(captain));
		}

		// The captain info: a captain at its grade's last level upgraded to the next grade, then reborn
		// to grade 0.
		[Fact]
		public void Captain_UpgradeAndReborn_TakeTheGradeOfTheServersAnswers()
		{
			LogIn(JobTests.Shipped("heroes", "captainconst", "captainupgrades", "captaingrades", "captaingradelevelupexps", "captainreborncosts", "itemcaptains", "chatconst"));
			Bean<CaptainMan>.Instance.OnCaptainInfoChange(new GCaptain { uuid = 9, heroid = 4403, level = 1 });
			DataCaptain captain = Bean<CaptainMan>.Instance.GetDataCaptain(4403);

			Bean<CaptainMan>.Instance.CommitCaptainUpgrade(9, 1);
			JobTests.Answer<TaskCaptainUpgrade>(new CaptainUpgrade_Re());
			captain = Bean<CaptainMan>.Instance.GetDataCaptain(4403);
			Assert.Equal(1, captain.grade);
			Assert.Equal(0, captain.level);

			Bean<CaptainMan>.Instance.CommitCaptainReborn(9);
			JobTests.Answer<TaskCaptainReborn>(new CaptainReborn_Re());
			Assert.Equal(0, Bean<CaptainMan>.Instance.GetDataCaptain(4403).grade);
		}

		// The fashion screen: the main hero's fashion strengthened one level, then reborn (its put-on
		// is typed on the player only: a fight test's host player, left in the process, takes the
		// put-on's event to dress its model).
		[Fact]
		public void Fashion_StrengthenAndReborn_TakeTheLevelOfTheServersAnswers()
		{
			LogIn(JobTests.Shipped("heroes", "herofashions", "herofashionstrengthens", "herofashionconst", "chatconst"));
			DataHeroFashion fashion = Bean<HeroFashionMan>.Instance.GetFashion(4408);
			Bean<HeroFashionMan>.Instance.CommitStrengthen(4408);
			JobTests.Answer<TaskHeroFashionStrengthen>(new HeroFashionStrengthen_Re { cost = new GCostOrBonusResult { herofashions = { new GHeroFashion { fashionId = 4408, strengthen_level = 1 } } } });
			Assert.Equal(1, fashion.StrengthenLevel);
			Assert.True(fashion.Rebornable);

			Bean<HeroFashionMan>.Instance.CommitReborn(4408);
			JobTests.Answer<TaskHeroFashionReborn>(new HeroFashionReborn_Re { cost = new GCostOrBonusResult { herofashions = { new GHeroFashion { fashionId = 4408 } } } });
			Assert.Equal(0, fashion.StrengthenLevel);
		}
	}
}
