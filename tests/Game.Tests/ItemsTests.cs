/*
 * Drives the item managers the way the game's screens do, through the JobTests helpers: log a role
 * in with selected shipped tables, seed its bags through ItemMan.ProcessBagChanges, call a
 * manager's Commit method, then pass the server's reply to JobTests.Answer<T>, which returns the
 * task so the request it carried can be checked. The assertions then read the manager's state,
 * which the reply is expected to have updated. Managers come from Bean<T>.Instance and outlive a
 * single test. The static flags therefore make sure each manager's OnInit runs only once, and
 * every event handler a test adds is removed in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Equipment, treasures, gems, the furnace, bag pages and shop types through their managers, as
	/// the job tests join them: a role logs in, the shipped rows are read, a job's request goes out as
	/// its task and the server's answer is handed to that task.
	/// </summary>
	[Collection("jobs")]
	public class ItemsTests
	{
		/// <summary>
		/// Static, so they hold across every test in the class. Each flag guards one manager's
		/// OnInit, so that call runs only in whichever test gets there first, no matter what order
		/// the tests run in.
		/// </summary>
		static bool equipmentReady, treasureReady, gemReady, furnaceReady, captainsReady;

		// the role logs in and gets the shipped equipment piece 400 in its equipment bag, as the stand-in's new role holds it
		static void LogInWithEquipment()
		{
			// On the first call, a login with no tables is made only so that the beans exist
			// before EquipmentMan.OnInit runs. The real login with the equipment tables comes
			// after this block, on every call.
			if (!equipmentReady)
			{
				// initialised as Game.Init does, before a role logs in (the first login makes the beans)
				JobTests.LogIn();
				Bean<EquipmentMan>.Instance.OnInit();
				equipmentReady = true;
			}
			// Runs on every call, even when the init branch above was skipped, so each test that
			// uses this helper logs in with the equipment rows it reads.
			JobTests.LogIn(JobTests.Shipped("itemequipments", "itemequipmentrefinestones", "equipmentstrengthens", "equipmentrefines", "equipmentstarlevelups", "equipmentalchemys", "equipconst", "chatconst"));
			// Seeds piece uuid 40 (item 400) with default equipment data. The tests that call this
			// helper all refer to the piece by uuid 40.
			Bean<ItemMan>.Instance.ProcessBagChanges(new List<GRoleBagItemChange> { new GRoleBagItemChange { type = (int)BagType.EQUIPMENT_PACK, gItems = { new GItem { type = (int)ItemType.EQUIPMENT, uuid = 40, itemid = 400, count = 1, data = new GItemDataEquipment() } } } });
		}

		[Fact]
		public void Equipment_StrengthenStarUpAndAlchemy_SendTheirRequests_AndTakeTheServersLevels()
		{
			LogInWithEquipment();
			// The final asserts read this same reference. They pass only if each answer updates
			// this object.
			var equipment = EquipmentMan.Instance.GetDataItemEquipment(40);
			Assert.True(EquipmentMan.Instance.CanEquipmentStrengthen(equipment));

			// Five strengthens go out in one request. The answer's critical_counts has one entry
			// per strengthen (five zeros, none critical), and strengthen_level 5 is the level the
			// piece ends on.
			EquipmentMan.Instance.CommitEquipmentStengthen(40, TaskEquipmentStrengthen.StrengthenType.ST_FIVE_TIMES);
			var strengthen = JobTests.Answer<TaskEquipmentStrengthen>(new EquipmentStrengthen_Re { strengthen_level = 5, critical_counts = { 0, 0, 0, 0, 0 } });
			EquipmentMan.Instance.CommitEquipmentStarLift(40);
			// The star-up answer sends back the whole piece. It keeps strengthen_level 5 and sets
			// star 1, so the strengthen level asserted below must survive the star lift.
			JobTests.Answer<TaskEquipmentStarLift>(new EquipmentStarUp_Re { equipment = new GItem { type = (int)ItemType.EQUIPMENT, uuid = 40, itemid = 400, count = 1, data = new GItemDataEquipment { strengthen_level = 5, star = 1 } } });
			EquipmentMan.Instance.CommitEquipmentAlchemy(40, false, false);
			JobTests.Answer<TaskEquipmentAlchemy>(new EquipmentAlchemize_Re { alchemy_level = 1 });

			Assert.True(strengthen.IsAccpeted);
			// Traced from the three answers: strengthen 5, star 1, alchemy 1.
			Assert.Equal(new[] { 5, 1, 1 }, new[] { equipment.StrengthenLevel, equipment.StarCount, equipment.AlchemyLevel });
			// at the top of the shipped data: one star, one alchemy
			Assert.True(equipment.ReachingMaxStarCount);
			Assert.True(equipment.MaxAlchemy);
		}

		// the troop pane's quick strengthen: every piece the hero wears below the cap, in one request
		[Fact]
		public void Equipment_QuickStrengthenFromTheTroop_SendsTheHerosPieces_AndTakesTheServersLevels()
		{
			LogInWithEquipment();
			// Wearing the piece in slot 1 puts it on troop hero 0. That is the hero whose pieces
			// QuickStengthenHero(0) gathers.
			EquipmentMan.Instance.CommitPutOnEquipment(40, 1);
			JobTests.Answer<TaskEquipmentPutOn>(new EquipmentPutOn_Re { pos = 1 });

			CALTAVIA.Game.EquipmentTool.QuickStengthenHero(0);
			var quick = JobTests.Answer<TaskEquipmentQuickStrengthen>(new EquipmentQuickStrengthen_Re { equipment_strengthen = { new GEquipmentStrengthen { uuid = 40, strengthen_level = 3, critical_counts = { 0 } } } });

			// The request carried only uuid 40, because that is the one piece the hero wears.
			Assert.Equal(new List<long> { 40 }, quick.uuids);
			// The level comes from the answer's entry for uuid 40.
			Assert.Equal(3, EquipmentMan.Instance.GetDataItemEquipment(40).StrengthenLevel);
		}

		[Fact]
		public void Treasure_StrengthenRefineCastingAndBatchCasting_SendTheirRequests_AndTakeTheServersTreasure()
		{
			// Same one-time init as the equipment helper, but for TreasureMan. The flag is shared
			// with the put-on test below.
			if (!treasureReady)
			{
				// initialised as Game.Init does, before a role logs in
				JobTests.LogIn();
				Bean<TreasureMan>.Instance.OnInit();
				treasureReady = true;
			}
			JobTests.LogIn(JobTests.Shipped("itemtreasures", "treasurestrengthens", "treasurerefines", "treasurecastings", "treasureconst"));
			// Treasure 50 (item 500) is the one being worked on. Treasure 51 (item 4600) is its
			// food. Both start at strengthen level 1.
			Bean<ItemMan>.Instance.ProcessBagChanges(new List<GRoleBagItemChange> { new GRoleBagItemChange { type = (int)BagType.TREASURE_PACK, gItems = {
				new GItem { type = (int)ItemType.TREASURE, uuid = 50, itemid = 500, count = 1, data = new GItemDataTreasure { strengthen_level = 1 } },
				new GItem { type = (int)ItemType.TREASURE, uuid = 51, itemid = 4600, count = 1, data = new GItemDataTreasure { strengthen_level = 1 } } } } });
			var treasures = Bean<TreasureMan>.Instance;
			// the food the strengthen panel's auto add picks: the food treasure, not the one strengthened
			var food = treasures.GetFoodTreasureList(50);
			Assert.Equal(new long[] { 51 }, food.ConvertAll(t => t.uuid));

			// Strengthens 50 using 51 as food. The answer raises it to level 2.
			treasures.CommitTreasureStrength(50, new List<long> { 51 });
			var strengthen = JobTests.Answer<TaskTreasureStrengthen>(new TreasureStrengthen_Re { strengthen_level = 2 });
			// The refine is sent with an empty food list, and the answer sets refine level 1.
			treasures.CommitTreasureRefine(50, new List<long>());
			JobTests.Answer<TaskTreasureRefine>(new TreasureRefine_Re { refine_level = 1 });
			var treasure = treasures.GetDataItemTreasure(50);
			Assert.True(treasure.Castable);
			// the batch casting's list: the other castable treasures of its position that no hero wears
			var batch = treasures.GetTreasuresListForBatchingCastToTarget(treasure).ConvertAll(t => t.uuid);
			treasures.CommitTreasureCasting(50);
			JobTests.Answer<TaskTreasureCasting>(new TreasureCasting_Re { treasure = { new GItem { type = (int)ItemType.TREASURE, uuid = 50, itemid = 4601, count = 1, data = new GItemDataTreasure { strengthen_level = 2, refine_level = 1 } } } });
			// The batch casting is answered through the same TaskTreasureCasting type as the
			// single casting. The isBatch and batchedUuids asserts tell the two apart.
			treasures.CommitTreasureBatchCasting(batch);
			var batchCasting = JobTests.Answer<TaskTreasureCasting>(new TreasureCasting_Re { treasure = { new GItem { type = (int)ItemType.TREASURE, uuid = 51, itemid = 4601, count = 1, data = new GItemDataTreasure { strengthen_level = 1 } } } });

			Assert.Equal(new long[] { 51 }, strengthen.uuid_list);
			Assert.Equal(new List<long> { 51 }, batchCasting.batchedUuids);
			Assert.True(batchCasting.isBatch);
			Assert.Equal(4601, treasures.GetDataItemTreasure(51).id);
			// Read again after the casting answer, which gave uuid 50 the item id 4601.
			treasure = treasures.GetDataItemTreasure(50);
			Assert.Equal(new[] { 4601, 2, 1 }, new[] { treasure.id, treasure.StrengthenLevel, treasure.RefineLevel });
			// at the top of the shipped rows
			Assert.True(treasures.AchieveMaxStrengthLevel(50));
			Assert.True(treasures.AchieveMaxRefineLevel(50));
		}

		[Fact]
		public void Treasure_PuttingOnAWornTreasureTakesItOffFirst_AndTheOneKeyPutOnFillsTheEquipmentThenTheTreasureSlots()
		{
			LogInWithEquipment();
			// LogInWithEquipment has already logged a role in, so TreasureMan's OnInit here also
			// runs after a login, just as in the test above.
			if (!treasureReady)
			{
				Bean<TreasureMan>.Instance.OnInit();
				treasureReady = true;
			}
			// This login overload also takes a list holding 100 and a table set wide enough for
			// the hero, equipment and treasure slots. The bags are seeded again after it.
			JobTests.LogIn(new LANRAREL.Common.Octets(), new long[] { 100 }, JobTests.Shipped("heroes", "itemequipments", "equipconst", "itemtreasures", "treasureconst", "chatconst"));
			Bean<ItemMan>.Instance.ProcessBagChanges(new List<GRoleBagItemChange> {
				new GRoleBagItemChange { type = (int)BagType.EQUIPMENT_PACK, gItems = { new GItem { type = (int)ItemType.EQUIPMENT, uuid = 40, itemid = 400, count = 1, data = new GItemDataEquipment() } } },
				new GRoleBagItemChange { type = (int)BagType.TREASURE_PACK, gItems = { new GItem { type = (int)ItemType.TREASURE, uuid = 50, itemid = 500, count = 1, data = new GItemDataTreasure { strengthen_level = 1 } } } } });
			var treasures = Bean<TreasureMan>.Instance;
			treasures.CommitPutOnTreasure(50, 1);
			JobTests.Answer<TaskTreasurePutOn>(new TreasurePutOn_Re { pos = 1 });
			// Traced from the answer's pos 1.
			Assert.Equal(50, treasures.GetDataTreasureOnPos(1).uuid);

			// the worn treasure put on the hero's other slot: its old slot is emptied first, then it is put on
			treasures.CommitPutOnTreasure(50, 2);
			JobTests.Answer<TaskTreasurePutOff>(new TreasurePutOff_Re { pos = 1 });
			JobTests.Answer<TaskTreasurePutOn>(new TreasurePutOn_Re { pos = 2 });
			Assert.False(treasures.IsEquippedOnPos(1));
			Assert.Equal(50, treasures.GetDataTreasureOnPos(2).uuid);

			// the one-key put-on names the hero's equipment slots, then its treasure slots (0: left empty)
			var hero = HeroMan.Instance.GetTroopHero(0);
			// Treasure 50 was left on slot 2. The one-key put-on names it for treasure slot 1, so
			// after the answer slot 1 holds it and slot 2 is empty.
			HeroMan.Instance.CommitOneKeyPutOn(hero, new List<long> { 40, 50, 0 }, 0);
			JobTests.Answer<TaskHeroOneKeyPutOn>(new PutOnPatch_Re { success = true });
			Assert.Equal(40, EquipmentMan.Instance.GetEquipmentOfPos(1));
			Assert.Equal(50, treasures.GetDataTreasureOnPos(1).uuid);
			Assert.False(treasures.IsEquippedOnPos(2));
			// The put-off with type 0 for this hero is expected to clear both equipment slot 1 and
			// treasure slot 1, as the asserts below check.
			HeroMan.Instance.CommitOneKeyPutOff(hero, 0);
			JobTests.Answer<TaskHeroOneKeyPutOff>(new PutOffPatch_Re { type = 0, heroUuid = hero.uuid });
			Assert.False(EquipmentMan.Instance.IsEquippedOnPos(1));
			Assert.False(treasures.IsEquippedOnPos(1));
		}

		[Fact]
		public void Gem_Strengthen_SendsTheFoodGem_AndTakesTheServersLevel()
		{
			if (!gemReady)
			{
				// initialised as Game.Init does, before a role logs in
				JobTests.LogIn();
				Bean<ItemGemMan>.Instance.OnInit();
				gemReady = true;
			}
			JobTests.LogIn(JobTests.Shipped("itemgems", "itemgemlevelups", "itemgemconst"));
			// Gem 60 (item 600) is strengthened and gem 61 (item 4602) is its food. Both start at
			// level 1.
			Bean<ItemMan>.Instance.ProcessBagChanges(new List<GRoleBagItemChange> { new GRoleBagItemChange { type = (int)BagType.GEM_PACK, gItems = {
				new GItem { type = (int)ItemType.GEM, uuid = 60, itemid = 600, count = 1, data = new GItemDataGem { level = 1 } },
				new GItem { type = (int)ItemType.GEM, uuid = 61, itemid = 4602, count = 1, data = new GItemDataGem { level = 1 } } } } });
			var gems = Bean<ItemGemMan>.Instance;
			// the food gem gives the one exp that gem 600's first level needs
			Assert.True(gems.GetDataItemGem(61).IsExpProvider());
			Assert.Equal(1, ItemGemMan.GetItemStrengthExpNeedByLevel(1, 1));

			// Only the food gem's uuid goes out. The answer's strengthen_level 2 becomes the gem's
			// level.
			gems.CommitGemStrengthen(60, new List<long> { 61 });
			JobTests.Answer<TaskGemStrengthen>(new GemStrengthen_Re { strengthen_level = 2 });

			var gem = gems.GetDataItemGem(60);
			Assert.Equal(2, gem.Level);
			// In the shipped rows, level 2 is also the gem's top level.
			Assert.Equal(gem.MaxLevel, gem.Level);
		}

		/// <summary>
		/// A gem of level 5 on the troop's first hero reaches the first gem strengthen resonance (the shipped row's 5 levels):
		/// a task's gem strengthen resonance condition counts that hero, its gem refine resonance condition counts none.
		/// </summary>
		[Fact]
		public void Gem_AStrengthenResonanceOnTheTroop_CountsForTheStrengthenResonanceCondition_AndNotForTheRefineOne()
		{
			if (!gemReady)
			{
				// initialised as Game.Init does, before a role logs in
				JobTests.LogIn();
				Bean<ItemGemMan>.Instance.OnInit();
				gemReady = true;
			}
			JobTests.LogIn(JobTests.Shipped("itemgems", "itemgemlevelups", "itemgemconst", "gemstrengthenresonances"));
			// A single gem at level 5, which is the level the shipped resonance row asks for.
			Bean<ItemMan>.Instance.ProcessBagChanges(new List<GRoleBagItemChange> { new GRoleBagItemChange { type = (int)BagType.GEM_PACK, gItems = {
				new GItem { type = (int)ItemType.GEM, uuid = 60, itemid = 600, count = 1, data = new GItemDataGem { level = 5 } } } } });
			var gems = Bean<ItemGemMan>.Instance;
			// GetPosIndex(0, 0) gives the gem slot that this put-on uses on the main hero, and the
			// gem goes there.
			gems.CommitPutOnGem(60, gems.GetPosIndex(0, 0), Bean<HeroMan>.Instance.GetMain().uuid);
			JobTests.Answer<TaskGemPutOn>(new GemPutOn_Re());

			int strengthen, refine;
			// Each call reports the condition's count through its out parameter. The strengthen
			// resonance counts the one hero (1), and the refine resonance counts none (0).
			Bean<TaskMan>.Instance.CheckDataTaskItemFinishValueChange(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_STRENGTHEN_RESONANCE_NUM, 1, 1, 0, out strengthen);
			Bean<TaskMan>.Instance.CheckDataTaskItemFinishValueChange(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_REFINE_RESONANCE_NUM, 1, 1, 0, out refine);
			Assert.Equal(new[] { 1, 0 }, new[] { strengthen, refine });
		}

		[Fact]
		public void Gem_ComposeQuickComposeAndTransform_SendTheGems_AndTakeTheServersNewGems()
		{
			if (!gemReady)
			{
				// initialised as Game.Init does, before a role logs in
				JobTests.LogIn();
				Bean<ItemGemMan>.Instance.OnInit();
				gemReady = true;
			}
			JobTests.LogIn(JobTests.Shipped("itemgems", "itemgemlevelups", "itemgemconst", "gemqualificationcfgs", "chatconst"));
			// Gem 76 is item 600. The loop adds six gems of item 4605, uuids 70 to 75, because the
			// upper bound 76 is excluded.
			var bag = new GRoleBagItemChange { type = (int)BagType.GEM_PACK, gItems = { Gem(76, 600) } };
			for (long uuid = 70; uuid < 76; uuid++)
				bag.gItems.Add(Gem(uuid, 4605));
			Bean<ItemMan>.Instance.ProcessBagChanges(new List<GRoleBagItemChange> { bag });
			var gems = Bean<ItemGemMan>.Instance;
			TaskGemCompose.Result composed = null;
			List<ConfBonus> quick = null;
			TaskGemExchange.Result exchanged = null;
			FFAction<TaskGemCompose.Result> onCompose = r => composed = r;
			// A critical quick compose leaves quick null, so the single-bonus assert below also
			// checks that no critical was reported.
			FFAction<List<ConfBonus>, bool> onQuick = (r, critical) => quick = critical ? null : r;
			FFAction<TaskGemExchange.Result> onExchange = r => exchanged = r;
			// These are events on long-lived beans. The finally block removes them so later tests'
			// answers don't reach these lambdas.
			gems.OnGemComposeSuccess += onCompose;
			gems.OnGemQuickComposeSuccess += onQuick;
			gems.OnGemExchangeSuccess += onExchange;
			try
			{
				// two of qualification 1 make one of qualification 2
				gems.CommitGemCompose(new List<long> { 70, 71 });
				// Entries with count 0 (from Gone) take 70 and 71 out of the bag. Gem 80 of item
				// 4604 arrives in their place.
				JobTests.Answer<TaskGemCompose>(new GemCompose_Re { new_gem_uuids = { 80 }, result = { bags = { new GRoleBagItemChange { type = (int)BagType.GEM_PACK, gItems = { Gone(70, 4605), Gone(71, 4605), Gem(80, 4604) } } } } });
				// a quick compose to qualification 3 uses the four left of qualification 1 and keeps the one of 2 back
				List<long> used, unused;
				gems.GetGemQuickComposeData(3, out used, out unused);
				Assert.Equal(new long[] { 72, 73, 74, 75 }, used.OrderBy(u => u));
				Assert.Equal(new long[] { 80 }, unused);
				// The argument order is the gems kept back, then the target qualification, then
				// the gems used.
				gems.CommitQuickCompose(unused, 3, used);
				JobTests.Answer<TaskGemQuickCompose>(new GemQuickCompose_Re { results = { new GCostOrBonusResult { bags = { new GRoleBagItemChange { type = (int)BagType.GEM_PACK, gItems = { Gone(72, 4605), Gone(73, 4605), Gone(74, 4605), Gone(75, 4605), Gem(81, 4606) } } } } } });
				// Transforms gem 76. The answer removes it and adds 82 as item 4605.
				gems.CommitGemExchange(76);
				JobTests.Answer<TaskGemExchange>(new GemTransform_Re { newGemUuid = 82, result = { bags = { new GRoleBagItemChange { type = (int)BagType.GEM_PACK, gItems = { Gone(76, 600), Gem(82, 4605) } } } } });

				Assert.Equal(new long[] { 80 }, composed.new_gem_uuids);
				Assert.Equal(2, gems.GetDataItemGem(80).Qualification);
				// the gained gem is the one the client counted on (a plain compose, no critical: quick is set)
				Assert.Equal(4606, Assert.Single(quick).bonus_id);
				Assert.Equal(new long[] { 76, 82 }, new[] { exchanged.oldGemUuid, exchanged.newGemUuid });
				Assert.Equal(4605, gems.GetDataItemGem(82).id);
				// Each of these gems was sent with count 0 in some answer, so none is left in the
				// bag.
				Assert.All(new long[] { 70, 72, 76 }, uuid => Assert.Null(gems.GetDataItemGem(uuid)));
			}
			finally
			{
				gems.OnGemComposeSuccess -= onCompose;
				gems.OnGemQuickComposeSuccess -= onQuick;
				gems.OnGemExchangeSuccess -= onExchange;
			}
		}

		// The award list after a level-up, counted and then listed (as the tracker's dialog and its queue read it): each pass
		// reports the same exp, the exp kept plus level 10's 1000
		[Fact]
		public void Awards_AfterALevelUp_EveryPassOverTheListReportsTheSameExp()
		{
			JobTests.LogIn(JobTests.Shipped("rolelevelexps", "roleconst"));
			// Created before AddExp so that it records the level-up. StopTrack ends the recording
			// before the list is read.
			var tracker = new AwardsTracker();
			Bean<RoleMan>.Instance.AddExp(1200);
			tracker.StopTrack();

			var awards = tracker.ChangedAwardList();
			Assert.Equal(11, Singleton<DataRun>.Instance.role.level);
			// Exactly one exp entry, so the exp is not listed twice.
			Assert.Equal(1, awards.Count(b => b.bonus_type == EGoodsType.GOODS_EXP));
			Assert.Equal(1200, awards.Single(b => b.bonus_type == EGoodsType.GOODS_EXP).bonus_count);
		}

		/// <summary>
		/// A single gem at level 1. Gems are built this way for the bag and for the server's
		/// answers.
		/// </summary>
		static GItem Gem(long uuid, int itemid)
		{
			return new GItem { type = (int)ItemType.GEM, uuid = uuid, itemid = itemid, count = 1, data = new GItemDataGem { level = 1 } };
		}

		/// <summary>
		/// The same gem with count 0. These tests put such an entry in a bag change to take the gem
		/// out of the bag.
		/// </summary>
		static GItem Gone(long uuid, int itemid)
		{
			GItem gem = Gem(uuid, itemid);
			gem.count = 0;
			return gem;
		}

		[Fact]
		public void EquipmentFragments_Compose_AsksForTheirEquipment_AndTheNewPieceLandsInTheEquipmentBag()
		{
			LogInWithEquipment();
			// Logs in again with the fragment table on top of the equipment setup. The seeded bag
			// then gets two fragments of item 4603 as uuid 46.
			JobTests.LogIn(JobTests.Shipped("itemequipments", "itemequipmentfragments"));
			Bean<ItemMan>.Instance.ProcessBagChanges(new List<GRoleBagItemChange> { JobTests.MainBag(46, 4603, 2) });
			Assert.True(CALTAVIA.Game.EquipmentTool.CanEquipmentFragmentCompose(4603));

			EquipmentMan.Instance.CommitEquipmentCompose(4603);
			var piece = new GItem { type = (int)ItemType.EQUIPMENT, uuid = 47, itemid = 400, count = 1, data = new GItemDataEquipment() };
			// The answer carries the new piece both as the task's item and inside the equipment
			// bag change. The bag change is where EquipmentMan reads it from.
			var compose = JobTests.Answer<TaskEquipmentCompose>(new EquipmentFragmentCompose_Re { item = piece, bags = { new GRoleBagItemChange { type = (int)BagType.EQUIPMENT_PACK, gItems = { piece } } } });

			Assert.True(compose.IsAccpeted);
			Assert.Equal(400, EquipmentMan.Instance.GetDataItemEquipment(47).id);
		}

		[Fact]
		public void Furnace_EquipmentRebornThenDecompose_SendThePiece_AndTakeTheServersPieceAndReturn()
		{
			LogInWithEquipment();
			FurnaceMan furnace = Bean<FurnaceMan>.Instance;
			if (!furnaceReady)
			{
				furnace.OnInit();
				furnaceReady = true;
			}
			int reborn = 0, decomposed = 0;
			FFAction onReborn = () => reborn++, onDecomposed = () => decomposed++;
			furnace.OnEquipmentReborn += onReborn;
			furnace.OnEquipmentDec += onDecomposed;
			// Read before the jobs, so the final assert can check that the decompose adds exactly
			// one item 401.
			int stones = Bean<ItemMan>.Instance.GetItemCountByID(401);
			try
			{
				furnace.CommitEquipmentReborn(40);
				var rebornTask = JobTests.Answer<TaskEquipmentReborn>(new EquipmentReborn_Re { costOrBonusResult = { bags = { new GRoleBagItemChange { type = (int)BagType.EQUIPMENT_PACK, gItems = { new GItem { type = (int)ItemType.EQUIPMENT, uuid = 40, itemid = 400, count = 1, data = new GItemDataEquipment() } } } } } });
				furnace.CommitEquipmentResolve(new long[] { 40 });
				// The decompose answer removes piece 40 with count 0 and adds one item 401 to the
				// main bag as uuid 48.
				var decompose = JobTests.Answer<TaskEquipmentDec>(new EquipmentDecompose_Re { costOrBonusResult = { bags = { new GRoleBagItemChange { type = (int)BagType.EQUIPMENT_PACK, gItems = { new GItem { type = (int)ItemType.EQUIPMENT, uuid = 40, itemid = 400, count = 0, data = new GItemDataEquipment() } } }, JobTests.MainBag(48, 401, 1) } } });

				Assert.True(rebornTask.IsAccpeted && decompose.IsAccpeted);
				// Each event fired exactly once, once per answered job.
				Assert.Equal(new[] { 1, 1 }, new[] { reborn, decomposed });
				Assert.Null(EquipmentMan.Instance.GetDataItemEquipment(40));
				Assert.Equal(stones + 1, Bean<ItemMan>.Instance.GetItemCountByID(401));
			}
			finally
			{
				furnace.OnEquipmentReborn -= onReborn;
				furnace.OnEquipmentDec -= onDecomposed;
			}
		}
		[Fact]
		public void Furnace_HeroRebornThenDecompose_SendTheSpareHero_AndTakeTheServersHero()
		{
			LogInWithEquipment();
			FurnaceMan furnace = Bean<FurnaceMan>.Instance;
			if (!furnaceReady)
			{
				furnace.OnInit();
				furnaceReady = true;
			}
			if (!captainsReady)
			{
				// which a hero in a server's answer reaches, initialised as Game.Init does
				Bean<CaptainMan>.Instance.OnInit();
				captainsReady = true;
			}
			JobTests.LogIn(JobTests.Shipped("furnacecapabilities", "chatconst"));
			// Called after the login so the furnace reads the furnacecapabilities rows that were
			// just loaded.
			furnace.OnConfigLoadOrReload(false);
			HeroMan heroes = Bean<HeroMan>.Instance;
			// the partner (level 3, in no troop) is the spare hero the reborn lists
			using (var rebornable = heroes.GetAllHeroesCanBeFurnaced(true))
				Assert.Contains(rebornable, h => h.uuid == 101);
			int reborn = 0;
			long[] decomposed = null;
			FFAction onReborn = () => reborn++;
			FFAction<long[]> onDecomposed = uuids => decomposed = uuids;
			furnace.OnHeroReborn += onReborn;
			furnace.OnHeroResolve += onDecomposed;
			try
			{
				furnace.CommitHeroReborn(101);
				// The reborn answer resets hero 101 to level 1, which is checked straight away.
				JobTests.Answer<TaskHeroReborn>(new HeroReborn_Re { costOrBonusResult = { heros = { new GHero { uuid = 101, heroid = 101, level = 1 } } } });
				Assert.Equal(1, heroes.GetHeroFromUUID(101).level);
				furnace.CommitHeroResolve(new long[] { 101 });
				// is_delete takes hero 101 off the role, and the main bag gains one item 401.
				JobTests.Answer<TaskHeroDecompose>(new HeroDecompose_Re { costOrBonusResult = { heros = { new GHero { uuid = 101, heroid = 101, is_delete = true } }, bags = { JobTests.MainBag(48, 401, 1) } } });

				Assert.Equal(1, reborn);
				Assert.Equal(new long[] { 101 }, decomposed);
				Assert.Null(heroes.GetHeroFromUUID(101));
			}
			finally
			{
				furnace.OnHeroReborn -= onReborn;
				furnace.OnHeroResolve -= onDecomposed;
			}
		}

		[Fact]
		public void Furnace_FragmentDecompose_TheConfirmDialogSetsEachWholeStack_WhichTheRequestCarries()
		{
			LogInWithEquipment();
			JobTests.LogIn(JobTests.Shipped("itemherofragments", "chatconst"));
			Bean<ItemMan>.Instance.ProcessBagChanges(new List<GRoleBagItemChange> { JobTests.MainBag(49, 4607, 3) });
			FurnaceMan furnace = Bean<FurnaceMan>.Instance;
			var fragment = (DataItemHeroFragment)Bean<ItemMan>.Instance.GetItemByUuid(49);
			// as the furnace's preview: no amounts set, then its confirm dialog
			furnace.ResolveDataDic.Clear();
			// Built only for its side effect. Creating it is expected to put each listed
			// fragment's whole stack into ResolveDataDic, 3 for uuid 49.
			new CALTAVIA.Game.GUIDialogBonusListNew.Cmd(new List<DataItemHeroFragment> { fragment }, FurnaceCapability.FragmentResolve, "", "", "", new List<ConfBonus>(), "", null, null);

			furnace.CommitFragmentResolve(new long[] { 49 });
			// The answer's count-0 stack takes fragment 49 out of the bag.
			var task = JobTests.Answer<TaskFragmentResolve>(new HeroFragmentDecompose_Re { costOrBonusResult = { bags = { JobTests.MainBag(49, 4607, 0) } } });

			// The whole stack of 3 stays recorded after the request.
			Assert.Equal(new Dictionary<long, int> { { 49, 3 } }, furnace.ResolveDataDic);
			Assert.True(task.IsAccpeted);
			Assert.Null(Bean<ItemMan>.Instance.GetItemByUuid(49));
		}
	}
}
