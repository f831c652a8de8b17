/*
 * Holds player settings in two save objects that share the file name "game.save". dataSaveGlobal
 * is loaded by ReadGlobal and written with WriteGlobal. dataSaveLocal is reloaded on every role
 * login, dropped on logout, and written with WriteLocal. Properties wrap fields of those objects,
 * and their setters differ in what they do: some save and raise OnSettingChanged, some only save,
 * and the performance ones only notify once PerformanceSettingsInited is true. Several getters and
 * setters dereference the data without a null check, so ReadGlobal has to run before global
 * settings are used, and local settings need a logged-in role.
 */
using System.Collections.Generic;
using System.Linq; 

namespace CALTAVIA
{	
	public class SettingsMan : Bean<SettingsMan>
	{
		/// <summary>
		/// Raised through NotifySettingChanged after most setting changes. It is not raised on
		/// reads or on the lazy creation of save objects.
		/// </summary>
		public FFAction OnSettingChanged;

        public DataSaveLocal dataSaveLocal;
        public DataSaveGlobal dataSaveGlobal;
        /// <summary>
        /// The same name serves both save objects; the WriteLocal or WriteGlobal call chooses which
        /// store the file goes to.
        /// </summary>
        public const string savefile = "game.save";
		
		/// <summary>
		/// On each role login the local settings are reloaded from disk. On logout they are
		/// discarded so the next role does not inherit them.
		/// </summary>
		public override void OnInit()
		{
			UserMan userMan = Bean<UserMan>.Instance;
			userMan.OnRoleBasicLoginSuccess += OnRoleBasicLoginSuccess;
			userMan.OnUserLogout += OnUserLogout;	
		}

		/// <summary>
		/// Does nothing while no local settings are loaded, for example after logout. Otherwise it
		/// replaces them with a default object, writes that to disk and notifies.
		/// </summary>
		public void ClearLocalSetting()
		{
			if (dataSaveLocal != null)
			{
                dataSaveLocal = new DataSaveLocal();
                SaveLocal();
				NotifySettingChanged();
			}
		}

		public DataChatSetting ChatSetting
		{
			get
			{
				// The getter creates an empty local object on demand but does not save it. The
				// setter below has no such guard and needs local data to exist.
				if(dataSaveLocal == null)
				{
					dataSaveLocal = new DataSaveLocal();
                }
				return dataSaveLocal.chatSetting;
			}
			set
			{
				dataSaveLocal.chatSetting = value;
				SaveLocal();
				NotifySettingChanged();
			}
		}
        
        public DataSaveFight Fight
        {
            get
            {
                if (dataSaveLocal == null)
                {
                    dataSaveLocal = new DataSaveLocal();
                }
                return dataSaveLocal.fight;
            }
        }

		/// <summary>
		/// The performance properties that follow change only the in-memory global object. They
		/// notify only after PerformanceSettingsInited is true and never call SaveGlobal, so the
		/// values persist only when a later SaveGlobal or SaveAll runs. When global data is
		/// missing, reads return defaults and writes are ignored.
		/// </summary>
		public int MainCityPlayerCount
		{
			get
			{
				if (dataSaveGlobal != null)
				{
					return dataSaveGlobal.mainCityPlayerCount;
				}
				return 0;
			}
			set
			{
				if (dataSaveGlobal != null)
				{
					dataSaveGlobal.mainCityPlayerCount = value;
					if (PerformanceSettingsInited)
						NotifySettingChanged();
				}
			}
		}

		/// <summary>
		/// Caps a bundle's requested quality by the particle quality setting. A setting of 0 leaves
		/// the request unchanged. Settings 1 and 2 cap at 0, 3 caps at 1, and 4 or more cap at 2.
		/// For example, a setting of 3 with a request of 2 returns 1. A negative setting also falls
		/// under the "&lt; 3" branch and caps at 0.
		/// </summary>
		public int GetBundleQuality(int quality)
		{
			int currQuality = ParticleSystemQuality;
			if (currQuality == 0)
				return quality;

			int suitableQuality = 2;
			if (currQuality < 3)
				suitableQuality = 0;
			else if (currQuality < 4)
				suitableQuality = 1;
			else
				suitableQuality = 2;

			return FFMathf.Min(suitableQuality, quality);
		}

