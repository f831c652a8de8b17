/*
 * Adapts the animation system's Anim.IAnimAPI host interface to the game: it reads templates and
 * other config, and forwards audio, logging, pause, movie, UI and resource-path requests to the
 * game's managers. It also wraps live stage units (heroes, monsters, NPCs, gadgets, stages,
 * scenes) in Anim* objects so the animation runtime can drive them. Several features keep state
 * between paired calls on the same instance: hidden characters keyed by storyboard, hidden-window
 * tokens per UI set, the touch callback chain and one GUIAnim command shared by subtitle, fade,
 * letterbox and skip calls. Each Hide or Pause call is meant to be balanced by its Show or Resume
 * counterpart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using UnityEngine;

using Client.StageUnits;

using Anim;
using Unique;
using Unique.StageUnits;
using Metadata;
using Client.Character;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	/// <summary>
	/// Implements the host side of the animation interface; a single instance carries the
	/// hide/show, touch and UI state, so paired calls must go to the same object.
	/// </summary>
	public class FFAnimAPI : Anim.IAnimAPI 
	{
		private Action touchScreenCallback;

		#region IAnimApi实现
		public string ConfigPath 
		{
			get
			{
				// Both config and resource roots resolve from the same relative base through
				// FileUtils.GetFullPath, so they move together if that base changes.
				return Path.Combine(FileUtils.GetFullPath("../../ff_resource/com.lorderex.ff"), "config_override/common/config");
			}
		}
		public IEnumerable<Anim.Config.AnimTemplate> GetAnimTemplates()
		{
			return Config.ReadFullDict<Anim.Config.AnimTemplate>().Values;
		}
		public Anim.Config.AnimTemplate GetAnimTemplateWithId(int id, out Anim.Config.AnimOverrideConfig overrideConfig)
		{
			overrideConfig = Config.Get<Anim.Config.AnimOverrideConfig>(id);
			return Config.Get<Anim.Config.AnimTemplate>(id);
		}
		public int NextAvailableTemplateId()
		{
			// Scans every loaded template for the highest id; with no templates the result is 1,
			// and ids 3, 7 and 5 give 8.
			int maxId = 0;
			foreach (var template in Config.ReadFullDict<Anim.Config.AnimTemplate>().Values)
			{
				maxId = Math.Max(template.id, maxId);
			}
			return maxId + 1;
		}
		public IEnumerable<KeyValuePair<int, string>> CustomCurveTypes(Anim.Config.AnimUnitType unitType)
		{
			yield break;
		}
		public Anim.Config.CustomCurveKey CreateBlankCustomCurveKey(int customCurveType)
		{
			return null;
		}
	
		public string BundleFileExtension 
		{
			get
			{
				return "bundle";
			}
		}
		public string ResourceFolder 
		{
			get
			{
				return Path.Combine(FileUtils.GetFullPath("../../ff_resource/com.lorderex.ff"), "EditorWindows/assets/main/gfx/cg");
			}
		}
		public void PauseAudio()
		{
			Unique.Audio.AudioEngine.PauseAll();
		}
		public void ResumeAudio()
		{
			Unique.Audio.AudioEngine.ResumeAll();
		}
		public void LogError(string message, params object[] args)
		{
			LogMan.Error(message, args);
		}
		public void LogMessage(string message, params object[] args)
		{
			LogMan.Log(message, args);
		}
		public void Play2DSound(int id, string name)
		{
			bool replaced;
			// Special tokens in the sound name are expanded before the name reaches the audio
			// engine; the replaced flag is not consulted.
			name = StringUtil.ReplaceSpecialToken(name, out replaced);
			Unique.Audio.AudioEngine.Play2DSound(name);
		}
		public void Stop2DSound(int id, string name)
		{
			Unique.Audio.AudioEngine.Stop2DSound();
		}
		public void PlayBGM(int id, string name)
		{
			bool replaced;
			name = StringUtil.ReplaceSpecialToken(name, out replaced);
			// The configured default animation BGM is passed along with the requested track.
			Unique.Audio.AudioEngine.PlayBGM(name, Config.systemconst.default_anim_bgm);
		}
		public void StopBGM(int id, string name)
		{
			// Stopping animation music can hand playback back to the stage: only when the stop
			// carries no name, a controller has the Finished status, a stage is current and the
			// game is not on the battle result screen.
			Unique.Audio.AudioEngine.StopBGM();
			if (AnimManager.Instance.GetPlayingControllers(FrameSkippingSystem.ControllerFlag.Status.Finished).Count > 0 && name == null &&
			   Fight.StageManager.Instance != null && Fight.StageManager.Instance.CurrentStage != null && !(Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.BattleResult))
			{
				Fight.Stage currentStage = Fight.StageManager.Instance.CurrentStage;
				StageAudioMetadata audioMeta = Fight.StageManager.Instance.CurrentAudioMeta;
				// Without audio metadata for the current stage nothing is restarted and the music
				// stays stopped.
				if (audioMeta != null)
				{
					Unique.Audio.AudioEngine.PlayBGM(audioMeta.BGM, audioMeta.DefaultBGM);
				}
			}
		}
		public bool IsTicking(Anim.Config.AnimTickType tickingType)
		{
			// Stage and animation ticking each map to their own pause type in StagePausePolicy;
			// any other tick type is treated as always ticking.
			if (tickingType == Anim.Config.AnimTickType.StageTicking) return Fight.StagePausePolicy.Instance.IsTicking(Fight.StagePausePolicy.Type.Stage);
			else if (tickingType == Anim.Config.AnimTickType.AnimTicking) return Fight.StagePausePolicy.Instance.IsTicking(Fight.StagePausePolicy.Type.Anim);
			else return true;
		}
		public void Tick(float deltaTime)
		{
		}
		public void PauseFight()
		{
			// Pause and resume pass the same FightAnimation reason, so they balance each other
			// within StagePausePolicy; GFX hidden here are restored by ResumeFight.
			Fight.StagePausePolicy.Instance.Pause(Fight.StagePausePolicy.Type.Stage, Fight.StagePausePolicy.Reason.FightAnimation);
			Singleton<GFXManager>.Instance.HideCurrentGFXs();
		}
		public void ResumeFight()
		{
			Fight.StagePausePolicy.Instance.Resume(Fight.StagePausePolicy.Type.Stage, Fight.StagePausePolicy.Reason.FightAnimation);
			Singleton<GFXManager>.Instance.ResumeHideGFXs();
		}
		/// <summary>
		/// Checks run cheapest first: the graphics switch and the debug skip-story flags, then
		/// movie availability, then the per-role play-once record.
		/// </summary>
		public bool CanPlayAnim(int id, bool playonce)
		{
			// 如果图形表现开关没有打开，或者开启了调过剧情设置且跳过剧情位true，则关闭
			if (!Singleton<DataRun>.Instance.graphics.animSwitchOn || (AppConfig.boot.debug_load && AppConfig.boot.dont_load_story_animation))
				return false;

			// 如果动画中视频不满足播放条件，则关闭
			if (!CanPlayMovie(id))
				return false;

			// 如果配置为只播放一次且配置ID本局游戏已播放过，则关闭
			if (playonce && 
			    Singleton<DataRun>.Instance != null &&
			    Singleton<DataRun>.Instance.role != null && 
			    Singleton<DataRun>.Instance.role.tutorial != null &&
			    Singleton<DataRun>.Instance.role.tutorial.ContainsAnimation(id))
				return false;

			return true;
		}
		public bool CanPlayMovie(int id)
		{
			// A missing template, or one without units, is not blocked here; only movie units can
			// make this return false.
			Anim.Config.AnimTemplate template = Config.Get<Anim.Config.AnimTemplate>(id, true);
			if (template == null || template.units == null)
				return true;
			
			//如果模板中有视频单元，且视频文件在磁盘上不存在，则不能播放
			for (int index = 0; template.units != null && index < template.units.Length; ++index)
			{
				var unit = template.units[index];
				if (unit != null && unit.type == Anim.Config.AnimUnitType.AnimUnitMovie)
				{
					if (unit.events != null)
					{
						for (int index1 = 0; index1 < unit.events.Length; ++index1)
						{
							Anim.Config.TimelineEventMetadata evt = unit.events[index1];
							if (evt != null)
							{
								if (evt.param is Anim.Config.PlayMovieParam)
								{
									Anim.Config.PlayMovieParam param = evt.param as Anim.Config.PlayMovieParam;
									// An empty movie file name fails quietly, while a name that
									// resolves to no video path also shows a localized error to
									// the player.
									if (param.file.IsNullOrEmpty())
									{
										return false;
									}
									string fullPath = AppConfig.path.GetVideoFile(param.file);

									if (fullPath.IsNullOrEmpty())
									{
										UIUtils.ShowSystemErrorMessage(Locale.L("ui.anim.movie.error"));
										return false;
									}
								}
							}
						}
					}
				}
			}
			return true;
		}
		public void SavePlayRecord(int id, bool playonce)
		{
			// Only play-once animations are recorded; the record is committed straight away
			// outside battle when the tutorial set reports a change, and otherwise it stays in
			// memory.
			if (Bean<UserMan>.Instance != null 
			    && Singleton<DataRun>.Instance.role.tutorial != null
			    && playonce)
			{
				Singleton<DataRun>.Instance.role.tutorial.AddAnimation(id);
				if (Singleton<Game>.Instance.GetFSMState() != GameFSMStateType.Battle && Singleton<DataRun>.Instance.role.tutorial.Changed)
					Bean<UserMan>.Instance.CommitTutorialSet();
			}
		}
		public string ConvertResourcePath(string fullPath)
		{
			// Prefab paths become paths relative to the folder above Application.dataPath, which
			// the Unity editor sets to the Assets folder; every other path keeps only its bare
			// name, so "bgm/theme.ogg" becomes "theme".
			if (fullPath.EndsWith(".prefab"))
			{
				var dataRoot = FileUtils.GetFullPath(UnityEngine.Application.dataPath + "/../");
				return FileUtils.GetFullPath(fullPath).Substring(dataRoot.Length);
			}
			else
				return Path.GetFileNameWithoutExtension(fullPath);
		}
		public void TriggerCustomGlobalControlEvent(Anim.Config.CustomGlobalControlParam param) { }
		public void TriggerCustomPlayControlEvent(Anim.Config.CustomPlayControlParam param) { }

        public void OnAfterFinish(Anim.AnimRuntimeContext context)
        {
			GameFSMStateType stateType = Singleton<Game>.Instance.GetFSMState();
			// After an animation with a camera unit finishes in the city controller state, unused
			// referenced assets are unloaded.
			if (Singleton<Game>.Instance.IsCityControllerState() && context != null && context.FindUnitWithType(Anim.Config.AnimUnitType.AnimUnitCamera) != null)
				CALTAVIA.Unity.ResourceReleaseMan.Instance.UnloadUnusedReferencedAssets();
        }

        /// <summary>
        /// Callbacks are combined into one multicast delegate that every UI-camera click invokes in
        /// full; removal needs the same delegate instance that was added.
        /// </summary>
        public void AddTouchScreenCallback(Action callback)
		{
			// The click handler is removed before it is subscribed, so OnClickScreen stays
			// attached at most once however many callbacks are added.
			touchScreenCallback += callback;
			if (touchScreenCallback != null)
			{
				UICamera.onClick -= OnClickScreen;
				UICamera.onClick += OnClickScreen;
			}
		}
		public void RemoveTouchScreenCallback(Action callback)
		{
			touchScreenCallback -= callback;
			// Unsubscribes only once the last callback is gone; OnClickScreen is attached at
			// most once, so one removal detaches it.
			if (touchScreenCallback == null)
				UICamera.onClick -= OnClickScreen;
		}
		private void OnClickScreen(GameObject go)
		{
			if (touchScreenCallback != null)
				touchScreenCallback();
		}

		#endregion
		#region Quality
		/// <summary>
		/// With AndroidRes false, the editor quality always uses the iOS offset.
		/// </summary>
		private bool AndroidRes = false;
		private const int AndroidQuality = 17 - 1;
		private const int iOSQuality = 9 - 1;
		/// <summary>
		/// Each entry is one of the two base offsets plus a small step, so the labels line up with
		/// values that DeviceQualityInEditor can produce.
		/// </summary>
		public IEnumerable<KeyValuePair<string, int>> GetDevicesQualities()
		{
			yield return new KeyValuePair<string, int>("Android/中", AndroidQuality + 1);
			yield return new KeyValuePair<string, int>("Android/低", AndroidQuality);
			yield return new KeyValuePair<string, int>("iOS/高", iOSQuality + 2);
			yield return new KeyValuePair<string, int>("iOS/中", iOSQuality + 1);
			yield return new KeyValuePair<string, int>("iOS/低", iOSQuality);
		}
		public int DeviceQualityInEditor
		{
			get
			{
				int quality = (int)DeviceClassifier.DeviceQuality;
				// The device class is added to a base offset: a DeviceQuality of 1 gives 8 + 1 =
				// 9, the same value as the "iOS/中" entry.
				return AndroidRes ? quality + AndroidQuality : quality + iOSQuality;
			}
			// Assigned values are discarded; the value always comes from DeviceClassifier.
			set
			{
			}
		}
		#endregion
		#region Anim_Movie实现
		public void PlayMovie(string file)
		{
			if (Bean<UIMan>.Instance != null)
			{
				// The movie window receives the resolved video path; the other movie controls act
				// only on an already open CmdMoviePlayer through UpdateCmd.
				Bean<UIMan>.Instance.NavigateShow(new GUIMoviePlayer.Cmd(AppConfig.path.GetVideoFile(file)), null);
			}
		}
		
		public void CloseMovie()
		{
			if (Bean<UIMan>.Instance != null)
			{
				Bean<UIMan>.Instance.UpdateCmd<GUIMoviePlayer.Cmd>(CmdID.CmdMoviePlayer, 
					cmd => cmd.Close());
			}
		}
		
		public void PauseMovie()
		{
			if (Bean<UIMan>.Instance != null)
			{
				Bean<UIMan>.Instance.UpdateCmd<GUIMoviePlayer.Cmd>(CmdID.CmdMoviePlayer, 
					cmd => cmd.Pause());
			}
		}
		
		public void ResumeMovie()
		{
			if (Bean<UIMan>.Instance != null)
			{
				Bean<UIMan>.Instance.UpdateCmd<GUIMoviePlayer.Cmd>(CmdID.CmdMoviePlayer, 
					cmd => cmd.Resume());
			}
		}

		public void SetMovieTime(int ms)
		{
			if (Bean<UIMan>.Instance != null)
			{
				Bean<UIMan>.Instance.UpdateCmd<GUIMoviePlayer.Cmd>(CmdID.CmdMoviePlayer, 
				                                                   cmd => cmd.SeekTo(ms));
			}
		}
		#endregion
		#region Anim_Character实现

		public Dictionary<string, string> CharacterBuiltinActions
		{
			get
			{
				return CharacterActionNames;
			}
		}

		/// <summary>
		/// Units hidden per storyboard, keyed by the storyboard hash code; an entry exists only
		/// while at least one unit is hidden for it.
		/// </summary>
		private Dictionary<int, TempList<BattleStageUnit>> hiddenStageUnits = new Dictionary<int, TempList<BattleStageUnit>>();
		public void ShowIrrelevantCharacter(StoryBoard storyBoard)
		{
			// Showing restores only the units this storyboard recorded while hiding, then drops
			// its entry.
			int key = storyBoard.GetHashCode();
			TempList<BattleStageUnit> hiddenUnits = hiddenStageUnits.ContainsKey(key) ? hiddenStageUnits[key] : null;
			if (hiddenUnits != null)
			{
				SetIrrelevantCharacterVisibility(hiddenUnits, storyBoard, UnitType.UnitTypeMonster, Anim.Config.AnimUnitType.AnimUnitMonster, true);
				SetIrrelevantCharacterVisibility(hiddenUnits, storyBoard, UnitType.UnitTypeTalkingNPC, Anim.Config.AnimUnitType.AnimUnitNPC, true);
				SetIrrelevantCharacterVisibility(hiddenUnits, storyBoard, UnitType.UnitTypeHero, Anim.Config.AnimUnitType.AnimUnitHero, true);
				hiddenStageUnits.Remove(key);
			}
		}
		public void HideIrrelevantCharacter(StoryBoard storyBoard)
		{
			int key = storyBoard.GetHashCode();
			var hiddenUnits = hiddenStageUnits.ContainsKey(key) ? hiddenStageUnits[key] : null;
			// A fresh TempList is taken when the storyboard has no record yet; it is stored below
			// only if something was actually hidden.
			if (hiddenUnits == null)
				hiddenUnits = TempList<BattleStageUnit>.Alloc();
			SetIrrelevantCharacterVisibility(hiddenUnits, storyBoard, UnitType.UnitTypeMonster, Anim.Config.AnimUnitType.AnimUnitMonster, false);
			SetIrrelevantCharacterVisibility(hiddenUnits, storyBoard, UnitType.UnitTypeTalkingNPC, Anim.Config.AnimUnitType.AnimUnitNPC, false);
			SetIrrelevantCharacterVisibility(hiddenUnits, storyBoard, UnitType.UnitTypeHero, Anim.Config.AnimUnitType.AnimUnitHero, false);

			// Repeated hide calls reuse the stored list and add only units that became visible
			// since, so a single show call restores all of them.
			if (hiddenUnits.Count > 0 && !hiddenStageUnits.ContainsKey(key))
				hiddenStageUnits.Add(key, hiddenUnits);
		}
		private void SetIrrelevantCharacterVisibility(IList<BattleStageUnit> hiddenUnits, StoryBoard storyBoard, UnitType unitType, Anim.Config.AnimUnitType animType, bool visible)
		{
			// Resources of the given animation type show which stage units take part in the
			// storyboard; every other unit of the matching stage type counts as irrelevant.
			List<AnimResource> resources = storyBoard.Context.GetResourcesOfType(animType);
			var units = Singleton<StageUnitManager>.Instance.GetStageUnits(unitType);
			foreach (var pair in units)
			{
				if (pair.Value is BattleStageUnit)
				{
					BattleStageUnit unit = pair.Value as BattleStageUnit;
					if (!FindMatchedUnit(pair.Value as BattleStageUnit, resources, storyBoard.Context.Template.units))
					{
						// A unit is recorded only on hide when it is visible and not already
						// listed, and on show only listed units are unhidden, so units hidden by
						// something else stay hidden.
						if (unit.Visible && !visible && !hiddenUnits.Contains(unit))
						{
							hiddenUnits.Add(unit);
							unit.HideTemporial();
						}
						else if (visible && hiddenUnits.Contains(unit))
						{
							hiddenUnits.Remove(unit);
							unit.ShowAfterTemporialHide();
						}
					}
				}
			}
		}
		/// <summary>
		/// A unit counts as part of the animation if a character resource wraps its Character, or
		/// if it is a hero whose realCfgId equals the id of a hero unit marked both input and
		/// disable_in_runtime.
		/// </summary>
		private bool FindMatchedUnit(BattleStageUnit battleStage, List<AnimResource> res, Anim.Config.AnimUnit[] units)
		{
			foreach (AnimResource r in res)
			{
				if (ResourceEquals(r, battleStage))
				{
					return true;
				}
			}
			for (int index = 0; units != null && index < units.Length; ++index)
			{
				if (units[index] != null && units[index].input && units[index].disable_in_runtime)
				{
					if (units[index].type == Anim.Config.AnimUnitType.AnimUnitHero &&
					   battleStage.Character is Hero && (battleStage.Character as Hero).Data.realCfgId == units[index].id)
					{
						return true;
					}
				}
			}
			return false;
		}
		private bool ResourceEquals(AnimResource r, BattleStageUnit unit)
		{
			if (r is AnimCharacter)
			{
				AnimCharacter c = r as AnimCharacter;
				FFAnimCharacter implement = c.GetImplement() as FFAnimCharacter;
				// Matching compares Character references, so only resources that FFAnimCharacter
				// built from that very unit match.
				return implement != null && implement.GetCharacter() == unit.Character;
			}
			return false;
		}
		#endregion

		#region Anim_Stage
		/// <summary>
		/// Labels use the localized name when the key exists and the raw name otherwise, followed
		/// by the id, e.g. "Name(12)".
		/// </summary>
		public IEnumerable<KeyValuePair<int, string>> GetStageConfigs()
		{
			return
				from conf in Config.ReadFullDict<Metadata.StageTemplate>().Values
					select new KeyValuePair<int, string>(conf.id, (Locale.Has(conf.name) ? Locale.L(conf.name) : conf.name) + "(" + conf.id + ")");
		}
		public string GetStageName(int id)
		{
			var conf = Config.Get<StageTemplate>(id);
			// A missing stage gives an empty string rather than null.
			return conf != null ? Locale.Has(conf.name) ? Locale.L(conf.name) : conf.name : "";
		}
		public AnimStage CurrentStage()
		{
			if (Fight.StageManager.Instance.CurrentStage != null)
			{
				return new AnimStage(new FFAnimStage(Fight.StageManager.Instance.CurrentStage));
			}
			return null;
		}
		/// <summary>
		/// Only NormalMonsterMetadata entries are listed; a missing NPC template gives presentId 0,
		/// and info takes the last display info entry or its default when there is none.
		/// </summary>
		public IEnumerable<AnimDisplayInfo> GetMonstersInStage(int id)
		{
			StageTemplate conf = Config.Get<StageTemplate>(id, true);
			if (conf != null)
			{
				foreach (var metadata in conf.normalMonsterDatas)
				{
					var nms = metadata as NormalMonsterMetadata;
					if (nms != null)
					{
						var mt = Config.Get<NPCTemplate>(nms.monsterTemplateID);
						yield return new AnimDisplayInfo
						{
							id = nms.id, 
							presentId = mt != null ? mt.PresentId : 0, 
							position = metadata.position,
							rotation = metadata.orientation,
							info = metadata.GetDisplayInfo().LastOrDefault()
						};
					}
				}
			}
			yield break;
		}
		public void SwitchToMainStage()
		{
			AnimStage currentStage = CurrentStage();
			if (currentStage != null)
				currentStage.SwitchTo();
		}
		#endregion
		#region Anim_Scene
		public IEnumerable<KeyValuePair<int, string>> GetSceneConfigs()
		{
			return
				from conf in Config.ReadFullDict<Metadata.SceneDataTemplate>().Values
					select new KeyValuePair<int, string>(conf.id, (Locale.Has(conf.text) ? Locale.L(conf.text) : conf.text) + "(" + conf.id + ")");
		}
		public string GetSceneName(int id)
		{
			var conf = Config.Get<SceneDataTemplate>(id);
			if (conf != null && Locale.Has(conf.text))
				return Locale.L(conf.text);
			else if (conf != null)
				return conf.text;
			return "";
		}
		public AnimScene GetSceneWithTypeId(int id)
		{
			var scene = Singleton<Fight.SceneManager>.Instance.GetScene(id);
			if (scene != null)
			{
				return new AnimScene(new FFAnimScene(scene));
			}
			return null;
		}
		public Vector3 SwitchToEmptyScene(StoryBoard storyBoard)
		{
			FFAnimCamera.SetCameraBackGroundColor(storyBoard, Color.black);
			// Shows black behind the storyboard camera and hands back a fixed position for it.
			return new Vector3(0.0f, 10000.0f, 10000.0f);
		}
		#endregion
		#region Anim_Hero
		public AnimHero GetHeroAtIndex(int index, bool initialOrder)
		{
			var h = AnimPreloader.GetHeroAtIndex(index, initialOrder);
			// Heroes that are off battle and not in town are reported as absent, as if no hero
			// were found.
			if (h != null && !h.IsInTown && h.IsOffBattle())
				h = null;
			return h != null ? new AnimHero(new FFAnimHero(h)) : null;
		}
		public AnimHero GetOnlyHeroWithTypeId(int id)
		{
			var h = AnimPreloader.GetOnlyHeroWithTypeId(id);
			if (h != null && !h.IsInTown && h.IsOffBattle())
				h = null;
			return h != null ? new AnimHero(new FFAnimHero(h)) : null;
		}
		/// <summary>
		/// Sorted by the displayed "name(id)" text rather than by id.
		/// </summary>
		public IEnumerable<KeyValuePair<int, string>> GetHeroConfigs()
		{
			return
				from conf in Config.ReadFullDict<ConfHero>().Values
				select new KeyValuePair<int, string>(conf.id, Locale.L(conf.name) + "(" + conf.id + ")") into pair
					orderby pair.Value
				select pair;
		}
		public string GetHeroName(int id)
		{
			var conf = Config.Get<ConfHero>(id);
			return conf != null ? Locale.L(conf.name) : "";
		}
		#endregion

		#region Anim_Monster
		public IEnumerable<KeyValuePair<int, string>> GetMonsterConfigs()
		{
			return
				from conf in Config.ReadFullDict<MonsterPresentTemplate>().Values
					select new KeyValuePair<int, string>(conf.id, Locale.L(conf.text) + "(" + conf.id + ")" + InvalidMonsterInfo(conf)) into pair
						orderby pair.Value
						select pair;
		}
		/// <summary>
		/// Appends a marker to the label when the present id maps to no MonsterTemplate, so such
		/// entries can be spotted in the list.
		/// </summary>
		private string InvalidMonsterInfo(MonsterPresentTemplate temp)
		{
			var monsterConfig = Config.Get<Metadata.MonsterTemplate>(Config.npcPresentToNPCId.GetEx(temp.id), true);
			if(monsterConfig == null)
			{
				return "      缺少怪物配置!";
			}
			return "";
		}
		public string GetMonsterName(int id)
		{
			var conf = Config.Get<MonsterPresentTemplate>(id);
			return conf != null ? Locale.L(conf.text) : "";
		}
		/// <summary>
		/// Returns a monster only when exactly one matches: none, or a second match, gives null. An
		/// idInStage of zero or less matches any unit id.
		/// </summary>
		public AnimMonster GetOnlyMonster(int presentId, int idInStage)
		{
			AnimMonster monster = null;
			if (StageUnitManager.Instance.HasStageUnits(UnitType.UnitTypeMonster))
				foreach (var unit in StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeMonster))
				{
					if (!(unit.Value is Monster))
						continue;
					NPCTemplate conf = Config.Get<NPCTemplate>((unit.Value as Monster).TemplateID);
					if (conf == null || conf.PresentId != presentId || idInStage > 0 && idInStage != unit.Value.UnitId)
						continue;
					if (monster != null)
						return null;
					monster = new AnimMonster(new FFAnimMonster((unit.Value as Monster).Character));
				}
			return monster;
		}
		#endregion
		
		#region Anim_NPC
		public IEnumerable<KeyValuePair<int, string>> GetNPCConfigs()
		{
			// Entries are keyed by presentId, which is what GetOnlyNPCWithTypeId matches against.
			return
				from conf in Config.ReadFullDict<TalkingNPCTemplate>().Values
					select new KeyValuePair<int, string>(conf.presentId, string.Format("{0}({1})", Locale.L(conf.name), conf.presentId)) into pair
						orderby pair.Value
						select pair;
		}
		public string GetNPCName(int id)
		{
			var conf = Config.Get<NPCPresentTemplate>(id);
			return conf != null ? Locale.L(conf.text) : "";
		}
		/// <summary>
		/// Like GetOnlyMonster, a second NPC with the same present id makes the lookup ambiguous
		/// and returns null.
		/// </summary>
		public AnimNPC GetOnlyNPCWithTypeId(int id)
		{
			AnimNPC npc = null;
			if (StageUnitManager.Instance.HasStageUnits(UnitType.UnitTypeTalkingNPC))
				foreach (var unit in StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeTalkingNPC))
				{
					if (!(unit.Value is TalkingNPCUnit))
						continue;
					NPCTemplate conf = Config.Get<NPCTemplate>((unit.Value as TalkingNPCUnit).TemplateID);
					if (conf == null || conf.PresentId != id)
						continue;
					if (npc != null)
						return null;
					npc = new AnimNPC(new FFAnimNPC((unit.Value as TalkingNPCUnit).Character));
				}
			return npc;
		}
		#endregion
		
		#region Anim_Gadget
		/// <summary>
		/// Metadata whose gadget template cannot be resolved is skipped rather than yielded as
		/// null.
		/// </summary>
		public IEnumerable<AnimGadget> GetGadgets(int stageId)
		{
			StageTemplate template = Config.Get<StageTemplate>(stageId, true);
			if (template != null)
			{
				foreach (StageUnitMetadata gadgetMetadata in template.gadgets)
				{
					AnimGadget gadget = CreateGadgetFromMetadata(gadgetMetadata, stageId);
					if (gadget != null)
						yield return gadget;
				}
			}
			yield break;
		}
		public AnimGadget GetGadgetWithId(int stageId, int gadgetId)
		{
			StageTemplate template = Config.Get<StageTemplate>(stageId, true);
			if (template != null)
			{
				foreach (StageUnitMetadata gadgetMetadata in template.gadgets)
				{
					if (gadgetMetadata.id == gadgetId)
						return CreateGadgetFromMetadata(gadgetMetadata, stageId);
				}
			}
			return null;
		}
		private AnimGadget CreateGadgetFromMetadata(StageUnitMetadata metadata, int stageId)
		{
			GadgetTemplate gadgetConfig = metadata.GetTemplate<GadgetTemplate>();
			if (gadgetConfig != null)
			{
				string name = string.Format("{0}({1})", gadgetConfig.present.Name, metadata.id);
				AnimGadget result = new AnimGadget(metadata.id, gadgetConfig.id, stageId, name);
				// The implement wraps the live Gadget with this id on the stage, which is null
				// when no such unit exists or it is not a Gadget.
				result.SetImplement(new FFAnimGadget(GetGadgetInstance(metadata.id)));
				return result;
			}
			return null;
		}
		public string GetGadgetName(int id, int stageId)
		{
			StageTemplate stageConfig = Config.Get<StageTemplate>(stageId);
			if (stageConfig != null)
			{
				StageUnitMetadata gadgetMetadata = stageConfig.gadgets.FirstOrDefault(g => g.id == id);
				if (gadgetMetadata != null)
				{
					GadgetTemplate gadgetConfig = gadgetMetadata.GetTemplate<GadgetTemplate>();
					if (gadgetConfig != null)
						return string.Format("{0}({1})", gadgetConfig.present.Name, gadgetMetadata.id);
				}
			}
			return "";
		}
		private Gadget GetGadgetInstance(int id)
		{
			return StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeGadget, id) as Gadget;
		}
		public Dictionary<int, string> GetGadgetStates(int templateId)
		{
			Dictionary<int, string> states = new Dictionary<int, string>();
			// Non-positive template ids give an empty dictionary; a duplicate stateID in the
			// config makes Dictionary.Add throw.
			if (templateId > 0)
			{
				GadgetTemplate cfg = Config.Get<GadgetTemplate>(templateId, true);
				if (cfg != null)
				{
					foreach (GadgetTemplate.StateData state in cfg.states)
					{
						states.Add(state.stateID, state.stateID + "(" + state.animationName + ")");
					}
				}
			}
			return states;
		}
		#endregion

		#region Anim_ExternalRes
		public IEnumerable<KeyValuePair<int, string>> GetExternalResConfigs()
		{
			yield break;
		}
		#endregion
		#region Anim_Effect
		public bool IsCameraEffectSupported (Anim.Config.CurveType curveType)
		{
			return curveType == Anim.Config.CurveType.CurveBloomIntensity || curveType == Anim.Config.CurveType.CurveRadialBlur || curveType == Anim.Config.CurveType.CurveColorCorrection;
		}
		#endregion
		#region Anim_UI
		private Dictionary<string, string> uiDict;
		public Dictionary<string, string> AllOfUI
		{
			get
			{
				// Built once on first access and cached: every CmdID except CmdRoot, ordered by
				// name, each mapped to a "group/name" menu path.
				return uiDict = uiDict ?? (from id in ((CmdID[])Enum.GetValues(typeof(CmdID))).Where(id => id != CmdID.CmdRoot).OrderBy(id => id.ToString())
				                           select id).ToDictionary(id => id.ToString(), id => FormatUIMenu(id));
			}
		}
		/// <summary>
		/// The group is the name up to the first capital letter that follows a non-capital, with
		/// the search starting after "Cmd" and its first letter. "CmdFightResult" becomes
		/// "CmdFight/CmdFightResult", and a name with no later capital, like "CmdAnim", becomes
		/// "CmdAnim/CmdAnim".
		/// </summary>
		private string FormatUIMenu(CmdID id)
		{
			string name = id.ToString();
			string lower = name.ToLower();
			string result = name;
			for (int i = "Cmd".Length + 1; i < name.Length; ++i)
				if (name[i] != lower[i] && name[i - 1] == lower[i - 1])
				{
					result = name.Substring(0, i);
					break;
				}
			return result + "/" + name;
		}
		public bool UIAvailable()
		{
			return Bean<UIMan>.Instance != null;
		}
		/// <summary>
		/// One command object is shared by subtitles, fades, letterbox and skip; each use passes it
		/// by ref between BeginShowOrUpdate and EndShowOrUpdate on CmdAnim.
		/// </summary>
		private GUIAnim.Cmd animCmd = new GUIAnim.Cmd();
		public void ShowSubtitle(string content, float duration)
		{
			if (UIAvailable())
			{
				Bean<UIMan>.Instance.BeginShowOrUpdate(CmdID.CmdAnim, ref animCmd);
				animCmd.ShowSubtitle(!string.IsNullOrEmpty(content) ? Locale.L(content) : null, duration);
				Bean<UIMan>.Instance.EndShowOrUpdate(CmdID.CmdAnim);
			}
		}

		public string ToLocale(string text)
		{
			if (Locale.Has(text)) return Locale.L(text);
			else return text;
		}
		/// <summary>
		/// Each value holds the token from HideWindowTemporarily while that window is hidden, and
		/// null otherwise.
		/// </summary>
		private readonly Dictionary<CmdID, IDisposable> allUIToHide = new Dictionary<CmdID, IDisposable>
		{
			{CmdID.CmdFight, null},
			{CmdID.CmdJoyStick, null},
			{CmdID.CmdContents, null},
			{CmdID.CmdPopUpDialogue, null},
			{CmdID.CmdWeddingScene, null},
		};
		private readonly Dictionary<CmdID, IDisposable> irrelevantUIToHide = new Dictionary<CmdID, IDisposable>
		{
			{CmdID.CmdJoyStick, null},
			{CmdID.CmdPopUpDialogue, null},
		};
		/// <summary>
		/// Windows listed here are closed with NavigateHide instead of being hidden temporarily, so
		/// ShowIrrelevantUI never brings them back.
		/// </summary>
		private readonly HashSet<CmdID> donotShowAfterHide = new HashSet<CmdID>
		{
			{CmdID.CmdPopUpDialogue},
		};
		/// <summary>
		/// Key arrays are copied from the dictionaries on first use, so the loops can assign
		/// dictionary values while walking the keys.
		/// </summary>
		private CmdID[] keysOfAllUIToHide;
		private CmdID[] keysOfIrrelevantUIToHide;
		public void HideIrrelevantUI(bool all)
		{
			if (!UIAvailable()) return;
			if (keysOfAllUIToHide == null) keysOfAllUIToHide = allUIToHide.Keys.ToArray();
			if (keysOfIrrelevantUIToHide == null) keysOfIrrelevantUIToHide = irrelevantUIToHide.Keys.ToArray();
			var keys = all ? keysOfAllUIToHide : keysOfIrrelevantUIToHide;
			var hidden = all ? allUIToHide : irrelevantUIToHide;
			for (int i = 0; i < keys.Length; i++)
			{
				CmdID id = keys[i];
				//隐藏
				if (!donotShowAfterHide.Contains(id)) {
					// A window that already holds a token is not hidden again, so repeated hides
					// keep the first token and one show restores the window.
					if (hidden[id] == null)
					{
						var disp = Bean<UIMan>.Instance.HideWindowTemporarily(id, true);
						hidden[id] = disp;
					}
				} else {
					Bean<UIMan>.Instance.NavigateHide(id);
				}
			}
		}
		public void ShowIrrelevantUI(bool all)
		{
			if (!UIAvailable()) return;
			if (keysOfAllUIToHide == null) keysOfAllUIToHide = allUIToHide.Keys.ToArray();
			if (keysOfIrrelevantUIToHide == null) keysOfIrrelevantUIToHide = irrelevantUIToHide.Keys.ToArray();
			var keys = all ? keysOfAllUIToHide : keysOfIrrelevantUIToHide;
			var hidden = all ? allUIToHide : irrelevantUIToHide;
			for (int i = 0; i < keys.Length; i++)
			{
				CmdID id = keys[i];
				// Tokens are kept separately for the full and the partial set, so the `all` flag
				// must match the one passed to HideIrrelevantUI for those windows to come back.
				if (hidden[id] != null)
				{
					hidden[id].Dispose();
					hidden[id] = null;
				}
			}
		}
		public void ShowUI(string ui, Anim.Config.AnimTemplate template, string parameter, Vector2 position)
		{
			if (!UIAvailable() || string.IsNullOrEmpty(ui)) return;
			// The UI name must be an exact CmdID name; Enum.Parse throws on any other name.
			CmdID cmdId = (CmdID)Enum.Parse(typeof(CmdID), ui);
			if (cmdId != CmdID.CmdRoot)
			{
				// The command is first built with the (AnimTemplate, string) constructor and falls
				// back to the default constructor; a CmdUniversal also gets both values under the
				// keys "template" and "parameter".
				CmdBase cmd = Bean<UIMan>.Instance.architectureMan.CreateCmdWithParams(cmdId, new Type[]{typeof(Anim.Config.AnimTemplate), typeof(string)}, new object[]{ template, parameter});
				//如果找不到带参数的构造函数，则此处创建界面时会找不到Cmd的构造基类
				if (cmd == null)
					cmd = Bean<UIMan>.Instance.architectureMan.CreateDefaultCmd(cmdId);
				if (cmd != null)
				{
					if (cmd is CmdUniversal)
					{
						var cu = cmd as CmdUniversal;
						cu.Set("template", template);
						cu.Set("parameter", parameter);
					}
					Bean<UIMan>.Instance.NavigateShow(cmd);
				}
				else
					LogMan.Crash("无法在动画中显示界面{0}，你需要为其Cmd创建默认构造函数，或者具有(AnimTemplate, string)参数的构造函数", cmdId);
			}
		}
		public void HideUI(string ui, Anim.Config.AnimTemplate template)
		{
			if (!UIAvailable() || string.IsNullOrEmpty(ui)) return;
			CmdID cmdId = (CmdID)Enum.Parse(typeof(CmdID), ui);
			if (cmdId != CmdID.CmdRoot)
				Bean<UIMan>.Instance.NavigateHide(cmdId);
		}
		public void ScreenFadeBlock(Color color, float duration, Action onFinish)
		{
			if (UIAvailable())
			{
				Bean<UIMan>.Instance.BeginShowOrUpdate(CmdID.CmdAnim, ref animCmd);
				animCmd.ShowScreenFadeBlock(color, duration, onFinish);
				Bean<UIMan>.Instance.EndShowOrUpdate(CmdID.CmdAnim);
				// A blocking fade also stops every running dialogue.
				Singleton<DialogueMan>.Instance.StopAllDialog();
			}
			else if (onFinish != null)
			{
				// Without a UI the callback runs at once, so an animation waiting on the fade
				// still goes on.
				onFinish();
			}
		}
		public void ScreenFadeClear(Color color, float duration, Action onFinish)
		{
			if (UIAvailable())
			{
				Bean<UIMan>.Instance.BeginShowOrUpdate(CmdID.CmdAnim, ref animCmd);
				animCmd.ShowScreenFadeClear(color, duration, onFinish);
				Bean<UIMan>.Instance.EndShowOrUpdate(CmdID.CmdAnim);
			}
			else if (onFinish != null)
			{
				onFinish();
			}
		}
		public void SetLetterBoxVisible(bool visible)
		{
			if (UIAvailable())
			{
				Bean<UIMan>.Instance.BeginShowOrUpdate(CmdID.CmdAnim, ref animCmd);
				animCmd.SetLetterBoxVisible(visible);
				Bean<UIMan>.Instance.EndShowOrUpdate(CmdID.CmdAnim);
			}
		}
		public float ScreenRatio
		{
			get
			{
				return 2.2f;
			}
		}
		public void SetSkipEnable(Action onSkip)
		{
			if (UIAvailable())
			{
				if (onSkip != null)
				{
					Bean<UIMan>.Instance.BeginShowOrUpdate(CmdID.CmdAnim, ref animCmd);
					animCmd.SetSkipEnable(onSkip);
					Bean<UIMan>.Instance.EndShowOrUpdate(CmdID.CmdAnim);
				}
				else
				{
					// Clearing skip updates CmdAnim only if it exists, instead of opening the
					// window just to disable skipping.
					Bean<UIMan>.Instance.UpdateCmd<GUIAnim.Cmd>(CmdID.CmdAnim, cmd => cmd.SetSkipEnable(null));
				}
			}
		}
		public void TriggerCustomUIEvent(Anim.Config.CustomUIParam param) { }
		public void PrepareUI()
		{
			if (UIAvailable())
				Bean<UIMan>.Instance.architectureMan.PreloadUI(CmdID.CmdAnim, null);
		}
		#endregion

		/// <summary>
		/// Maps built-in character action keys to the display labels used for them in the animation
		/// system.
		/// </summary>
		private static readonly Dictionary<string, string> CharacterActionNames = new Dictionary<string, string>
		{
			{"stand", "站立"},
			{"standintown", "站立(城镇)"},
			{"move", "移动"},
			{"die", "死亡"},
			{"born", "出生"},
			{"damage", "受伤"},
			{"flydamage", "飞行时受伤"},
			{"roll", "滚动"},
			{"fly", "飞行"},
			{"falldown", "跌落"},
			{"getup", "起身"},
			{"dizzy", "眩晕"},
			{"victory", "胜利"},
			{"switch", "切换"},
			{"withdraw", "撤退"},
			{"weak", "虚弱"},
			{"selection", "选择"},
		};
	}
}
