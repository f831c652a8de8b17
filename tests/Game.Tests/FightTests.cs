using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using CALTAVIA.Game;
using Unique;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The fight played by hand: the HUD's skill button (GUIFightMainSkillButton) in dungeon 2, which
	/// leaves the hero to the player.
	/// </summary>
	[Collection("jobs")]
	public class FightTests
	{
		/// <summary>
		/// In dungeon 2 (no forced auto fight; its stage 3 has the monster within skill 400's reach) a tap
		/// on the first active skill's button goes through CastSkill: the button's next tick (GUIFightMain
		/// ticks its buttons each late update) hands key A to the host player's controller, which casts
		/// the hero's skill 400 on the monster, and the hit takes the formula's damage off it (base
		/// damage 50; the shipped tables give no defence, bonus or spread).
		/// </summary>
		[Fact]
		public void SkillButton_Tap_CastsSkill400_AndTheMonsterLosesTheFormulasDamage()
		{
			Action frame = JobTests.EnterDungeon(2);
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate);
			var leader = Client.Character.HeroManager.Instance.GetHostLeader();
			var monsters = new List<Client.Character.NPC>();
			Client.Character.NPCManager.Instance.GetNPCByTemplateID(200, monsters);
			var monster = Assert.Single(monsters);
			var casts = new List<string>();
			Action<Client.StageEvent> onCast = e => casts.Add(((CALTAVIA.Fight.CastSkillEvent)e).CasterID + " " + ((CALTAVIA.Fight.CastSkillEvent)e).Skill.ID + " " + ((CALTAVIA.Fight.CastSkillEvent)e).ReceiverID);
			Singleton<Client.StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.CastSkill, onCast);
			try
			{
				// the HUD's button for the first active skill, as GUIFightMain.OnInit starts it
				var button = ((UnityEngine.GameObject)UnityEngine.Resources.Load("GUIFightMainSkillButton")).GetComponent<GUIFightMainSkillButton>();
				button.Init(VirtualJoystickKey.A, null);
				Action tick = () => { frame(); button.Tick(); };
				for (int i = 0; i < 30; i++) tick();
				Assert.Equal(CALTAVIA.FightStatus.Manual, Client.Character.PlayerManager.Instance.GetHostPlayer().GetFightStatus());
				Assert.Empty(casts); // the hero waits for the player
				long hp = monster.GetCurrentHP();

				// the tap: the finger pressed and released over the button
				UICamera.hoveredObject = button.btn.gameObject;
				UICamera.Notify(button.btn.gameObject, "OnPress", true);
				UICamera.Notify(button.btn.gameObject, "OnPress", false);
				UICamera.hoveredObject = null;
				for (int i = 0; i < 120 && monster.GetCurrentHP() == hp; i++) tick();

				Assert.Equal(new[] { leader.ID + " 400 " + monster.ID }, casts);
				Assert.Equal(hp - 50, monster.GetCurrentHP());
			}
			finally
			{
				Singleton<Client.StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.CastSkill, onCast);
			}
		}

		/// <summary>
		/// A troop with an empty slot before its last hero (partner 101 in slot 2, slot 1 empty): Relive puts
		/// each hero back in the slot it was created in, so slot 1 stays empty and the partner is in slot 2 only.
		/// </summary>
		[Fact]
		public void Relive_AfterATroopWithAnEmptySlot_PutsEachHeroBackInItsOwnSlot()
		{
			JobTests.EnterDungeon(2);
			var player = Client.Character.PlayerManager.Instance.GetHostPlayer();
			var partner = player.CreateHero(2, HeroMan.Instance.GetHeroFromUUID(101), false, false);

			player.Relive();

			Assert.Null(player.GetHero(1));
			Assert.Same(partner, player.GetHero(2));
		}

		/// <summary>
		/// A unit whose character is not there (a hero unit not yet initialised) starts MoveToIndicator and
		/// MoveByIndicator: each interrupts at once, and the interrupt leaves the missing character alone.
		/// </summary>
		[Fact]
		public void IndicatorMoves_OnAUnitWithoutCharacter_InterruptAtStart()
		{
			var unit = new Client.StageUnits.HeroUnit(null, false);
			foreach (var desc in new Metadata.ActionDescriptor[] { new Metadata.MoveToIndicatorDescriptor(), new Metadata.MoveByIndicatorDescriptor() })
			{
				var action = ActionFactory.Instance.Create(desc);
				action.SetBehaviourData(null, new SequenceBehaviourManager(unit));
				action.Start();
				Assert.True(action.IsInterrupted);
			}
		}

		/// <summary>
		/// A tutorial's end (TutorialMan.SetTutorialFinishedAndCommit, as the town tutorial's last step ends it)
		/// adds it to the role's kept list of finished tutorials and sends the whole list (TutorialSet); the
		/// server's copy then replaces the kept one, and a tutorial already in it is not sent again.
		/// </summary>
		[Fact]
		public void TutorialSet_AFinishedTutorialJoinsTheKeptList_WhichGoesOutWhole_AndIsNotSentTwice()
		{
			var kept = new DataTutorialHistory();
			kept.AddTutorial(1);
			JobTests.LogIn(kept.ToOctets(), new long[0]);
			Singleton<DataRun>.Instance.user.roleid = 5; // the user login's role (UserMan.OnRecvUserLogin), which CommitTutorialSet asks for
			Func<int> sets = () => Bean<CALTAVIA.Net.TaskLayer>.Instance.GetTasks().OfType<TaskTutorialSet>().Count(t => !t.IsFinished);

			Bean<TutorialMan>.Instance.SetTutorialFinishedAndCommit(2);
			var role = Singleton<DataRun>.Instance.role.tutorial;
			Assert.Equal(1, sets());
			Assert.True(role.ContainsTutorial(1) && role.ContainsTutorial(2));
			Assert.False(role.Changed);

			var stored = new DataTutorialHistory();
			stored.AddTutorial(1);
			stored.AddTutorial(2);
			JobTests.Answer<TaskTutorialSet>(new LANRAREL.Realm.TutorialSet_Re { tutorial = stored.ToOctets() });
			Assert.Equal(0, sets());
			Assert.True(role.ContainsTutorial(1) && role.ContainsTutorial(2) && !role.ContainsTutorial(3));

			Bean<TutorialMan>.Instance.SetTutorialFinishedAndCommit(2);
			Assert.Equal(0, sets());
		}

		/// <summary>
		/// A division stage (DivisionStage) works on CloneForDivision's copy: for a kill-monster battle the
		/// copy gets its own clones of the monsters, and the shared template keeps its own.
		/// </summary>
		[Fact]
		public void CloneForDivision_KillMonster_GivesTheCopyItsOwnMonsters_AndTheTemplateKeepsItsOwn()
		{
			var template = new Metadata.StageTemplate();
			var monster = new Metadata.NormalMonsterMetadata { id = 3, monsterTemplateID = 200 };
			template.normalMonsterDatas.Add(monster);

			var copy = CALTAVIA.Fight.StageTemplateExtension.CloneForDivision(template, TaskBattleType.TASK_BATTLE_TYPE_KILL_MONSTER);

			Assert.Same(monster, Assert.Single(template.normalMonsterDatas));
			var cloned = Assert.IsType<Metadata.NormalMonsterMetadata>(Assert.Single(copy.normalMonsterDatas));
			Assert.NotSame(monster, cloned);
			Assert.Equal(3, cloned.id);
			Assert.Equal(200, cloned.monsterTemplateID);
		}

		/// <summary>
		/// An area set as a sector (Sector2DMetadata, as the area achievements and units make theirs with
		/// CreateInstance) faces its stored direction: a point in front of it is inside, one behind is not.
		/// </summary>
		[Fact]
		public void SectorArea_FacesItsStoredDirection()
		{
			var meta = new Metadata.Sector2DMetadata { center = new FFVector2(0, 0), radius = 5, angle_0_1 = 0.25f, dir = new FFVector2(1, 0) };
			var area = meta.CreateInstance();

			Assert.True(MathUtility.PointInRegion(new FFVector3(3, 0, 0), area));
			Assert.False(MathUtility.PointInRegion(new FFVector3(-3, 0, 0), area));
		}

		/// <summary>
		/// A standard dungeon won for the first time (dungeon 1, not cleared by the role): the win's answer marks it as
		/// just passed (DungeonMan.dungeonIdJustPassed) and then cleared.
		/// </summary>
		[Fact]
		public void StandardDungeon_FirstWin_IsMarkedJustPassed()
		{
			JobTests.EnterDungeon(1);
			var dungeons = Bean<DungeonMan>.Instance;
			Assert.False(dungeons.IsFinished(1));

			dungeons.CommitDungeonOver(DungeonPlayType.Standard, true, true, false, 7, 1, null);
			JobTests.Answer<TaskDungeonOver>(new LANRAREL.Realm.DungeonOver_Re { dungeonId = 1, status = 0, star = 7 });
			Bean<CALTAVIA.Fight.UnityFightMan>.Instance.EndFight(); // as the battle's unload ends it

			Assert.True(dungeons.IsFinished(1));
			Assert.Equal(1, dungeons.dungeonIdJustPassed);
		}

		/// <summary>
		/// A monster with hurt loot (one rage pile, sure to drop) is hurt (UnitLootData.hurt for its next tick): the pile
		/// drops.
		/// </summary>
		[Fact]
		public void UnitLoot_AHurtDropsTheHurtLoot()
		{
			JobTests.EnterDungeon(2);
			var monsters = new List<Client.Character.NPC>();
			Client.Character.NPCManager.Instance.GetNPCByTemplateID(200, monsters);
			var unit = Unique.StageUnits.StageUnitManager.Instance.GetStageUnitByCharacterID(Assert.Single(monsters).ID);
			var rage = new Metadata.ConfFight.LootViewInfo { isRage = true, model = "loot_rage", numPerPile = 1, maxPileCount = 1 };
			var infos = Config.fight.loot.lootViewInfos;
			infos.Add(rage);
			try
			{
				var dropped = (System.Collections.IDictionary)typeof(CALTAVIA.Fight.LootManager).GetField("_droppedItems", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Singleton<CALTAVIA.Fight.LootManager>.Instance);
				int before = dropped.Count;
				var loot = new CALTAVIA.Fight.UnitLootData(0, unit);
				loot.lootTemplate = new Metadata.ConfLootItem { models = new[] { new Metadata.LootItem { type = (int)Metadata.LootType.HURT, rate = 1, isRage = true, total = 1, smallPerCount = 1 } } };

				loot.hurt = true;
				loot.Tick(0.1f);

				Assert.Equal(before + 1, dropped.Count);
			}
			finally
			{
				infos.Remove(rage);
			}
		}

		// A mark's target, as a unit gives it: its place, and active while the unit is.
		class MarkTarget : ITransformObject
		{
			public FFVector3 position;
			public bool active = true;
			public FFVector3 GetPosition() { return position; }
			public FFRotation1 GetRotation() { return new FFRotation1(); }
			public bool GetActive() { return active; }
			public bool IsDestroyed { get { return false; } }
		}

		/// <summary>
		/// A mark (GUIFightMark) shows over its unit near the host's leader; once the unit is no longer active (dead,
		/// gone) the mark hides.
		/// </summary>
		[Fact]
		public void FightMark_HidesOnceItsUnitIsInactive()
		{
			JobTests.EnterDungeon(2);
			var target = new MarkTarget { position = Client.Character.HeroManager.Instance.GetHostLeader().Position };
			var mark = new UnityEngine.GameObject("mark").AddComponent<GUIFightMark>();
			mark.monster = new UnityEngine.GameObject("monster");
			mark.gadget = new UnityEngine.GameObject("gadget");
			mark.SetTarget(target, UnityEngine.Vector3.zero, 10, true);
			mark.LateTick();
			Assert.True(mark.gameObject.activeSelf);

			target.active = false;
			mark.LateTick();

			Assert.False(mark.gameObject.activeSelf);
		}

		class Walker : Client.Character.Character
		{
			public Walker(int id) : base(null, id, "walker", null, false) { }
		}

		// A mover sent to its slot and given back to its pool before it arrives.
		[Fact]
		public void MoveToAllocatedPos_RecycledWhileMoving_ReleasesTheActorsSlot()
		{
			var mover = CALTAVIA.MoveToAllocatedPos.Create(new Walker(9001), new Walker(9002), 1f);
			mover.Start(new CALTAVIA.FFVector3(1f, 0f, 0f), true, CALTAVIA.MoveToTargetStrategy.Navigation);
			mover.Dispose();

			var moving = (System.Collections.Generic.Dictionary<int, bool>)typeof(CALTAVIA.CharacterPositionMan).GetField("_isCharacterMoving", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(CALTAVIA.CharacterPositionMan.Instance);
			Assert.False(moving[9001]);
		}

		/// <summary>
		/// A pet made with no master (as PetManager.SpawnPet makes it for a master unit without a character) is made,
		/// and takes its own move speed, as the constructor's no-master branch gives it.
		/// </summary>
		[Fact]
		public void Pet_MadeWithoutAMaster_TakesItsOwnMoveSpeed()
		{
			JobTests.EnterDungeon(2);
			var conf = new ConfPet { model = "pet", scale = 1f, moveSpeed = 6f };
			var pet = new Client.Character.Pet(null, 9103, "pet", conf, Singleton<Client.Character.CharacterSkinManager>.Instance.SetSkinForScene(conf), null, 0, false);

			Assert.Equal(6f, pet.MoveSpeed);
		}

		/// <summary>
		/// The heal-cast action (CastHealSkill, as a unit's behaviour sequence runs it) casts on its tick and is then
		/// done, so the sequence goes on to its next action.
		/// </summary>
		[Fact]
		public void CastHealSkill_ItsTick_CompletesTheAction()
		{
			JobTests.EnterDungeon(2);
			var unit = Unique.StageUnits.StageUnitManager.Instance.GetStageUnitByCharacterID(Client.Character.HeroManager.Instance.GetHostLeader().ID);
			var action = ActionFactory.Instance.Create(new Metadata.CastHealSkillDescriptor());
			action.SetBehaviourData(null, new SequenceBehaviourManager(unit));
			action.Start();

			action.Tick(0.1f);

			Assert.True(action.IsCompleted);
		}

		/// <summary>
		/// A rooted character (ROOT status set, which puts it in RootedState) killed at once (KillImmediately, as a
		/// hero's stage animation ends it) dies; it does not stay rooted.
		/// </summary>
		[Fact]
		public void Rooted_KillImmediately_Dies()
		{
			JobTests.EnterDungeon(2);
			var leader = Client.Character.HeroManager.Instance.GetHostLeader();
			leader.SetStatus(StatusType.ROOT, true);
			Assert.Equal(Client.Character.CharacterFSMStateType.ROOTED, leader.GetFSMState());

			leader.KillImmediately();

			Assert.Equal(Client.Character.CharacterFSMStateType.DEAD, leader.GetFSMState());
		}

		/// <summary>
		/// A confused hero (CONFUSION status, which puts it in ControlledState) walks off in the random heading it
		/// turns to, at its move speed.
		/// </summary>
		[Fact]
		public void Confusion_TheConfusedHeroWalksAway()
		{
			Action frame = JobTests.EnterDungeon(2);
			var leader = Client.Character.HeroManager.Instance.GetHostLeader();
			var start = leader.Position;

			leader.IsConfusion = true;
			for (int i = 0; i < 10; i++) frame();

			Assert.Equal(Client.Character.CharacterFSMStateType.CONTROLLED, leader.GetFSMState());
			Assert.NotEqual(start, leader.Position);
		}

		/// <summary>
		/// A hit without damage (Character.BeAttacked(), as a buff's hit gives it) takes the pooled event back with
		/// its damage cleared: the last hit's damage does not stay on it.
		/// </summary>
		[Fact]
		public void BeAttackedEvent_CreateWithoutDamage_ClearsTheReusedEventsDamage()
		{
			Client.Character.BeAttackedEvent.Create(new CALTAVIA.Fight.DamageInfo { CasterID = 7, Damage = 50 }).Dispose();

			using (var evt = Client.Character.BeAttackedEvent.Create())
			{
				Assert.Equal(0, evt.Damage.CasterID);
				Assert.Equal(0, evt.Damage.Damage);
			}
		}
	}
}