		public int ParticleSystemQuality
		{
			get
			{
				if(dataSaveGlobal != null)
				{
					return dataSaveGlobal.particleSystemQuality;
				}
				return 0;
			}
			set
			{
				if (dataSaveGlobal != null)
				{
					dataSaveGlobal.particleSystemQuality = value;
					if (PerformanceSettingsInited)
						NotifySettingChanged();
				}
			}
		}

		public int AntiAliasing
		{
			get
			{
				if (dataSaveGlobal != null)
				{
					return dataSaveGlobal.antiAliasing;
				}
				return 0;
			}
			set
			{
				if (dataSaveGlobal != null)
				{
					dataSaveGlobal.antiAliasing = value;
					if (PerformanceSettingsInited)
						NotifySettingChanged();
				}
			}
		}
		public bool PostProcessorForScene
		{
			get
			{
				// Maps the stored quality through the settingconst table. Scene post-processing is
				// on only when the mapped value is 2. The animation check below is true for any
				// nonzero value, so scene-on implies anim-on.
				return Config.settingconst.postProcessorQuality.GetValue(PostProcessorQuality) == 2;
			}
		}
		public bool PostProcessorForAnim
		{
			get
			{
				return Config.settingconst.postProcessorQuality.GetValue(PostProcessorQuality) != 0; // 0：不启用后处理
			}
		}

		public int PostProcessorQuality
		{
			get
			{
				if (dataSaveGlobal != null)
				{
					return dataSaveGlobal.postProcessorQuality;
				}
				return 0;
			}
			set
			{
				if (dataSaveGlobal != null)
				{
					dataSaveGlobal.postProcessorQuality = value;
					if (PerformanceSettingsInited)
						NotifySettingChanged();
				}
			}
		}

		public bool ShowFPS
		{
			get { 
				if (dataSaveGlobal != null)
				{
					return dataSaveGlobal.showFPS;
				}
				return false;
			}
			set { 
				if (dataSaveGlobal != null)
				{
					dataSaveGlobal.showFPS = value;
					if (PerformanceSettingsInited)
						NotifySettingChanged();
				}
			}
		}

		public int MaxFPSValue
		{
			get
			{ 
				if (dataSaveGlobal != null)
				{
					return dataSaveGlobal.maxFPSValue;
				}
				// Falls back to 30 rather than 0 when global settings are not loaded.
				return 30;
			}
			set
			{ 
				if (dataSaveGlobal != null)
				{
					dataSaveGlobal.maxFPSValue = value;
					if (PerformanceSettingsInited)
						NotifySettingChanged();
				}
			}
		}

		public int Resolution
		{
			get
			{
				if (dataSaveGlobal != null)
				{
					return dataSaveGlobal.resolution;
				}
				return 0;
			}
			set
			{
				if (dataSaveGlobal != null)
				{
					dataSaveGlobal.resolution = value;
					if (PerformanceSettingsInited)
						NotifySettingChanged();
				}
			}
		}

		public GlobalSettingType GlobalSetting
		{
			get
			{
				if (dataSaveGlobal != null)
				{
					return dataSaveGlobal.globalSetting;
				}
				return GlobalSettingType.Default;
			}
			set
			{
				if (dataSaveGlobal != null)
				{
					dataSaveGlobal.globalSetting = value;
					// Storing Customize raises no notification. Any other preset notifies once
					// performance settings are initialized.
					if (PerformanceSettingsInited && dataSaveGlobal.globalSetting != GlobalSettingType.Customize)
						NotifySettingChanged();
				}
			}
		}

		public bool OnlyShowTitle
		{
			get
			{
				if (dataSaveGlobal != null)
				{
					return dataSaveGlobal.onlyShowTitle;
				}
				return false;
			}
			set
			{
                if (dataSaveGlobal != null)
				{
					dataSaveGlobal.onlyShowTitle = value;
					if (PerformanceSettingsInited)
						NotifySettingChanged();
				}
			}
		}

