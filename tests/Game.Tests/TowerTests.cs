using System.Linq;
using CALTAVIA;
using CALTAVIA.Net;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The tower and the endless challenge through their managers, as their screens call them, with the shipped rows of
	/// gamedata/: each mode's request goes out as its task, the server's answer is handed to it, and its floor's fight runs
	/// through DungeonMan.CommitDungeonEnter of that kind and the fight core to the result, as JobTests' fight does.
	/// </summary>
	[Collection("jobs")]
	public class TowerTests : System.IDisposable
	{
		static bool endlessReady;
		static bool trialsStartedHere;

		// JobTests' fight set-up with these shipped tables (and arenaconst, which TrialMan's login reads), and the modes'
		// beans, started once a process as Game.Init starts them
		static CALTAVIA.Game.Game Ready(params string[] tables)
		{
			var game = JobTests.FightGame(JobTests.Shipped(tables.Append("arenaconst").ToArray()));
			if (typeof(TrialMan).GetField("cachedModuleDic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Bean<TrialMan>.Instance) == null)
			{
				Bean<ModuleMan>.Instance.OnInit(); Bean<TrialMan>.Instance.OnInit();
				trialsStartedHere = true;
			}
			if (!endlessReady)
			{
				Bean<EndlessChallengeMan>.Instance.OnInit();
				endlessReady = true;
			}
			return game;
		}

		// After each test the task layer takes off the finished tasks, as the network's tick does each second (the other job
		// tests count the fight's tasks); TrialMan's role-login handler, which the other job tests' logins (without
		// arenaconst, which its arena part reads) do not expect, is taken off again after each test here that started
		// TrialMan (ArenaTests starts it again).
		public void Dispose()
		{
			Bean<TaskLayer>.Instance.Update(1f);
			if (!trialsStartedHere)
				return;
			Bean<UserMan>.Instance.OnRoleBasicLoginSuccess -= (FFAction<NetRoleData>)System.Delegate.CreateDelegate(typeof(FFAction<NetRoleData>), Bean<TrialMan>.Instance, "RecvRoleBasicLoginSuccess");
			typeof(TrialMan).GetField("cachedModuleDic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Bean<TrialMan>.Instance, null);
			trialsStartedHere = false;
		}

		// The entered floor's fight, from its loading to the DungeonOver the won stage sends, which gets this answer, and
		// the fight's end.
		static TaskDungeonOver Win(CALTAVIA.Game.Game game, DungeonOver_Re reply)
		{
			for (int i = 0; i < 60; i++) JobTests.Frame(game);
			Assert.Equal(CALTAVIA.Game.GameFSMStateType.Battle, game.GetFSMState());
			Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate); // as the start banner does
			var earlier = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().ToList(); // of another test's fight
			for (int i = 0; i < 1800 && !Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier).Any(); i++) JobTests.Frame(game);
			Assert.NotEmpty(Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonOver>().Except(earlier));
			var over = JobTests.Answer<TaskDungeonOver>(reply);
			Bean<CALTAVIA.Fight.UnityFightMan>.Instance.EndFight(); // as the battle's unload ends it
			return over;
		}

		// The calls the tower model makes to its screen (GUITowerMain's ITowerAnimCallbackInterface), by name and first argument.
		public class ScreenCalls : System.Reflection.DispatchProxy
		{
			public readonly System.Collections.Generic.List<string> calls = new System.Collections.Generic.List<string>();
			protected override object Invoke(System.Reflection.MethodInfo method, object[] args) { calls.Add(method.Name + (args.Length > 0 ? " " + args[0] : "")); return null; }
		}

		/// <summary>
		/// MODULE_NAME_TOWER: locked below level 20; at 20 the tower's data (TowerReset) comes; a finger's tap on the
		/// floor's ball of the shipped tower model (TowerModelControler.DoClickEventCheck, as GUITowerMain's Update calls
		/// it: the touch's ray from the model's camera) opens floor 1, whose fight
		/// (GUITowerMain's start: CommitDungeonEnter of kind Tower with the floor) against the floor's defender is won
		/// and the floor passed; the next
		/// TowerReset brings the floor's buff to choose, and TowerChooseRewardBuff (GUITowerGetBuff's choice) gives it to
		/// the hero.
		/// </summary>
		[Fact]
		public void Tower_UnlockedAt20_ItsFloorsFightIsWon_AndTheFloorsBuffGoesToTheChosenHero()
		{
			var game = Ready("accesscontrols", "towerconst", "towermains", "dungeonclassify", "pvpfightpowersuppress");
			var tower = (TrialTowerModule)Bean<TrialMan>.Instance.Tower;
			var trials = Singleton<DataRun>.Instance.trials;
			tower.OnConfigLoaded(false); // as TrialMan hands it the loaded tables
			Assert.Null(tower.CommitFirstRequestTowerChapterData()); // the role's level 10 is below the tower's 20
			Singleton<DataRun>.Instance.role.level = 20;
			tower.firstRequestCommited = false; // a new login
			Assert.NotNull(tower.CommitFirstRequestTowerChapterData());
			JobTests.Answer<TaskTowerReset>(new TowerReset_Re { difficulty = 1 });
			Assert.True(tower.firstRequestCommited);
			Assert.Equal(0, trials.MaxPassedChapterId);

			var content = (CALTAVIA.Game.MainBundleContent)UnityEngine.AssetBundle.LoadFromFile(System.IO.Path.Combine(JobTests.DataRoot(), "com.lorderex.ff", "Android", "assets", "main", "ui", "ui_tower_gfx.bundle")).mainAsset;
			var model = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(content.asset)).GetComponent<CALTAVIA.Game.TowerModelControler>();
			var screen = System.Reflection.DispatchProxy.Create<CALTAVIA.Game.ITowerAnimCallbackInterface, ScreenCalls>();
			model.UpdateUIBallShow(); // as TowerModelControler.LoadModel does
			model.SetClickCallback(screen);
			model.SetSingleItemQueue(CALTAVIA.Game.ETowerUIShowState.LoopDoNothing); // the loop that takes taps
			UnityEngine.Input.mousePosition = model.modelCamera.WorldToScreenPoint(model.ballGameObjectArray[0].transform.position); // the first floor's ball
			UnityEngine.Input.pointerDownFrame = UnityEngine.Time.frameCount;
			model.DoClickEventCheck();
			UnityEngine.Object.DestroyImmediate(model.gameObject);
			Assert.Equal(new[] { "OnClickItem 1" }, ((ScreenCalls)(object)screen).calls);

			var main = Config.Get<ConfTowerMain>(1);
			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.Tower, main.dungeonId, 0, 0, main.id, true);
			var enter = JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = main.dungeonId }, hiree = null, // the floor's defender
				opponent = new GRoleInfo { roleid = 6, rolename = "Bo", level = 2, career = 1, face_id = 1, hair_id = 1, heros = { new GBattleHero { uuid = 600, heroid = 100, level = 2, main_partner = true, troops_index = 1 } } } });
			Assert.Equal(1, ((GTowerDungeonRequest)enter.request).floor);
			Win(game, new DungeonOver_Re { dungeonId = main.dungeonId, status = 0, star = 7, extraData = new GTowerDungeonResponse { floor = 1 } });
			Assert.Equal(1, trials.MaxPassedChapterId);

			Bean<TrialMan>.Instance.RequestTowerChapterData();
			JobTests.Answer<TaskTowerReset>(new TowerReset_Re { difficulty = 1, towerfloors = { new GTowerFloor { floor = 1, finished = true, buffid = main.dropTowerBuffers[0] } } });
			Assert.Equal(main.dropTowerBuffers[0], trials.newGetTowerBuff.buffId);
			bool chosen = false;
			tower.onChooseTowerBuffRe = ok => chosen = ok;
			tower.RequestChooseTowerBuff(100, 1, 1);
			JobTests.Answer<TaskTowerChooseRewardBuff>(new TowerChooseRewardBuff_Re { floor = 1, buffid = main.dropTowerBuffers[0], herouuid = 100 });
			Assert.True(chosen);
			Assert.Equal(main.dropTowerBuffers[0], trials.heroTowerBuffsCachedDic[100].Single().buffId);
		}

		/// <summary>
		/// The tower's data at the login (TowerReset, not across the day) takes no cash; the tower screen's reset
		/// (TrialMan.RequestTowerChapterData, once the data has come) takes the reset's cost.
		/// </summary>
		[Fact]
		public void Tower_TheLoginsTowerDataTakesNoCash_AndTheScreensResetTakesItsCost()
		{
			Ready("accesscontrols", "towerconst", "towermains");
			var tower = (TrialTowerModule)Bean<TrialMan>.Instance.Tower;
			tower.OnConfigLoaded(false); // as TrialMan hands it the loaded tables
			Singleton<DataRun>.Instance.role.level = 20;
			Config.towerconst.resetTowerCostCashCount = 30;
			Bean<RoleMan>.Instance.SetCashWithoutBroadcast(100);
			tower.firstRequestCommited = false; // a new login
			tower.CommitFirstRequestTowerChapterData();
			JobTests.Answer<TaskTowerReset>(new TowerReset_Re { difficulty = 1 });
			Assert.Equal(100, Bean<RoleMan>.Instance.Cash);

			Bean<TrialMan>.Instance.RequestTowerChapterData();
			JobTests.Answer<TaskTowerReset>(new TowerReset_Re { difficulty = 1 });
			Assert.Equal(70, Bean<RoleMan>.Instance.Cash);
		}

		/// <summary>
		/// MODULE_NAME_ENDLESS_CHALLENGE: its data (EndlessChallengeSync) comes once the arena's level is reached, as
		/// EndlessChallengeMan asks; the floor's fight (GUIEndlessChallengeDifficultyItem's: CommitDungeonEnter of kind
		/// EndlessChallenge with the floor) is won, which passes the floor with its stars, and EndlessChallengeReset
		/// (the main screen's reset) puts the role back on floor 1.
		/// </summary>
		[Fact]
		public void EndlessChallenge_TheSyncedFloorsFightIsWon_WhichPassesIt_AndTheResetGoesBackToTheFirstFloor()
		{
			var game = Ready("accesscontrols", "endlesschallengeconst", "endlesschallengemains");
			var endless = Bean<EndlessChallengeMan>.Instance;
			Singleton<DataRun>.Instance.role.level = 20;
			Bean<RoleMan>.Instance.OnRoleStatusChange(); // as RoleMan tells its listeners of the role's new level
			JobTests.Answer<TaskEndlessChallengeSync>(new EndlessChallengeSync_Re { floorId = 1, battleCount = 3, resetCount = 1 });
			Assert.Equal(1, endless.CurrFloorId);

			var floor = endless.GetCurrentFloorConf().level_infoes[0];
			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.EndlessChallenge, floor.dungeon_id, 0, 0, new object[] { endless.CurrFloorId });
			endless.CachedData.CachedLevelStarCountForNet = floor.star_count;
			var enter = JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = floor.dungeon_id }, opponent = null, hiree = null });
			Assert.Equal(1, ((GEndlessChallengeDungeonRequest)enter.request).floorId);
			Win(game, new DungeonOver_Re { dungeonId = floor.dungeon_id, status = 0, star = 7, extraData = new GEndlessChallengeDungeonResponse() });
			Assert.Equal(2, endless.CurrFloorId);
			Assert.Equal(floor.star_count, endless.HighestStarCountCurrRound);

			endless.CommitEndlessChallengeReset();
			JobTests.Answer<TaskEndlessChallengeReset>(new EndlessChallengeReset_Re { floorId = 1, resetCount = 1 });
			Assert.Equal(1, endless.CurrFloorId);
			Assert.Equal(0, endless.HighestStarCountCurrRound);
		}

		/// <summary>
		/// A won floor whose reply doubles its whole drop (extraAwards: the 4 of item 300 that the floor's main drop gives)
		/// lists that drop on the win window (GUIFightWin's SortCaptures, as its InitData calls it) with multiple 1, not a
		/// division by a zero base part.
		/// </summary>
		[Fact]
		public void EndlessChallenge_AFloorsDropAllOfItExtra_IsListedOnTheWinWindowWithMultiple1()
		{
			var game = Ready("accesscontrols", "endlesschallengeconst", "endlesschallengemains");
			var endless = Bean<EndlessChallengeMan>.Instance;
			Singleton<DataRun>.Instance.role.level = 20;
			Bean<RoleMan>.Instance.OnRoleStatusChange();
			JobTests.Answer<TaskEndlessChallengeSync>(new EndlessChallengeSync_Re { floorId = 1, battleCount = 3, resetCount = 1 });
			var floor = endless.GetCurrentFloorConf().level_infoes[0];
			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.EndlessChallenge, floor.dungeon_id, 0, 0, new object[] { endless.CurrFloorId });
			endless.CachedData.CachedLevelStarCountForNet = floor.star_count;
			JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = floor.dungeon_id }, opponent = null, hiree = null });
			int owned = Bean<ItemMan>.Instance.GetItemCountWithCfgId(BagType.MAIN_PACK, 300);
			Win(game, new DungeonOver_Re { dungeonId = floor.dungeon_id, status = 0, star = 7,
				bonuses = { new GCostOrBonusResult { hint_type = (int)DungeonFinishAwardType.MainDrop, bags = { JobTests.MainBag(7, 300, owned + 4) } } },
				extraData = new GEndlessChallengeDungeonResponse { extraAwards = { [1] = new GCostOrBonusResult { bags = { JobTests.MainBag(7, 300, owned + 4) } } } } });

			var window = new UnityEngine.GameObject("win").AddComponent<CALTAVIA.Game.GUIFightWin>();
			typeof(CALTAVIA.Game.GUIFightWin).GetMethod("SortCaptures", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(window, null);
			var awards = (System.Collections.Generic.List<CALTAVIA.Game.GUIFightWin.AwardData>)typeof(CALTAVIA.Game.GUIFightWin).GetField("gainAward", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(window);
			UnityEngine.Object.DestroyImmediate(window.gameObject);
			var award = Assert.Single(awards);
			Assert.Equal(4, award.value);
			Assert.Equal(1f, award.multiple);
		}

		/// <summary>
		/// MODULE_NAME_NPC_BATTLE from the town: the town's stage (city: stage 2) places its talking NPC (its AI spawns the
		/// unit, talkingnpcs 4101); a finger's tap on it (HostPlayerController's click in the town: the ray from the town's
		/// camera hits its view) talks to it, which opens its module with its dungeon (TalkingNPC.Talk → JumpTool.OpenModule):
		/// DungeonEnter of the task dungeon 12, whose fight is won.
		/// </summary>
		[Fact]
		public void NpcBattle_AFingersTapOnTheTownsTalkingNPCEntersItsTaskDungeon_WhoseFightIsWon()
		{
			var game = Ready("accesscontrols", "city", "roleconst");
			Singleton<CALTAVIA.Fight.StagePausePolicy>.Instance.Resume(CALTAVIA.Fight.StagePausePolicy.Type.AI, CALTAVIA.Fight.StagePausePolicy.Reason.BattleEnd); // as the result state leaves an earlier test's fight
			game.BackToMainCity();
			for (int i = 0; i < 300 && game.GetFSMState() != CALTAVIA.Game.GameFSMStateType.MainCity; i++) JobTests.Frame(game);
			Assert.Equal(CALTAVIA.Game.GameFSMStateType.MainCity, game.GetFSMState());
			for (int i = 0; i < 30; i++) JobTests.Frame(game);
			var npcs = new System.Collections.Generic.List<Client.Character.NPC>();
			Client.Character.NPCManager.Instance.GetNPCByTemplateID(4101, npcs);
			var npc = Assert.IsType<Client.Character.TalkingNPC>(Assert.Single(npcs));
			var camera = new UnityEngine.GameObject("Main Camera").AddComponent<UnityEngine.Camera>(); // the scene's camera, which the town's camera takes
			Unique.Cameras.SmartCamera.Instance.SetCamera(camera);
			// another role pushed on the host's stage (2) is shown, one on another stage (3) is not; a finger's tap on the
			// shown role's hero selects it (CityMan.SelectPlayer, which sends PlayerMark); then both leave
			Bean<SettingsMan>.Instance.MainCityPlayerCount = 10; // as the default quality sets it (settingconst)
			long selected = 0;
			FFAction<long> select = id => selected = id;
			Bean<CityMan>.Instance.SelectOtherPlayer += select;
			if (BackgroundSingletonTask<BGTaskCity>.Instance == null)
				BackgroundSingletonTask<BGTaskCity>.CreateInstance(); // the pushes' task, which CityMan.OnInit makes and listens to
			var bindings = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			typeof(CityMan).GetMethod("OnPlayersAppear", bindings).Invoke(Bean<CityMan>.Instance, new object[] { new PlayerAround { players = {
				new GPlayer { roleid = 77, career = 1, body = new GRoleSurface { face_id = 1, hair_id = 1 }, rolename = "Bob", level = 2, mainHeroId = 100, sceneId = 2, position = new GPosition { z = 150 } },
				new GPlayer { roleid = 78, career = 1, rolename = "Cid", level = 2, mainHeroId = 100, sceneId = 3 } } } });
			System.Func<long, Client.Character.Hero> heroOf = roleid =>
			{
				foreach (var h in Client.Character.HeroManager.Instance)
					if (h.Value.GetOwnerPlayer() != null && h.Value.GetOwnerPlayer().PlayerID.roleId == roleid)
						return h.Value;
				return null;
			};
			for (int i = 0; i < 300 && heroOf(77) == null; i++) JobTests.Frame(game);
			Assert.NotNull(heroOf(77));
			Assert.Null(heroOf(78));
			UnityEngine.Input.mousePosition = camera.WorldToScreenPoint((UnityEngine.Vector3)heroOf(77).Position);
			UnityEngine.Input.pointerDownFrame = UnityEngine.Time.frameCount + 1;
			for (int i = 0; i < 5; i++) JobTests.Frame(game);
			Bean<CityMan>.Instance.SelectOtherPlayer -= select;
			Assert.Equal(77, selected);
			typeof(CityMan).GetMethod("OnPlayersDisappear", bindings).Invoke(Bean<CityMan>.Instance, new object[] { new PlayerLeaveNotify { playerList = { 77, 78 } } });
			for (int i = 0; i < 300 && heroOf(77) != null; i++) JobTests.Frame(game);
			Assert.Null(heroOf(77));
			UnityEngine.Input.mousePosition = camera.WorldToScreenPoint((UnityEngine.Vector3)npc.Position);
			UnityEngine.Input.pointerDownFrame = UnityEngine.Time.frameCount + 1;
			var enters = Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonEnter>().Count();
			for (int i = 0; i < 5; i++) JobTests.Frame(game);
			Unique.Cameras.SmartCamera.Instance.SetCamera(null);
			UnityEngine.Object.DestroyImmediate(camera.gameObject);
			Assert.Equal(enters + 1, Bean<TaskLayer>.Instance.GetTasks().OfType<TaskDungeonEnter>().Count());
			var enter = JobTests.Answer<TaskDungeonEnter>(new DungeonEnter_Re { dungeon = new GDungeon { dungeonid = 12 }, opponent = null, hiree = null });
			Assert.Equal(12, enter.dungeonId);
			Assert.Equal(12, Bean<DungeonMan>.Instance.GetDungeonProxy(DungeonPlayType.TaskDungeon).dungeonId);
			Win(game, new DungeonOver_Re { dungeonId = 12, status = 0, star = 7 });
			Assert.True(Bean<DungeonMan>.Instance.IsFinished(12));
			typeof(CityMan).GetField("_mainTownData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Bean<CityMan>.Instance, null); // the town left for the fight, which a logout forgets
		}
	}
}
