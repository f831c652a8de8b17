/*
 * Wraps the Ak sound engine in static calls: Init sizes its memory pools from config, starts the
 * engine and callback manager, and creates one GameObject per audio channel (root, BGM, BGV, 2D,
 * stinger) so each channel can be stopped or paused on its own. Init must succeed before the play
 * methods are used, and LateUpdate must run every frame to deliver callbacks, process pending bank
 * unloads and render audio. Loaded file packages are tracked by name in filePackages, and LoadBank
 * only loads a bank whose package name is found there. Most entry points return at once when
 * Enable is false. OnApplicationQuit drains callbacks, then tears down the engine and clears the
 * shared state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CALTAVIA;
using CALTAVIA.Unity;
using UnityEngine;

namespace Unique.Audio {
	public static class AudioEngine {
		/// <summary>
		/// Read only by the two-argument PlayBGM: when true and the requested event fails to post,
		/// defaultName is posted instead.
		/// </summary>
		public static bool useDefaultBGM = true;
		/// <summary>
		/// Master switch; when false, most methods return immediately, LoadExtraPackageAndBank
		/// returns true and UnLoadExtraPackageAndBank returns false.
		/// </summary>
		public static bool Enable = true;

		/// <summary>
		/// Set only after every step of Init succeeds and cleared in OnApplicationQuit;
		/// PlayBGVAntiInterrupt refuses to post until it is true.
		/// </summary>
		public static bool HasInitAudioEngine { get; set; }
		//The size of the streaming device's pool in KB.
		private static int streamingPoolSize = 0x400;
		//The size of the soundengine memory manager pool in KB.
		private static int defaultPoolSize = 0x1000;
		//The size of the limited soundengine memory manager pool in KB.
		private static int lowerPoolSize = 0x800;
		//MemoryCutOffThresholdPercent
		private static float memoryCutoffThreshold = .95f;
		//The size of the prepare event pool in KB.
		private static int preparePoolSize = 0x200;

		/// <summary>
		/// The *VolumeID parameters receive 0 or 1 from the Mute methods, while the *Control
		/// parameters receive slider values, so mute and volume are set through separate global
		/// RTPCs.
		/// </summary>
		private const string BgmVolumeID      = "BusVolume_Music";
		private const string SfxVolumeID      = "BusVolume_SFX";
		private const string VoiceVolumeID    = "BusVolume_VOX";
		private const string SfxVolumeControl = "BusVolume_SFX_Control";
		private const string VoiceVolumeControl = "BusVolume_VOX_Control";
		private const string BgmVolumeControl = "BusVolume_Music_Control";

		/// <summary>
		/// Last listener vectors sent to the engine; UpdateListener compares against them to skip
		/// redundant calls.
		/// </summary>
		private static Vector3 _ListenerUp = Vector3.up;

		private static Vector3 _ListenerPos = Vector3.zero;

		private static Vector3 _ListenerDir = Vector3.forward;

		/// <summary>
		/// Set only by PlayBGM(name) and cleared by StopBGM, which every PlayBGM calls first, so
		/// after the two-argument overload it stays null.
		/// </summary>
		public static string LastBGM;

		/// <summary>
		/// Maps each package name as passed in to the id returned by the engine; UnloadFilePackage
		/// needs that id, and LoadBank searches the keys by substring.
		/// </summary>
		private static Dictionary<string, uint> filePackages = new Dictionary<string, uint>();

		public static void Init() {
			if (!Enable)
				return;

			LogMan.Log("WwiseUnity: Initialize AudioEngine ...");

			//初始化AudioEngine
			if (CALTAVIA.Config.audioconst != null){
				lowerPoolSize = CALTAVIA.Config.audioconst.lowerPoolSize;
				defaultPoolSize = CALTAVIA.Config.audioconst.defaultPoolSize;
				preparePoolSize = CALTAVIA.Config.audioconst.preparePoolSize;
				streamingPoolSize = CALTAVIA.Config.audioconst.streamingPoolSize;
				memoryCutoffThreshold = CALTAVIA.Config.audioconst.memoryCutoffThreshold;
			}
			//MemorySetting
			AkMemSettings memSettings = new AkMemSettings();
			memSettings.uMaxNumPools = 20; //The maximum number of memory pools for the SoundEngine to use.

			//StreamingSetting
			AkDeviceSettings deviceSettings = new AkDeviceSettings();
			// Each settings object is filled with engine defaults first and only then are single
			// fields overwritten; reversing the order would discard the overrides.
			AkSoundEngine.GetDefaultDeviceSettings(deviceSettings); // set the device settings to their defaults
			AkStreamMgrSettings streamingSettings = new AkStreamMgrSettings();
			streamingSettings.uMemorySize = (uint)(streamingPoolSize * 1024);

			AkInitSettings initSettings = new AkInitSettings();
			AkSoundEngine.GetDefaultInitSettings(initSettings); // set the soundengine settings to their defaults
			initSettings.uDefaultPoolSize = (uint) (defaultPoolSize * 1024);

			AkPlatformInitSettings platformSettings = new AkPlatformInitSettings();
			AkSoundEngine.GetDefaultPlatformInitSettings(platformSettings);
			platformSettings.uLEngineDefaultPoolSize = (uint)(lowerPoolSize * 1024);
			platformSettings.fLEngineDefaultPoolRatioThreshold = memoryCutoffThreshold;

			AkMusicSettings musicSettings = new AkMusicSettings();
			AkSoundEngine.GetDefaultMusicSettings(musicSettings); // set the music settings to their defaults

			// The prepare pool size is converted to bytes here, e.g. 0x200 KB becomes 524,288.
			AKRESULT ret = AkSoundEngine.Init(memSettings, streamingSettings, deviceSettings, initSettings,
			                                  platformSettings, musicSettings, (uint) (preparePoolSize * 1024));
			// On failure nothing below runs: no base path, no callback manager, no channel
			// objects, and HasInitAudioEngine stays false.
			if (ret != AKRESULT.AK_Success)
			{
				LogMan.Crash("WwiseUnity: Failed to initialize the sound engine. Abort. reason: {0}", ret);
				return;
			}

			// When PlatformInfo.IsMobile is true, SetBasePath adds paths, so the internal folder
			// and then the external one are both searched; otherwise the later call sets the
			// single base path.
			if (Platform.iPhone == PlatformInfo.Platform) {
				SetBasePath(AppConfig.path.InternalAudioFolder);//设置工作路径
			}
			SetBasePath(AppConfig.path.ExternalAudioFolder);

			//CallBackMan
			ret = AkCallbackManager.Init();
			if (ret != AKRESULT.AK_Success)
			{
				LogMan.Crash("WwiseUnity: Failed to initialize Callback Manager. Terminate sound engine. res: {0}", ret);
				AkSoundEngine.Term();
				return;
			}

			//Game Object for BGM and SFX
			_AudioGameObject = new GameObject("AudioEngine");

			_BGMGameObject = new GameObject("AudioBGM");
			_BGMGameObject.transform.parent = _AudioGameObject.transform;

			_BGVGameObject = new GameObject("AudioBGV");
			_BGVGameObject.transform.parent = _AudioGameObject.transform;

			_Audio2DGameObject = new GameObject("Audio2D");
			_Audio2DGameObject.transform.parent = _AudioGameObject.transform;

			_StingerGameObject = new GameObject("AudioStinger");
			_StingerGameObject.transform.parent = _AudioGameObject.transform;

			HasInitAudioEngine = true;

			LogMan.Log("WwiseUnity: AudioEngine initialized.");
		}

		/// <summary>
		/// Anti-interrupt state for BGV: _hold blocks new requests, _startCount is set by the
		/// end-of-event callback, and _innerCount accumulates seconds since that callback.
		/// </summary>
		private static bool _hold;
		private static bool _startCount;
		private static float _innerCount;

		/// <summary>
		/// Also called with zero delta by ForceUpdateIfPause and UnLoadExtraPackageAndBank to pump
		/// the engine immediately.
		/// </summary>
		public static void LateUpdate(float deltaTime)
		{
			if (!Enable)
				return;

			#region Anti-Interrupt BGV
			// Counting starts only after the event ends; e.g. with bgvInterval 1.2 and deltaTime
			// 0.5, the hold is released on the third frame (1.5 > 1.2); with no config it is
			// released on the first frame after the callback.
			if (_hold && _startCount)
			{
				_innerCount += deltaTime;
				if (CALTAVIA.Config.audioconst == null || _innerCount > CALTAVIA.Config.audioconst.bgvInterval)
				{
					_hold = false;
					_startCount = false;
				}
			}
			#endregion
			// Callbacks are delivered first (they may start the BGV count), then pending bank
			// unloads are processed, then audio is rendered.
			AkCallbackManager.PostCallbacks();
			AkBankManager.DoUnloadBanks();
			AkSoundEngine.RenderAudio();
		}

		public static void OnApplicationFocus(bool focus)
		{
			if (!Enable)
				return;

			// Gaining focus wakes the engine, losing it suspends it; RenderAudio then applies the
			// change.
			if (focus)
			{
				AkSoundEngine.WakeupFromSuspend();
			}
			else
			{
				AkSoundEngine.Suspend();
			}

			AkSoundEngine.RenderAudio();
		}

		public static void OnApplicationPause(bool pause)
		{
			if (!Enable)
				return;
		}

		/// <summary>
		/// Shutdown order: detach the monitoring callback, stop sounds and clear banks, render so
		/// the stops take effect, drain callbacks, then unload packages and terminate.
		/// </summary>
		public static void OnApplicationQuit()
		{
			if (!Enable)
				return;

			AkCallbackManager.SetMonitoringCallback(0, null);
			AkSoundEngine.StopAll();
			AkSoundEngine.ClearBanks();
			AkSoundEngine.RenderAudio();

			LogMan.Log("RenderAudio finish");

			{
				// Five rounds; each round calls PostCallbacks with a 1 ms wait until a call
				// reports an empty batch, then waits 10 ms, so the drain takes at least about 55
				// ms.
				int tryTimes = 5;

				do
				{
					int lastBatchSize;
					do
					{
						lastBatchSize = AkCallbackManager.PostCallbacks();
						using (EventWaitHandle handle = new ManualResetEvent(false))
						{
							handle.WaitOne(TimeSpan.FromMilliseconds(1));
						}
					} while (lastBatchSize > 0);

					using (EventWaitHandle handle = new ManualResetEvent(false))
					{
						handle.WaitOne(TimeSpan.FromMilliseconds(10));
					}
				} while (--tryTimes > 0);
			}

			// Callbacks are posted once more after Term and before AkCallbackManager.Term;
			// filePackages is cleared afterwards because the engine has already unloaded every
			// package.
			AkSoundEngine.UnloadAllFilePackages();
			AkSoundEngine.Term();

			AkCallbackManager.PostCallbacks();
			AkCallbackManager.Term();
			AkBankManager.Reset();
			GameObjectUtil.Destroy(_AudioGameObject);
			filePackages.Clear();
			HasInitAudioEngine = false;
			LogMan.Log("WwiseUnity: AudioEngine terminated.");
		}

		/// <summary>
		/// 末尾不带\,使用相对路径
		/// </summary>
		/// <param name="basePath"></param>
		public static void SetBasePath(string basePath)
		{
			if (!Enable)
				return;

			LogMan.Log("WwiseUnity: AudioEngine BasePath:" + basePath);
			// Backslashes are converted to forward slashes before the existence check; a missing
			// directory returns without calling the engine.
			basePath = basePath.Replace('\\', '/');

			if (! FileUtils.DirectoryExists (basePath))
				return;
			
			// Mobile adds to the list of search paths, other platforms replace the single base
			// path; a non-success result is only logged as a warning.
			AKRESULT ret = AKRESULT.AK_NotImplemented;
			if (PlatformInfo.IsMobile)
				ret = AkSoundEngine.AddBasePath(basePath);
			else
				ret = AkSoundEngine.SetBasePath(basePath);

			if (ret != AKRESULT.AK_Success)
				LogMan.Warning("WwiseUnity: Failed to SetBasePath: " + basePath + " with result: " + ret);
		}

		/// <summary>
		/// The pre-load package is loaded first so the bank inside it can be found; Init.bnk goes
		/// straight to the engine, while FF_BGM_pre.bnk goes through LoadBank, which maps it to
		/// "FF_BGM_pre.pck" and requires that package to be registered.
		/// </summary>
		public static void LoadInitBank()
		{
			if (!Enable)
				return;

			LogMan.Log("WwiseUnity: AudioEngine LoadInitBank");
			LoadFilePackage("FF_BGM_pre.pck");

			uint bankID;
			AKRESULT ret = AkSoundEngine.LoadBank("Init.bnk", AkSoundEngine.AK_DEFAULT_POOL_ID, out bankID);
			if (ret != AKRESULT.AK_Success)
				LogMan.Crash("WwiseUnity: Failed load Init.bnk with result: " + ret);

			LoadBank("FF_BGM_pre.bnk");
		}

		/// <summary>
		/// The language must be set before the configured banks load, since voice packages are
		/// filtered by it.
		/// </summary>
		public static void LoadBanks()
		{
			if (!Enable)
				return;

			LoadInitBank();

			SetLanguage();
			LoadDownloadedBankAndSetExternalBasePath(false);
		}

		public static void LoadDownloadedBankAndSetExternalBasePath(bool setExternalBasePath)
		{
			if (setExternalBasePath)
				SetBasePath(AppConfig.path.ExternalAudioFolder);

			// Uses SettingsMan's audio language when an instance exists, otherwise the locale from
			// the path context.
			string AudioLanguage = Bean<SettingsMan>.Instance == null ? CALTAVIA.AppConfig.path_context.locale : Bean<SettingsMan>.Instance.AudioLanguage();

			ObjectDictionary<int, ConfAudio> map = Config.ReadFullDict<ConfAudio>();
			if (map != null)
			{
				foreach (var ConfAudio in map.Values)
				{
					if (ConfAudio == null) continue;
					// Voice packages are matched by substring: with language "en", "VO_en.pck"
					// loads and "VO_ja.pck" is skipped; non-voice packages always load.
					if (ConfAudio.isVoice && !ConfAudio.pckName.Contains(AudioLanguage))
						continue;

					LoadFilePackage(ConfAudio.pckName);
					LoadBank(ConfAudio.bnkName, ConfAudio.pckName);
				}
			}
		}

		/// <summary>
		/// Sets the Wwise language of the first ConfAudioLanguage whose fileSuffix equals the audio
		/// language; if none matches, no language is set, and if the table is missing a fixed
		/// language is used.
		/// </summary>
		public static void SetLanguage()
		{
			string AudioLanguage = Bean<SettingsMan>.Instance == null ? CALTAVIA.AppConfig.path_context.locale : Bean<SettingsMan>.Instance.AudioLanguage();
			ObjectDictionary<int, ConfAudioLanguage> audiolanguagemap = Config.ReadFullDict<ConfAudioLanguage>();
			if (audiolanguagemap != null)
			{
				foreach (var ConfAudioLanguage in audiolanguagemap.Values)
				{
					if (ConfAudioLanguage == null) continue;
					if (ConfAudioLanguage.fileSuffix == AudioLanguage)
					{
						AkSoundEngine.SetCurrentLanguage(ConfAudioLanguage.wwiseLanguage);
						break;
					}
				}
			}
			else
			{ //兼容老的写法
				AkSoundEngine.SetCurrentLanguage("Chinese(PRC)");
			}
		}

		/// <summary>
		/// Returns silently when the file is in neither audio folder or the name is already
		/// registered; a failed load is only logged and is not recorded.
		/// </summary>
		public static void LoadFilePackage(string name)
		{
			if (!Enable)
				return;

			if(!FileUtils.FileExists(Path.Combine(AppConfig.path.InternalAudioFolder,name)) && !FileUtils.FileExists(Path.Combine(AppConfig.path.ExternalAudioFolder,name)))
				return;

			if (string.IsNullOrEmpty(name) || filePackages.ContainsKey(name))
				return;

			uint id = 0;
			AKRESULT ret = AkSoundEngine.LoadFilePackage(name, out id, AkSoundEngine.AK_DEFAULT_POOL_ID);
			if (ret != AKRESULT.AK_Success)
				LogMan.Log("Wwise: Package " + name + " failed to load (" + ret + ")");
			else
			{
				LogMan.Log("Wwise: load filepackage {0}", name);
				filePackages[name] = id;
			}
		}

		public static void UnloadFilePackage(string name)
		{
			if (!Enable)
				return;

			string tempName = name;
			// Only registered packages are unloaded; on failure the entry stays in filePackages.
			if (!string.IsNullOrEmpty(tempName) && filePackages.ContainsKey(tempName))
			{
				AKRESULT ret = AkSoundEngine.UnloadFilePackage(filePackages[tempName]);
				if (ret != AKRESULT.AK_Success)
					LogMan.Crash("Wwise: Package " + tempName + " failed to unload (" + ret + ")");
				else
				{
					LogMan.Log("Wwise: unload filepackage {0}", name);
					filePackages.Remove(tempName);
				}
			}
		}

		/// <summary>
		/// Returns true when disabled, when a voice package belongs to another language, when
		/// already loaded, or on success; returns false for an empty name, an empty language, a
		/// missing file or any other load error.
		/// </summary>
		public static bool LoadExtraPackageAndBank(ConfExtraResource.extraMusicPackage extrapck)
		{
			if (!Enable)
				return true;
			string musicpckname = extrapck.musicpckname;

			if (ExtendedString.IsNullOrEmpty(musicpckname))
				return false;

			//原本这个if的内容是让外部的隐藏音频没有就不让什么load进来。。但是如果有中日的没有英文的怎么办。。暂时加一个不是对应语言的就不对应加载吧。。注意如果增加7种语言还是要改这个代码
			if (extrapck.ifvoice)
			{
				string AudioLanguage = Bean<SettingsMan>.Instance == null ? CALTAVIA.AppConfig.path_context.locale : Bean<SettingsMan>.Instance.AudioLanguage();
				if (ExtendedString.IsNullOrEmpty(AudioLanguage))
					return false;

				if (!musicpckname.Contains(AudioLanguage))
					return true;
			}

			if (!filePackages.ContainsKey(musicpckname))
			{
				uint OutId;
				AKRESULT res = AkSoundEngine.LoadFilePackage(musicpckname, out OutId, AkSoundEngine.AK_DEFAULT_POOL_ID);
				if (AKRESULT.AK_FileNotFound == res)
				{
					LogMan.Log("Wwise: extrapackage {0} doesn't exist.", musicpckname);
					return false;
				}
				else if (AKRESULT.AK_Success != res)
				{
					LogMan.Log("Wwise: extrapackage {0} load failed ({1})", musicpckname, res);
					return false;
				}

				filePackages[musicpckname] = OutId;
				LogMan.Log("Wwise: Load extrafilepackage {0}", musicpckname);
				LoadBank(extrapck.musicbnkname, extrapck.musicpckname);
			}

			return true;
		}

		/// <summary>
		/// Returns false when disabled or the bank name is empty, and true early when a named
		/// package was never loaded.
		/// </summary>
		public static bool UnLoadExtraPackageAndBank(ConfExtraResource.extraMusicPackage extrapck)
		{
			if (!Enable)
				return false;

			string musicpckname = extrapck.musicpckname;
			string musicbnkname = extrapck.musicbnkname;
			if (ExtendedString.IsNullOrEmpty(musicbnkname))
				return false;

			if (!ExtendedString.IsNullOrEmpty(musicpckname) && !filePackages.ContainsKey(musicpckname))//没有pckname并且pck没加载过就没必要去删除
			{
				LogMan.Log("Wwise: pck hasn't been loaded, no need to unload pck and bnk");
				return true;
			}

			//卸载bnk
			UnloadBank(musicbnkname);

			//卸载bnk之后再卸载pck
			LateUpdate(0f);

			if (!ExtendedString.IsNullOrEmpty(musicpckname) && filePackages.ContainsKey(musicpckname))
			{
				AKRESULT ret = AkSoundEngine.UnloadFilePackage(filePackages[musicpckname]);
				if (ret != AKRESULT.AK_Success)
				{
					LogMan.Crash("Wwise: Package " + musicpckname + " failed to unload (" + ret + ")");
					return false;
				}
				else
				{
					LogMan.Log("Wwise: unload filepackage {0}", musicpckname);
					filePackages.Remove(musicpckname);
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Without pckName the package name is derived by replacing "bnk" with "pck", e.g.
		/// "Music.bnk" gives "Music.pck"; the bank loads only if some registered package name
		/// contains that string, otherwise nothing happens.
		/// </summary>
		public static void LoadBank(string name, string pckName = null)
		{
			if (!Enable)
				return;
			string id = pckName ?? name.Replace("bnk", "pck");
			foreach (var package in filePackages)
			{
				if (package.Key.Contains (id)) {
					AkBankManager.LoadBank(name);
					break;
				}
			}
		}

		public static void UnloadBank(string name)
		{
			if (!Enable)
				return;

			AkBankManager.UnloadBank(name);
		}

		public static void PostEvent(string name, GameObject go)
		{
			if (!Enable)
				return;

			if (ExtendedString.IsNullOrEmpty(name))
				return;

			// The playing id is discarded; callers get no feedback on failure.
			uint id = AkSoundEngine.PostEvent(name, go);
		}

		/// <summary>
		/// Pause and resume are done by posting the "PauseAll" and "ResumeAll" events on the
		/// object, so they act only on that object.
		/// </summary>
		public static void PauseEvent(GameObject go)
		{
			if (!Enable)
				return;

			AkSoundEngine.PostEvent("PauseAll", go);
		}

		public static void ResumeEvent(GameObject go)
		{
			if (!Enable)
				return;

			AkSoundEngine.PostEvent("ResumeAll", go);
		}

		public static void PauseAll()
		{
			if (!Enable)
				return;

			PauseEvent(_BGMGameObject);
			PauseEvent(_BGVGameObject);
			PauseEvent(_AudioGameObject);
			PauseEvent(_Audio2DGameObject);
			PauseEvent(_StingerGameObject);
		}

		public static void ResumeAll()
		{
			if (!Enable)
				return;

			ResumeEvent(_BGMGameObject);
			ResumeEvent(_BGVGameObject);
			ResumeEvent(_AudioGameObject);
			ResumeEvent(_Audio2DGameObject);
			ResumeEvent(_StingerGameObject);
		}

		public static void PauseBGM()
		{
			if (!Enable)
				return;

			PauseEvent(_BGMGameObject);
		}

		public static void ResumeBGM()
		{
			if (!Enable)
				return;

			ResumeEvent(_BGMGameObject);
		}

		public static void PostTrigger(string name, GameObject go)
		{
			if (!Enable)
				return;

			AkSoundEngine.PostTrigger(name, go);
		}

		public static void StopAll(GameObject go)
		{
			if (!Enable)
				return;

			AkSoundEngine.StopAll(go);
		}

		public static void StopAll()
		{
			if (!Enable)
				return;

			AkSoundEngine.StopAll();
		}

		public static void SetRTPCValue(string name, double RTPCValue, GameObject go)
		{
			if (!Enable)
				return;

			AkSoundEngine.SetRTPCValue(name, (float)RTPCValue, go);
		}

		public static void ResetRTPCValue(string name, GameObject go)
		{
			if (!Enable)
				return;

			AkSoundEngine.ResetRTPCValue(name, go);
		}

		public static void SetSwitch(string switchGroup, string switchState, GameObject go)
		{
			if (!Enable)
				return;

			AkSoundEngine.SetSwitch(switchGroup, switchState, go);
		}

		public static void SetState(string stateGroup, string state)
		{
			if (!Enable)
				return;

			AkSoundEngine.SetState(stateGroup, state);
		}

		public static void UpdateListener(Vector3 pos, Vector3 dir, Vector3 up)
		{
			if (!Enable)
				return;

			// Skips the engine call when position, direction and up vector are all unchanged; the
			// engine takes direction, up, then position, for listener index 0.
			if (_ListenerPos == pos && _ListenerDir == dir && _ListenerUp == up)
				return;

			_ListenerPos = pos;
			_ListenerDir = dir;
			_ListenerUp = up;

			AkSoundEngine.SetListenerPosition(dir.x, dir.y, dir.z, up.x, up.y, up.z, pos.x, pos.y, pos.z, 0);
		}

		/// <summary>
		/// StopBGM runs before the Enable check; it checks Enable itself. After posting, the "None"
		/// BGM state is posted as an event.
		/// </summary>
		public static void PlayBGM(string name)
		{
			StopBGM();

			if (!Enable)
				return;

			if (!string.IsNullOrEmpty(name))
			{
				LastBGM = name;

				PostEvent(name, _BGMGameObject);
				SetBGMState("None");
				ForceUpdateIfPause();
				LogMan.BattleVerbose("Play BGM: {0}", name);
			}
		}

		public static void PlayBGM(string name, string defaultName)
		{
			//先停止老的BGM
			StopBGM();

			if (!Enable)
				return;

			if (!string.IsNullOrEmpty(name))
			{
				uint ret = AkSoundEngine.PostEvent(name, _BGMGameObject);

				// PostEvent returns 0 when the event could not be posted, which triggers the
				// fallback.
				if (ret == 0 && useDefaultBGM)
				{
					PostEvent(defaultName, _BGMGameObject);
				}

				SetBGMState("None");
				ForceUpdateIfPause();
			}
		}

		/// <summary>
		/// Writes 0 or 1 to the mute parameter, then forces a render in case the game is paused.
		/// </summary>
		public static void MuteBgm(bool mute)
		{
			SetGlobalRTPCValue(BgmVolumeID, mute ? 0 : 1);
			ForceUpdateIfPause();
			LogMan.BattleVerbose("mute the bgm volume {0}", Convert.ToString(mute));
		}

		public static void MuteSfx(bool mute)
		{
			SetGlobalRTPCValue(SfxVolumeID, mute ? 0 : 1);
			ForceUpdateIfPause();
			LogMan.BattleVerbose("mute the sfx volume {0}", Convert.ToString(mute));
		}

		public static void MuteVoice(bool mute)
		{
			SetGlobalRTPCValue(VoiceVolumeID, mute ? 0 : 1);
			ForceUpdateIfPause();
			LogMan.BattleVerbose("mute the voice volume {0}", Convert.ToString(mute));
		}

		public static void SetBgmVolume(float value)
		{
			SetGlobalRTPCValue(BgmVolumeControl, value);
			ForceUpdateIfPause();
		}

		public static void SetSfxVolume(float value)
		{
			SetGlobalRTPCValue(SfxVolumeControl, value);
			ForceUpdateIfPause();
		}

		public static void SetVoiceVolume(float value)
		{
			SetGlobalRTPCValue(VoiceVolumeControl, value);
			ForceUpdateIfPause();
		}

		/// <summary>
		/// The state name is posted as an event on the BGM object rather than set through SetState.
		/// </summary>
		public static void SetBGMState(string state)
		{
			if (!Enable)
				return;

			if (!string.IsNullOrEmpty(state))
			{
				PostEvent(state, _BGMGameObject);
			}
		}

		/// <summary>
		/// While the game reports paused, runs one LateUpdate with zero delta so the change is
		/// rendered right away; zero delta leaves the BGV interval count unchanged.
		/// </summary>
		private static void ForceUpdateIfPause() {
			if (Singleton<CALTAVIA.Game.Game>.Instance.IsPaused) LateUpdate(0f);
		}

		public static void StopBGM()
		{
			if (!Enable)
				return;

			LastBGM = null;
			StopAll(_BGMGameObject);
			LogMan.BattleVerbose("Stop BGM");
		}

		public static void PlayBGV(string name)
		{
			StopBGV();

			if (!Enable)
				return;

			if (!string.IsNullOrEmpty(name))
			{
				PostEvent(name, _BGVGameObject);
				ForceUpdateIfPause();
				LogMan.BattleVerbose("Play BGV: {0}", name);
			}
		}

		public static void PlayBGVAntiInterrupt(string name, GameObject target = null)
		{
			if (!Enable || !HasInitAudioEngine)
				return;

			// Requests are dropped while _hold is set; otherwise the target (or the BGV object) is
			// stopped and the new event is posted with an end-of-event callback, and a non-zero
			// result sets the hold that LateUpdate later releases.
			if (name == null) return;

			if (_hold) return;

			StopAll(target ?? _BGVGameObject);

			AKRESULT ret = (AKRESULT)AkSoundEngine.PostEvent(name, target ?? _BGVGameObject, (uint)AkCallbackType.AK_EndOfEvent, AntiInterruptCallBack, null);
			if (ret != 0)
				_hold = true;
		}

		public static void StopBGV()
		{
			if (!Enable)
				return;

			StopAll(_BGVGameObject);
			LogMan.BattleVerbose("Stop BGV");
		}

		public static void Play2DSound(string name)
		{
			if (!Enable)
				return;

			if (!string.IsNullOrEmpty(name))
			{
				PostEvent(name, _Audio2DGameObject);
				ForceUpdateIfPause();
				LogMan.BattleVerbose("Play 2D Sound: {0}", name);
			}
		}

		public static void Stop2DSound()
		{
			if (!Enable)
				return;

			// Stops 2D sounds by posting a "StopAll" event instead of calling the engine's
			// StopAll.
			PostEvent("StopAll", _Audio2DGameObject);
			LogMan.BattleVerbose("Stop 2D Sound");
		}

		public static void PlayStinger(string name)
		{
			if (!Enable)
				return;

			if (!string.IsNullOrEmpty(name))
			{
				// Stingers are posted as triggers on their own object, not as events.
				PostTrigger(name, _StingerGameObject);
				LogMan.BattleVerbose("Play Stinger: {0}", name);
			}
		}

		public static void SetGlobalRTPCValue(string name, float RTPCValue)
		{
			if (!Enable)
				return;

			// Sets the RTPC globally, with no game object.
			AkSoundEngine.SetRTPCValue(name, RTPCValue);
		}

		public static void Suspend()
		{
			if (!Enable)
				return;

			AKRESULT ret = AkSoundEngine.Suspend();

			LogMan.BattleVerbose("Wwise Suspend.");

			if (AKRESULT.AK_Success != ret)
			{
				LogMan.Error("Wwise failed to suspend!");
			}
		}

		public static void WakeUpFromSuspend()
		{
			if (!Enable)
				return;

			AKRESULT ret = AkSoundEngine.WakeupFromSuspend();

			LogMan.BattleVerbose("Wwise WakeUp.");

			if (AKRESULT.AK_Success != ret)
			{
				LogMan.Error("Wwise failed to wakeup!");
			}
		}

		/// <summary>
		/// Restarts the interval count each time the BGV event ends; other callback types are
		/// ignored.
		/// </summary>
		private static void AntiInterruptCallBack(object cookie, AkCallbackType type, object obj)
		{
			switch (type)
			{
				case AkCallbackType.AK_EndOfEvent:
					_startCount = true;
					_innerCount = 0;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Null until Init succeeds; every channel method posts to one of these.
		/// </summary>
		private static GameObject _BGMGameObject;
		private static GameObject _BGVGameObject;
		private static GameObject _AudioGameObject;
		private static GameObject _Audio2DGameObject;
		private static GameObject _StingerGameObject;
	}
}