		public int ShadowQuality
		{
			get
			{
				if (dataSaveGlobal != null)
				{
					return dataSaveGlobal.shadowQuality;
				}
				return 0;
			}
			set
			{
				if (dataSaveGlobal != null)
				{
					dataSaveGlobal.shadowQuality = value;
					if (PerformanceSettingsInited)
						NotifySettingChanged();
				}
			}
		}

		public bool PerformanceSettingsInited
		{
			get
			{
				if (dataSaveGlobal != null)
				{
					return dataSaveGlobal.performanceSettingInited;
				}
				return false;
			}
			set
			{
                if (dataSaveGlobal != null)
				{
					dataSaveGlobal.performanceSettingInited = value;
                    // Notifies on every assignment, whatever the old value. It does not save.
                    // Setting it to true opens the gate that lets the other performance setters
                    // notify.
                    NotifySettingChanged();
				}
			}
		}

		/// <summary>
		/// Both speed indexes notify but do not save. They reach disk only when a later SaveLocal
		/// or SaveAll writes the whole local object. Writes are ignored while logged out.
		/// </summary>
		public int PVPSpeedIndex
		{
			get
			{
				if (dataSaveLocal != null)
				{
					return dataSaveLocal.PVPSpeedIndex;
				}
				return 0;
			}
			set
			{
				if (dataSaveLocal != null)
				{
					dataSaveLocal.PVPSpeedIndex = value;					
                    NotifySettingChanged();
				}
			}
		}

		public int PVESpeedIndex
		{
			get
			{
				if (dataSaveLocal != null)
				{
					return dataSaveLocal.PVESpeedIndex;
				}
				return 0;
			}
			set
			{
				if (dataSaveLocal != null)
				{
					dataSaveLocal.PVESpeedIndex = value;
					NotifySettingChanged();
				}
			}
		}

		public bool MusicEnabled
		{
            get
            {
                // The getter returns false when global data is absent. The setter has no null
                // check, so it needs ReadGlobal to have run.
                return dataSaveGlobal != null && dataSaveGlobal.play_music;
            }

			set
			{
                dataSaveGlobal.play_music = value;
				SaveGlobal();
				NotifySettingChanged();
			}
		}

		public bool SoundEffectEnabled
		{
			get
			{
                return dataSaveGlobal != null && dataSaveGlobal.play_sound_effect;
			}
			
			set
			{
                dataSaveGlobal.play_sound_effect = value;
				SaveGlobal();
				NotifySettingChanged();
			}
		}

		public bool VoiceSoundEnabled
		{
			get
			{
                return dataSaveGlobal != null && dataSaveGlobal.play_voice_sound;
			}
			
			set
			{
                dataSaveGlobal.play_voice_sound = value;
				SaveGlobal();
				NotifySettingChanged();
			}
		}

		public bool CutAnimationEnabled
		{
			get
			{
				// This and the following global flags read and write without null checks, so
				// ReadGlobal must have run before they are touched.
				return dataSaveGlobal.play_cut_animation;
			}
			
			set
			{
                dataSaveGlobal.play_cut_animation = value;
				SaveGlobal();
				NotifySettingChanged();
			}
		}

		public bool SetCutAnimationOn
		{
			get
			{
				return dataSaveGlobal.set_play_cut_animation_on;
			}
			
			set
			{
                dataSaveGlobal.set_play_cut_animation_on = value;
				SaveGlobal();
				NotifySettingChanged();
			}
		}

		public bool FirstCGPlayed
		{
			get
			{
				return dataSaveGlobal.firstCGMoviePlayed;
			}
			
			set
			{
                dataSaveGlobal.firstCGMoviePlayed = value;
				SaveGlobal();
				NotifySettingChanged();
			}
		}

        public bool AllowLoadResidentBundles
		{
            get
            {
                // Always false in the editor. On device, both the saved flag and the boot config's
                // cache_common_ui must be true. The setter saves but does not notify.
                if (PlatformInfo.IsEditor) return false;
                return dataSaveGlobal.loadResidentBundles && AppConfig.boot.cache_common_ui;
            }
			
			set
			{
                dataSaveGlobal.loadResidentBundles = value;
				SaveGlobal();
			}
		}

        public bool DEBUG_PrintBundleLoadLog
        {
            get
            {
                // Saved on change but raises no notification.
                return dataSaveGlobal.DEBUG_PrintLog;
            }

            set
            {
                dataSaveGlobal.DEBUG_PrintLog = value;
                SaveGlobal();
            }
        }
        
