/*
 * Runs the client-side tutorial battle. A server request fetches a preset role, which is
 * validated, stored and used to init the player manager; a pre-battle movie then plays and a
 * locally built dungeon is entered. After the battle, a chain of callbacks runs: finish anim, logo
 * intro page, logo movie, a 0.3 s wait, enter movie part 1, enter intro page, then exit. Each step
 * passes the next one as its completion callback. customizeRoleInfo is the only shared state and
 * stays null until a valid response arrives.
 */
using System.Collections.Generic;
namespace CALTAVIA 
{
	/// <summary>
	/// 新手战斗的客户端表演管理类。
	/// </summary>
	public class TutorialFakeBattleMan : Singleton<TutorialFakeBattleMan>
	{
		/// <summary>
		/// Null until a valid server response; GetRoleInfo returns null before then.
		/// </summary>
		private FightRoleInfo customizeRoleInfo = null;
		
		/// <summary>
		/// Page indices handed to the intro page command.
		/// </summary>
		private const int introLogoPageIndex  = 0;
		private const int introEnterPageIndex = 1;

		public FightRoleInfo GetRoleInfo()
		{
			return customizeRoleInfo;
		}

		public void CommitTutorialFakeBattle()
		{
			DDebug.LogGroup("TutorialFakeBattleMan", "向服务器拉取自定义角色的数据。");
			TaskDesignerCustomizeRoleGet task = new TaskDesignerCustomizeRoleGet();
			// The reply is handled by RecvDesignerCustomizeRoleGet.
			task.OnFinish(RecvDesignerCustomizeRoleGet);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		public void FakeBattleFinished()
		{
			Bean<DungeonMan>.Instance.DoCommonDungeonOver(true, false);
			Bean<Unity.UIMan>.Instance.NavigateHide(CmdID.CmdFightDynamicInfo, null, false);
			// When the finish anim ends, _ShowLogoIntroPage starts the post-battle chain.
			Game.AnimPreloader.PreloadAndPlay(Config.rolecreateprocess.long_process.newbie_dungeon_id_01_finish_anim, null, _ShowLogoIntroPage, 0f, null, null, null, null, false);
		}

		private void _ShowLogoIntroPage()
		{
			Unique.Cameras.SmartCamera.Instance.Visible = false;
			// The logo page leaves its music running on close (false); the enter page passes true
			// and stops it.
			_ShowIntroPage(introLogoPageIndex, "Play_Anim_Enter_music_loop", false, PlayLogoMovie);
		}

		private void _ShowEnterIntroPage()
		{
			_ShowIntroPage(introEnterPageIndex, "Play_Anim_Enter_music_loop", true, _ExitBattle);
		}

		private void _ShowIntroPage(int pageID, string bgm, bool stopBGMWhenClose, System.Action OnFinish)
		{
			Unity.UIMan uiMan = Bean<Unity.UIMan>.Instance;
			Game.GUIMovieIntro.Cmd cmd = new Game.GUIMovieIntro.Cmd(pageID, bgm, stopBGMWhenClose);
			Unity.UINodeEventListener listener = new Unity.UINodeEventListener();
			listener.onNodeFinish = (Unity.UINodeEvent e) => {
				OnFinish();
			};
			uiMan.NavigateShow(cmd, listener, false, default(UnityEngine.Vector3), false);
		}

		private void PlayLogoMovie()
		{
			PlayMovie(Config.rolecreateprocess.long_process.newbie_dungeon_id_01_finish_movie_logo, WaitAndPlayEnterPart1Movie, null, new Game.GUIMoviePlayer.SoundTrack("Play_Anim_Enter_logo", 0f));
		}

		private void WaitAndPlayEnterPart1Movie()
		{
			// Empty animation used purely as a 0.3-second timer before part 1 plays.
			Unity.EmptyAnimation animation = new Unity.EmptyAnimation(0.3f);
			
			Unity.AnimationEventListener listener = new Unity.AnimationEventListener();
			listener.onFinish = (Unity.AnimationEvent evt) => {
				PlayEnterMoviePart1();
			};
			animation.AddAnimationListener(listener);
			Bean<Unity.UIMan>.Instance.animationMan.AddAnim(animation);
		}

		private void PlayEnterMoviePart1()
		{
			PlayMovie(Config.rolecreateprocess.long_process.newbie_dungeon_id_01_finish_movie_enter_part1, _ShowEnterIntroPage, "Play_Anim_Enter_Part1_music", new Game.GUIMoviePlayer.SoundTrack("Play_Anim_Enter_Part1_vox", 0f));
		}

		private void PlayEnterAnimPart2()
		{
			Game.AnimPreloader.PreloadAndPlay(Config.rolecreateprocess.long_process.newbie_dungeon_id_01_finish_anim_enter_part2, null, _ExitBattle, 0f, null, null, null, null, false);
		}

		public void PlayMovie(string fileName, System.Action OnFinish, string bgmName = null, params Game.GUIMoviePlayer.SoundTrack[] sounds)
		{
			// A null or empty file name calls OnFinish right away, so the chain carries on without
			// a movie.
			if (Unique.ExtendedString.IsNullOrEmpty(fileName))
			{
				OnFinish();
			}
			else
			{
				Unique.Cameras.SmartCamera.Instance.Visible = false;
				Unity.UIMan uiMan = Bean<Unity.UIMan>.Instance;
				// Video and subtitle paths both come from the same file name.
				Game.GUIMoviePlayer.Cmd cmd = new Game.GUIMoviePlayer.Cmd(AppConfig.path.GetVideoFile(fileName), AppConfig.path.GetSubtitleFile(fileName), bgmName, true, sounds);
				Unity.UINodeEventListener listener = new Unity.UINodeEventListener();
				listener.onNodeFinish = (Unity.UINodeEvent e) => {
					OnFinish();
				};
				uiMan.NavigateShow(cmd, listener, false, default(UnityEngine.Vector3), false);
			}
		}

		private void _ExitBattle()
		{
			// Records the tutorial battle as finished, passing whether the server is connected.
			Bean<SettingsMan>.Instance.SetNewBieBattle1Finished(Singleton<DataRun>.Instance.server.connected, true);
			Game.Game.Instance.ExitBattle();
		}

		// 请求客户端角色初始化数据包。
		private void RecvDesignerCustomizeRoleGet(NetworkTask t)
		{
			DDebug.LogGroup("TutorialFakeBattleMan", "客户端角色初始化数据包返回。");
			TaskDesignerCustomizeRoleGet task = t as TaskDesignerCustomizeRoleGet;

			// A rejected request logs the user out. An accepted one with a null or invalid role
			// logs a crash and sends the game back to role login.
			if (!task.IsAccpeted)
			{
				Bean<CALTAVIA.Net.SyncLayer>.Instance.UserLogout();
			}
			else
			{
				TaskDesignerCustomizeRoleGet.Result result = task.GetResult() as TaskDesignerCustomizeRoleGet.Result;

				if (result == null || !_CheckCustomizeRoleVaild(result.roleInfo))
				{
					LogMan.Crash("服务器改协议啦！李明需要重新刷一次新手战斗需要的自定义角色数据！");
					Game.Game.Instance.FSM.Input(new Game.GameEvent(Game.GameEventType.SwitchToRoleLogin));
				}
				else
				{
					// Stored before the player manager is initialised and the CG plays, so
					// GetRoleInfo is valid from here on.
					customizeRoleInfo = result.roleInfo;
					Client.GamePlayerManager manager = Client.Character.PlayerManager.Instance as Client.GamePlayerManager;
					manager.InitByFightRoleInfo(customizeRoleInfo);
					_PlayCGBeforeBattle();
				}
			}
		}

		private void _PlayCGBeforeBattle()
		{
			DDebug.LogGroup("CGPlay", "新手战斗30CG.");
			// The dungeon is entered only once the CG finishes, or at once if no CG file is
			// configured.
			PlayMovie(Config.rolecreateprocess.long_process.before_newbie_dungeon_id_01_anim, () => {
				ConfDungeon conf = Config.Get<ConfDungeon>(Config.rolecreateprocess.long_process.newbie_dungeon_id_01, true);
				Bean<DungeonMan>.Instance.DoCommonDungeonEnter(_GetFakeDataDungeon(conf.id));
			}, null);
		}

		private void _GenerateFakeLoot(int stageID, List<LootData> loots)
		{
			// Stage IDs of zero or below, and stages with no template, add no loot.
			if (stageID > 0)
			{
				Metadata.StageTemplate stageTemplate = Config.Get<Metadata.StageTemplate>(stageID, true);
				if (stageTemplate != null)
				{
					int rate = Config.rolecreateprocess.long_process.newbie_dungeon_loot_rage_num;
					for (int i = 0; i < stageTemplate.normalMonsterDatas.Count; i++)
					{
						Metadata.NormalMonsterMetadata monsterMeta = stageTemplate.normalMonsterDatas[i] as Metadata.NormalMonsterMetadata;
						if (monsterMeta != null)
						{
							// The first value is the 1-based position in normalMonsterDatas.
							// Skipped entries still count: if entry 2 is not a normal monster,
							// entry 3 keeps index 3. Every loot shares the configured rate.
							loots.Add(new LootData(i + 1, stageID, monsterMeta.id, monsterMeta.monsterTemplateID, rate, null));
						}
					}
				}
			}
		}
		
		private bool _CheckCustomizeRoleVaild(FightRoleInfo role)
        {
			if (role == null)
				return false;
			// A role needs a nonzero career ID and a hero list to be valid.
			if (role.careerId == 0 || role.dataHeros == null)
				return false;
			return true;
        }
		
		private DataDungeon _GetFakeDataDungeon(int dungeonID)
		{
			ConfDungeon mConf = Config.Get<ConfDungeon>(dungeonID, true);

			DataDungeon data = new DataDungeon();
			data.id = dungeonID;
			data.playType = DungeonPlayType.Standard;
			data.award = new DataDungeonAward();
			
			data.stage = new DataStage();
			// stageId is the first stage, but loot is gathered from every stage into one list.
			data.stage.stageId = CollectionUtils.GetItemEx<int>(mConf.stages, 0);
			data.stage.loots = new List<LootData>();
			for (int i = 0; i < mConf.stages.Length; i++)
			{
				_GenerateFakeLoot(mConf.stages[i], data.stage.loots);
			}

			// Flags the dungeon as a client battle.
			data.is_client_battle = true;
			
			return data;
		}
	}
}