	    public string LastLoginRoleName
        {
            get { return dataSaveGlobal.lastLoginRoleName; }
            set
            {
                dataSaveGlobal.lastLoginRoleName = value;
                SaveGlobal();
            }
        }

        public int FurnaceSettingOption
        {
            // The local getter and setter need a logged-in role. The setter only saves, with no
            // notification.
            get { return dataSaveLocal.furnace_setting_option; }
            set
            {
                dataSaveLocal.furnace_setting_option = value;
                SaveLocal();
            }
        }

        public bool PatchDownloadOnlyWifi
        {
            get
            {
                return dataSaveGlobal.patch_download_only_wifi;
            }

            set
            {
                dataSaveGlobal.patch_download_only_wifi = value;
                SaveGlobal();
            }
        }

        public List<KeyValuePair<int, int>> LoginedServersId
        {
            // The first read creates an empty list and stores it in the global object without
            // saving it. Each entry pairs a server id with the role level recorded by
            // AddLoginedServer.
            get { return dataSaveGlobal.loginedServersId ?? (dataSaveGlobal.loginedServersId = new List<KeyValuePair<int, int>>()); }
            set
            {
                dataSaveGlobal.loginedServersId = value;
                SaveGlobal();
                NotifySettingChanged();
            }
        }
		public long ChargeFirstAwardGetTime
        {
			// Each local field in this group both saves and notifies when set, and it needs local
			// data to exist, meaning after role login.
			get { return dataSaveLocal.chargeFirstAwardGetTime; }
			set {
				dataSaveLocal.chargeFirstAwardGetTime = value;
				SaveLocal();
				NotifySettingChanged();
			}
        }
        public long LastEnterGroupBuyingTime
        {
            get { return dataSaveLocal.openGroupBuyingTime; }
            set
            {
                dataSaveLocal.openGroupBuyingTime = value;
                SaveLocal();
                NotifySettingChanged();
            }
        }
		public bool ChargeFirstOpened
        {
			get { return dataSaveLocal.chargeFirstOpened; }
            set
            {
                dataSaveLocal.chargeFirstOpened = value;
                SaveLocal();
                NotifySettingChanged();
            }
        }
		public bool ChargeFirstDungeonCompleted
        {
            get { return dataSaveLocal.chargeFirstDungeonCompleted; }
            set
            {
                dataSaveLocal.chargeFirstDungeonCompleted = value;
                SaveLocal();
                NotifySettingChanged();
            }
        }
        public bool FactionWarEnrollOpen
        {
            get { return dataSaveLocal.factionWarEnrollOpen; }
            set
            {
                dataSaveLocal.factionWarEnrollOpen = value;
                SaveLocal();
                NotifySettingChanged();
            }
        }
        public bool CellphoneBindViewed
        {
            get { return dataSaveLocal.cellphoneBindViewed; }
            set
            {
                dataSaveLocal.cellphoneBindViewed = value;
                SaveLocal();
                NotifySettingChanged();
            }
        }
        public long ShowFactionFortuneDungeonTime
        {
            get { return dataSaveLocal.showFactionFortuneDungeonTime; }
            set
            {
                dataSaveLocal.showFactionFortuneDungeonTime = value;
                SaveLocal();
                NotifySettingChanged();
            }
        }
        public long LastLoginTime
        {
            get { return dataSaveLocal.lastLoginTime; }
            set
            {
                dataSaveLocal.lastLoginTime = value;
                SaveLocal();
                NotifySettingChanged();
            }
        }
        public long LastVipWeeklyGiftTime
        {
            get { return dataSaveLocal.lastVipWeeklyGiftTime; }
            set
            {
                // This setter and the arena flag below save without raising OnSettingChanged.
                dataSaveLocal.lastVipWeeklyGiftTime = value;
                SaveLocal();
            }
        }

        public bool TodayTopArenaNotifyViewed
        {
            get { return dataSaveLocal.todayTopArenaNotifyViewed; }
            set
            {
                dataSaveLocal.todayTopArenaNotifyViewed = value;
                SaveLocal();
            }
        }

        /// <summary>
        /// Write-only. It updates both the saved locale and the runtime path context. AudioLanguage
        /// reads the runtime copy when no voice language is saved.
        /// </summary>
        public string Locale
        {
            set
            {
                dataSaveGlobal.locale = value;
                AppConfig.path_context.locale = value;
                SaveGlobal();
            }
        }

        public int StockDay
        {
            // The stock fields only save on change and require loaded local settings.
            get { return dataSaveLocal.stockDay; }
            set
            {
                dataSaveLocal.stockDay = value;
                SaveLocal();
            }
        }
        public int StockNewslastHours
        {
            get { return dataSaveLocal.stockNewslastHours; }
            set
            {
                dataSaveLocal.stockNewslastHours = value;
                SaveLocal();
            }
        }


	    /// <summary>
	    /// Removes the first entry for this server id, then re-adds it at the end when the role has
	    /// a career. The most recent login therefore sits at the tail. For example, [(5,30),(7,12)]
	    /// with a login to server 5 at level 31 becomes [(7,12),(5,31)]. A role with careerId 0
	    /// only loses its old entry.
	    /// </summary>
	    public void AddLoginedServer(ConfServerMultipleLanguage lastServer, DataRoleRun roleInfo)
        {
            int index = LoginedServersId.FindIndex(o => o.Key == lastServer.serverid);
            if (-1 != index)
            {
                LoginedServersId.RemoveAt(index);
            }
            if (roleInfo.careerId > 0)
            {
                LoginedServersId.Add(new KeyValuePair<int, int>(lastServer.serverid, roleInfo.level));
            }
            SaveGlobal();
            NotifySettingChanged();
        }

        public bool IsNewbieBattle1Finished(DataServer data)
        {
            // The first history record that matches user, server and zone decides the result. A
            // null server, no history or no match returns false.
            if (data == null || dataSaveGlobal.tutorial_history == null) return false;

            for (int i = 0, count = dataSaveGlobal.tutorial_history.Count; i < count; ++i)
            {
                DataSaveTutorial tutorial = dataSaveGlobal.tutorial_history[i];
                if (
                    tutorial.user_id == data.userid
                    && tutorial.server_id == data.serverid
                    && tutorial.zone_id == data.zoneid
                    )
                    return tutorial.newbie_battle_1_finshed;
            }

            return false;
        }

        public void SetNewBieBattle1Finished(DataServer data, bool isFinished)
        {
            if (data == null) return;
            if (dataSaveGlobal.tutorial_history == null)
                dataSaveGlobal.tutorial_history = new List<DataSaveTutorial>();

            // If the player already has a record, it is updated in place, saved and notified. A
            // new record is added only when marking the battle finished, so clearing the flag for
            // an unknown player writes nothing.
            for (int i = 0, count = dataSaveGlobal.tutorial_history.Count; i < count; ++i)
            {
                DataSaveTutorial tutorial = dataSaveGlobal.tutorial_history[i];
                if (
                    tutorial.user_id == data.userid
                    && tutorial.server_id == data.serverid
                    && tutorial.zone_id == data.zoneid
                    )
                {
                    tutorial.newbie_battle_1_finshed = isFinished;
                    SaveGlobal();
                    NotifySettingChanged();
                    return;
                }
            }

            if (isFinished)
            {
                dataSaveGlobal.tutorial_history.Add(new DataSaveTutorial()
                {
                    server_id = data.serverid,
                    user_id = data.userid,
                    zone_id = data.zoneid,
                    newbie_battle_1_finshed = isFinished
                });
                SaveGlobal();
                NotifySettingChanged();
            }
        }
		public void SetSkillCasted(int skillID)
		{
            // Fight creates the local object when missing, so this is null only if that object has
            // no fight data. Saving and notifying happen even when nothing was recorded.
            if(this.Fight != null)
                this.Fight.SetSkillCasted(skillID);
			SaveLocal();
			NotifySettingChanged();
		}
		public bool FirstTimeToCastSkill(int skillID)
		{
            // With no fight data every skill counts as cast for the first time.
            if (this.Fight != null)
                return this.Fight.FirstTimeToCastSkill(skillID);
            else
                return true;
		}

		public FightStatus GetFightStatus()
        {
            // Falls back to Manual when there is no fight data to read.
            if (this.Fight != null)
                return this.Fight.GetFightStatus();
            else
                return FightStatus.Manual;
        }

		public void SetFightStatus(FightStatus status)
		{
            if (this.Fight != null)
                this.Fight.SetFightStatus(status);
			SaveLocal();
			NotifySettingChanged();
        }

        /// <summary>
        /// Kept only in memory and never saved, so it returns to true on every run.
        /// </summary>
        bool unloadUIAssetBundle = true;
        public bool UnloadUIAssetBundle
        {
            get { return unloadUIAssetBundle; }
            set { unloadUIAssetBundle = value; }
        }

        public bool QualitySettingOn
        {
            get
            {
                // A missing global object reads as off. Writes are then ignored, with nothing
                // saved or notified.
                if (dataSaveGlobal != null) return dataSaveGlobal.qualitySettingOn;
                else return false;
            }
            set
            {
                if (dataSaveGlobal != null)
                {
                    dataSaveGlobal.qualitySettingOn = value;
                    SaveGlobal();
                    NotifySettingChanged();
                }
            }
        }

        public DeviceQuality DeviceQualitySetting
        {
            get
            {
                // Defaults to High when global settings are not loaded.
                if (dataSaveGlobal != null) return dataSaveGlobal.deviceQualitySetting;
                else return DeviceQuality.High;
            }
            set
            {
                if (dataSaveGlobal != null)
                {
                    dataSaveGlobal.deviceQualitySetting = value;
                    SaveGlobal();
                    NotifySettingChanged();
                }
            }
        }

        public bool SkillGfxOn
        {
            get
            {
                // Stored inverted as skill_gfx_off, so a stored false reads as effects on. A
                // missing global object also reads as on.
                if (dataSaveGlobal != null) return !dataSaveGlobal.skill_gfx_off;
                else return true;
            }
            set
            {
                if (dataSaveGlobal != null)
                {
                    dataSaveGlobal.skill_gfx_off = !value;
                    SaveGlobal();
                    NotifySettingChanged();
                }
            }
        }
        public bool Vibrate
        {
            get
            {
                // This and the following global options save and notify only when global data
                // exists. Otherwise reads give false or 0 and writes are ignored.
                return dataSaveGlobal != null && dataSaveGlobal.play_vibrate;
            }
            set
            {
                if (dataSaveGlobal != null)
                {
                    dataSaveGlobal.play_vibrate = value;
                    SaveGlobal();
                    NotifySettingChanged();
                }
            }
        }

        public bool OverrideAutoUpdateSetting
        {
            get
            {
                return dataSaveGlobal != null && dataSaveGlobal.override_auto_update_setting;
            }
            set
            {
                if (dataSaveGlobal != null)
                {
                    dataSaveGlobal.override_auto_update_setting = value;
                    SaveGlobal();
                    NotifySettingChanged();
                }
            }
        }

        public int AutoUpdateMode
        {
            get
            {
                return dataSaveGlobal != null ? dataSaveGlobal.auto_update_mode : 0;
            }
            set
            {
                if (dataSaveGlobal != null)
                {
                    dataSaveGlobal.auto_update_mode = value;
                    SaveGlobal();
                    NotifySettingChanged();
                }
            }
        }

        // 登录环节的服务器列表切换
        public int ServerListMode
        {
            get
            {
                return dataSaveGlobal != null ? dataSaveGlobal.serverListMode : 0;
            }
            set
            {
                if (dataSaveGlobal != null)
                {
                    dataSaveGlobal.serverListMode = value;
                    SaveGlobal();
                    NotifySettingChanged();
                }
            }
        }

        void NotifySettingChanged()
        {
            // The null check lets changes happen before any listener has subscribed.
            if (OnSettingChanged != null)
                OnSettingChanged();
        }

        // 玩家登陆后都会调用
        void OnRoleBasicLoginSuccess(NetRoleData roledata)
        {
            // Replaces local settings with the copy on disk for the role that just logged in.
            ReadLocal();
        }
        void OnUserLogout()
        {
            // After this, null-checked getters return defaults, while ChatSetting and Fight
            // recreate an empty unsaved object.
            dataSaveLocal = null;
        }

        public void ReadLocal()
        {
            object dataobj = GameSaveLoader.ReadLocal(GameSaveType.Setting, savefile);
            if (dataobj != null)
            {
                // A stored object of another type gives null here and leaves local settings null.
                // Only a null read result falls back to a fresh object.
                dataSaveLocal = dataobj as DataSaveLocal;
            }
            else
            {
                dataSaveLocal = new DataSaveLocal();
            }
        }

        public void SaveLocal()
        {
            GameSaveLoader.WriteLocal(dataSaveLocal, GameSaveType.Setting, savefile);
        }

        public void SaveGlobal()
        {
            GameSaveLoader.WriteGlobal(dataSaveGlobal, GameSaveType.Setting, savefile);
        }

        public void SaveAll()
        {
            SaveLocal();
            SaveGlobal();
        }

        public void ReadGlobal()
        {
            // If nothing is read, an already loaded global object is kept. A fresh default is
            // created only when none exists or the stored object is the wrong type.
            object dataobj = GameSaveLoader.ReadGlobal(GameSaveType.Setting, savefile);
            if(dataobj != null)
            {
                dataSaveGlobal = dataobj as DataSaveGlobal;
                if (dataSaveGlobal != null)
                {
                    // Ensures the patch info dictionary exists on loaded data so later users need
                    // not test for null.
                    if (dataSaveGlobal.patch_package_info == null)
                        dataSaveGlobal.patch_package_info = new Dictionary<string, DataSavePatchInfo>();
                }
            }

            if(dataSaveGlobal == null)
            {
                dataSaveGlobal = new DataSaveGlobal();
            }
        }

	    public string AudioLanguage()
        {
            // A saved voice language id is tried first. The false argument is passed for this
            // lookup, and true for the locale fallback below.
            var audioLanguage = Config.Get<ConfAudioLanguage>(dataSaveGlobal.voiceLanguageId, false);
            if(audioLanguage != null) return audioLanguage.fileSuffix;

            // 使用客户端选择的语言
            var curLocale = AppConfig.path_context.locale;
            ConfLanguage lang;
            // Falls back to the current locale's default Wwise language. The method logs and then
            // throws if the locale is not configured or its language id has no audio entry.
            if (Config.languages.TryGetValue(curLocale, out lang))
            {
                var suffix = Config.Get<ConfAudioLanguage>(lang.defaultWwiseLanguage, true);
                if (suffix != null) return suffix.fileSuffix;

                var err = string.Format("Invalid audiolanguage id:{0}, curLocale:{1}", lang.defaultWwiseLanguage, curLocale);
                LogMan.Error(err);
                throw new System.Exception(err);
            }

            var err1 = string.Format("curLocale is:{0}, but languages don't have it:{1}", curLocale, string.Join("|", Config.languages.Keys.ToArray()));
            LogMan.Error(err1);
            throw new System.Exception(err1);
        }

        public int AudioLanguageId
        {
            // The value read first by AudioLanguage. Setting it saves but does not notify.
            get { return dataSaveGlobal.voiceLanguageId; }
            set
            {
                dataSaveGlobal.voiceLanguageId = value;
                SaveGlobal();
            }
        }

        public long DailyGiftTime
        {
            get
            {
                // The daily gift getters return 0 while logged out. Their setters need local data
                // and only save.
                if (dataSaveLocal == null) { return 0; }
                return dataSaveLocal.dailyGiftTime;
            }
            set
            {
                dataSaveLocal.dailyGiftTime = value;
                SaveLocal();
            }
        }

        public int DailyGiftId
        {
            get
            {
                if (dataSaveLocal == null) { return 0; }
                return dataSaveLocal.dailyGiftId;
            }
            set
            {
                dataSaveLocal.dailyGiftId = value;
                SaveLocal();
            }
        }

        public long DailyGiftDuration
        {
            get
            {
                if (dataSaveLocal == null) { return 0; }
                return dataSaveLocal.dailyGiftDuration;
            }
            set
            {
                dataSaveLocal.dailyGiftDuration = value;
                SaveLocal();
            }
        }
    }
}
