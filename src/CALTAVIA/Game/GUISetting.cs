/*
 * Builds the settings window with three tab pages and keeps its controls in step with shared
 * singletons such as SettingsMan, VIPMan, SDKMan and Os. OnInit wires each tab, switch and button
 * and opens the Basic page. OnShow then reads the stored values to redraw each switch as "on" or
 * "off", along with the preset highlight, the multi-choice rows and the check sprites. Most click
 * handlers flip one value and redraw only their own control. Preset and multi-choice picks redraw
 * the whole Advance page instead. OnHide logs the performance settings and asks SettingsMan to
 * save them.
 */
using CALTAVIA.Unity;
using System;
using System.IO;
using UnityEngine;
using Unique.Audio;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The nested enums serve as array positions, so each value's integer must match the order of
    /// the matching inspector arrays.
    /// </summary>
    public class GUISetting : GUIWindow
    {
        /// <summary>
        /// The integer of each value is the index into btnSettingTabs and goSettingTabs, so Others
        /// is page 2, the page gated by show_setting_specail_page.
        /// </summary>
        private enum SettingType
        {
            Basic,
            Advance,
            Others,
        }

        /// <summary>
        /// Built from a button's position in btnAdvaceTabs; OnClickAdvanceTabs maps each value to a
        /// GlobalSettingType.
        /// </summary>
        private enum AdvanceSettingType
        {
            Recommend,
            SavePower,
            Low,
            Medium,
            High,
            Custom
        }

        /// <summary>
        /// Position in binaryChoices and binaryChoiceSprites; SetBinaryChoiceValues and
        /// OnClickBinaryChoice both rely on AA, ShowFPS and OnlyShowRoleName being slots 0, 1 and
        /// 2.
        /// </summary>
        private enum BinaryChoiceType
        {
            AA,
            ShowFPS,
            OnlyShowRoleName,
        }

        /// <summary>
        /// Public because GUISettingMultiChoiceItem switches on it to decide which SettingsMan
        /// value a pick writes; the declared order also matches multiChoiceItems slots 0 to 4.
        /// </summary>
        public enum MultiChoiceType
        {
            Resoltion,
            MainCityPlayerCount,
            FPS,
            GFX,
            PostProcess,
        }

        /// <summary>
        /// Command that opens this window; the command id depends only on the isFight flag,
        /// choosing the battle id or the main-line id.
        /// </summary>
        public class Cmd : CmdBase
        {
            public Cmd(bool isFight) : base(isFight ? CmdID.CmdSettingAtBattle : CmdID.CmdSettingAtMainLine)
            {
            }
        }
        
        /// <summary>
        /// Indexed by SettingType: the button at position i shows page i of goSettingTabs.
        /// </summary>
        public Collider[] btnSettingTabs;
        public GameObject[] goSettingTabs;

        public UIButton btnClose;

        public UITransformStatus sfx;
        public UITransformStatus cut;
        public UITransformStatus vip;
        public UITransformStatus music;
        public UITransformStatus voice;
        public UITransformStatus vibrate;
        public UITransformStatus skill_gfx;
        public UITransformStatus recordGame;
        public UITransformStatus language;
        public UITransformStatus audio_language;
        public UITransformStatus quality_android;
        public Collider btn_quality_ios_low;
        public Collider btn_quality_ios_high;
        public Collider btn_quality_ios_medium;
        /// <summary>
        /// Must hold at least five rows, one per MultiChoiceType in declared order, because
        /// InitMultiChoiceValues and SetMultiChoiceValues index slots 0 to 4 directly.
        /// </summary>
        public GUISettingMultiChoiceItem[] multiChoiceItems;

        public Collider[] btnAdvaceTabs;
        public GameObject[] selectedAdvanceTabs;
        public Collider[] binaryChoices;
        public UISprite[] binaryChoiceSprites;

        public UILabel languageOff;
        public UILabel languageOn;

        public UILabel audioLanguageOff;
        public UILabel audioLanguageOn;

        public Collider btn_question;
        public Collider btn_guide;
        public Collider btn_notice;
        public Collider btn_forum;
        public UITransformStatus push;

        /// <summary>
        /// Filled by InitLanguageSettings on each show: On is the active language and Off the one
        /// the toggle switches to; either stays unset when no matching entry is found.
        /// </summary>
        private ConfLanguage languageOffConf;
        private ConfLanguage languageOnConf;
        private ConfAudioLanguage audioLanguageOffConf;
        private ConfAudioLanguage audioLanguageOnConf;

        //图鉴录制
        private bool recordGameOn = false;

        /// <summary>
        /// Toggle pattern shared by the sound handlers: flip the stored flag, redraw the switch,
        /// and tell AudioEngine to mute when the flag is now false.
        /// </summary>
        private void OnClickMusic(GameObject go)
        {
            Bean<SettingsMan>.Instance.MusicEnabled = !Bean<SettingsMan>.Instance.MusicEnabled;
            music.SetStatus(Bean<SettingsMan>.Instance.MusicEnabled ? "on" : "off", true);
            Unique.Audio.AudioEngine.MuteBgm(!Bean<SettingsMan>.Instance.MusicEnabled);
        }

        /// <summary>
        /// Mutes or unmutes before the click sound is played, so enabling effects gives audible
        /// feedback from the clicked object's UIButtonSound, while disabling plays nothing.
        /// </summary>
        private void OnClickSfx(GameObject go)
        {
            Bean<SettingsMan>.Instance.SoundEffectEnabled = !Bean<SettingsMan>.Instance.SoundEffectEnabled;
            Unique.Audio.AudioEngine.MuteSfx(!Bean<SettingsMan>.Instance.SoundEffectEnabled);
            sfx.SetStatus(Bean<SettingsMan>.Instance.SoundEffectEnabled ? "on" : "off", true);
            if (Bean<SettingsMan>.Instance.SoundEffectEnabled)
            {
                UIButtonSound btn = go.GetComponent<UIButtonSound>();
                if (null != btn) Unique.Audio.AudioEngine.Play2DSound(btn.soundName);
            }
        }

        private void OnClickVoice(GameObject go)
        {
            Bean<SettingsMan>.Instance.VoiceSoundEnabled = !Bean<SettingsMan>.Instance.VoiceSoundEnabled;
            voice.SetStatus(Bean<SettingsMan>.Instance.VoiceSoundEnabled ? "on" : "off", true);
            Unique.Audio.AudioEngine.MuteVoice(!Bean<SettingsMan>.Instance.VoiceSoundEnabled);
        }

        private void OnClickCut(GameObject go)
        {
            Bean<SettingsMan>.Instance.CutAnimationEnabled = !Bean<SettingsMan>.Instance.CutAnimationEnabled;
            cut.SetStatus(Bean<SettingsMan>.Instance.CutAnimationEnabled ? "on" : "off", true);
        }

        private void OnClickSkillGfx(GameObject go)
        {
        	Bean<SettingsMan>.Instance.SkillGfxOn = !Bean<SettingsMan>.Instance.SkillGfxOn;
            skill_gfx.SetStatus(Bean<SettingsMan>.Instance.SkillGfxOn ? "on" : "off", true);
        }
        
        private void OnClickVibrate(GameObject go)
        {
            Bean<SettingsMan>.Instance.Vibrate = !Bean<SettingsMan>.Instance.Vibrate;
            vibrate.SetStatus(Bean<SettingsMan>.Instance.Vibrate ? "on" : "off", true);
        }

        /// <summary>
        /// Recording state lives only in this window instance, not in SettingsMan; turning it on
        /// opens the CmdRecordGame view through UIMan and turning it off hides that view.
        /// </summary>
        private void OnClickRecordGame(GameObject go)
        {
            recordGameOn = !recordGameOn;
            recordGame.SetStatus(recordGameOn ? "on" : "off" , true);
            if (recordGameOn)
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdRecordGame));
            }
            else
            {
                //关闭界面
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdRecordGame);
            }
        }

        /// <summary>
        /// Only sends the inverse of the current VIP display flag to VIPMan; the vip switch is
        /// redrawn by OnSetVipShow from VIPMan's state, not here.
        /// </summary>
        private void OnClickVip(GameObject go)
        {
            Bean<VIPMan>.Instance.CommitSetVipShow(!Bean<VIPMan>.Instance.IsShowVIP());
        }

        private void OnSetVipShow()
        {
            vip.SetStatus(Bean<VIPMan>.Instance.IsShowVIP() ? "on" : "off", true);
        }

        /// <summary>
        /// Asks for confirmation before switching; the content key ends in the name of the target
        /// (off) language, and ChangeLanguage receives the answer.
        /// </summary>
        private void OnClickLanguage(GameObject go)
        {
            Singleton<VirtualUIMan>.Instance.ShowYesNoMessageOverLockUI(
                Locale.L("ui.language.setting.confirm.title"),
                Locale.L(string.Format("ui.language.setting.confirm.content.{0}", languageOffConf.name)),
                Locale.L("ui.language.setting.confirm.yes"),
                Locale.L("ui.language.setting.confirm.no"),
                ChangeLanguage);
        }

		/// <summary>
		/// Before switching voice language, checks each voice ConfAudio whose pckName contains the
		/// target suffix. If any such package is in neither the internal nor the external audio
		/// folder, an error is shown and nothing changes.
		/// </summary>
		private void OnClickAudioLanguage(GameObject go)
		{
            foreach(ConfAudio audio in Config.ReadFullDict<ConfAudio>().Values)
            {
                if (!audio.isVoice || !audio.pckName.Contains(audioLanguageOffConf.fileSuffix)) continue;

                // 判断配音资源存在
                if (!FileUtils.FileExists(Path.Combine(AppConfig.path.InternalAudioFolder, audio.pckName))
                    && !FileUtils.FileExists(Path.Combine(AppConfig.path.ExternalAudioFolder, audio.pckName)))
                {
                    Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(
                    Locale.L("ui.language.audio.switch.error"),
                    Locale.L("ui.language.setting.confirm.yes"),
                     null);

                    return;
                }
            }

            // 资源存在 则修改操作状态
            Bean<SettingsMan>.Instance.AudioLanguageId = audioLanguageOffConf.id;
            // "off" marks the off-labelled voice language as the selected one; the choice itself
            // is stored through AudioLanguageId just above.
            audio_language.SetStatus("off", true);
     
            // 提示操作成功
            Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(
                    Locale.L("ui.language.audio.switch.finish"),
                    Locale.L("ui.language.setting.confirm.yes"),
                    null);
        }
        
        /// <summary>
        /// Two-state switch over Os.DeviceQuality: Low becomes High with status "on", and any other
        /// quality becomes Low with status "off".
        /// </summary>
        private void OnClickQualityAndroid(GameObject go)
        {
            DeviceQuality quality = Os.DeviceQuality;
            // set to opposite quality
            bool qualityIsHigh = (quality == DeviceQuality.Low);
            Os.SetDeviceQuality(qualityIsHigh ? DeviceQuality.High : DeviceQuality.Low);
            quality_android.SetStatus(qualityIsHigh ? "on": "off", true);
        }

        /// <summary>
        /// Reads the current push flag once, then uses its inverse for the SDK call, the switch and
        /// the message. The message embeds the current server time in a localized date format.
        /// </summary>
        private void OnClickPsuh()
        {
            bool open = Bean<SDKMan>.Instance.GetRemotePushEnabled();
            Bean<SDKMan>.Instance.SetRemovePushEnabled(!open);
            
            push.SetStatus(!open ? "on" : "off", true);

            if (!open)
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui.setting.meldanix.push.on",Bean<TimeMan>.Instance.CurrentServerTime(Locale.L("ui.setting.meldanix.data.format"))));
            }
            else
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui.setting.meldanix.push.off", Bean<TimeMan>.Instance.CurrentServerTime(Locale.L("ui.setting.meldanix.data.format"))));
            }
        }
        
        /// <summary>
        /// The question, guide and notice buttons open their configured URL only when it is
        /// non-empty, so an unset address makes the button do nothing.
        /// </summary>
        private void OnClickMeldanixQuestion()
        {
            if (!string.IsNullOrEmpty(AppConfig.functionswitchconst.flmobile_question_url))
            {
                Application.OpenURL(AppConfig.functionswitchconst.flmobile_question_url);
            }
        }

        private void OnClickMeldanixGuide()
        {
            if (!string.IsNullOrEmpty(AppConfig.functionswitchconst.flmobile_guide_url))
            {
                Application.OpenURL(AppConfig.functionswitchconst.flmobile_guide_url);
            }
        }

        private void OnClickMeldanixNotice()
        {
            if (!string.IsNullOrEmpty(AppConfig.functionswitchconst.flomobile_notice_url))
            {
                Application.OpenURL(AppConfig.functionswitchconst.flomobile_notice_url);
            }
        }

        private void OnClickMeldanixForum()
        {
            Bean<SDKMan>.Instance.OpenNaverCafe();
        }

        /// <summary>
        /// Registers the Basic page handlers and is called from OnInit; the quality switch is made
        /// visible here unconditionally.
        /// </summary>
        private void InitBasicSetting()
        {
            EventDelegate.Add(btnClose.onClick, OnClickClose);

            UIEventListener.Get(sfx.gameObject).onClick = OnClickSfx;
            UIEventListener.Get(cut.gameObject).onClick = OnClickCut;
            UIEventListener.Get(music.gameObject).onClick = OnClickMusic;
            UIEventListener.Get(voice.gameObject).onClick = OnClickVoice;
            UIEventListener.Get(vibrate.gameObject).onClick = OnClickVibrate;
            UIEventListener.Get(recordGame.gameObject).onClick = OnClickRecordGame;

            UIEventListener.Get(skill_gfx.gameObject).onClick = OnClickSkillGfx;

            UIEventListener.Get(language.gameObject).onClick = OnClickLanguage;
			UIEventListener.Get(audio_language.gameObject).onClick = OnClickAudioLanguage;

            quality_android.SetActiveEx(true);
            
            UIEventListener.Get(quality_android.gameObject).onClick = OnClickQualityAndroid;
        }

        private void OnClickClose()
        {
            Finish(null, true);
        }

        /// <summary>
        /// Returns no animation for any UIViewAnimation request.
        /// </summary>
        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            return null;
        }

        /// <summary>
        /// Redraws the controls from stored state each time the window shows, so the switches
        /// follow SettingsMan and the other singletons rather than earlier clicks.
        /// </summary>
        protected override  void OnShow()
        {
            base.OnShow();
            
            sfx.SetStatus(Bean<SettingsMan>.Instance.SoundEffectEnabled ? "on" : "off", true);
            cut.SetStatus(Bean<SettingsMan>.Instance.CutAnimationEnabled ? "on" : "off", true);
            music.SetStatus(Bean<SettingsMan>.Instance.MusicEnabled ? "on" : "off", true);
            voice.SetStatus(Bean<SettingsMan>.Instance.VoiceSoundEnabled ? "on" : "off", true);
            vibrate.SetStatus(Bean<SettingsMan>.Instance.Vibrate ? "on" : "off", true);
            skill_gfx.SetStatus(Bean<SettingsMan>.Instance.SkillGfxOn ? "on" : "off", true);
            vip.gameObject.SetActiveEx(false); // VIP功能暂时隐藏起来。

            // 韩国的设置屏蔽流程设置.

            if(Bean<SDKMan>.Instance.IsKorea())  //韩国设置屏蔽掉视频相关设置 出角色图鉴 出图鉴录制设置
            {
                // When IsKorea is true the recording switch is hidden; otherwise it is shown only
                // if the device supports both replaykit recording and broadcasting.
                recordGame.SetActiveEx(false);
            }
            else
            {
                // 判断该设备是否支持这个功能
                bool bSupportReplaykit = Bean<ReplaykitMan>.Instance.IsSupportRelaykit();
                bool bSupportReplayBroadcast = Bean<ReplaykitMan>.Instance.IsSupportReplaykitBroadcast();
                LogMan.Info("support replaykit {0}", bSupportReplaykit);
                LogMan.Info("support broading {0}", bSupportReplayBroadcast);
                recordGame.SetActiveEx(bSupportReplaykit && bSupportReplayBroadcast);
            }
            
            // Status is set only on a visible switch, and it reflects this instance's recordGameOn
            // flag.
            if(recordGame.GetActiveSelfEx())
            {
                recordGame.SetStatus(recordGameOn ? "on" : "off", true);
            }

            SetMultiChoiceValues();
            SetBinaryChoiceValues();

            InitLanguageSettings();
            
            // The push switch is read only when a third tab exists and its page is enabled by
            // configuration.
            if (btnSettingTabs.Length > 2 && AppConfig.functionswitchconst.show_setting_specail_page)
            {
                push.SetStatus(Bean<SDKMan>.Instance.GetRemotePushEnabled() ? "on" : "off" , true);
            }


            // Shows "off" only for Low quality and "on" for any other quality, matching the states
            // OnClickQualityAndroid produces.
            quality_android.SetStatus(Os.DeviceQuality == DeviceQuality.Low ? "off" : "on" , true);
            

		}

        /// <summary>
        /// Each time the window hides, logs the performance settings and asks SettingsMan to save
        /// the global settings.
        /// </summary>
        protected override void OnHide()
        {
            Singleton<PerformanceSettingMan>.Instance.LogSettings();
            Bean<SettingsMan>.Instance.SaveGlobal();
        }

        /// <summary>
        /// The third tab is hidden unless show_setting_specail_page is set, and hidden tabs get no
        /// click handler. index is copied per iteration so each lambda keeps its own tab number.
        /// The Basic page is opened last, so the window starts on it.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            if(btnSettingTabs.Length > 2)
            {
                btnSettingTabs[2].SetActiveEx(AppConfig.functionswitchconst.show_setting_specail_page);
            }
            for (int i = 0; i < btnSettingTabs.Length; ++i)
            {
                if (!btnSettingTabs[i].GetActiveSelfEx()) continue;
                int index = i;
                btnSettingTabs[i].OnClick(() => OnClickSettingTabs((SettingType)index));
            }

            InitBasicSetting();
            InitAdvanceSetting();
            InitOthersSetting();

            OnClickSettingTabs(SettingType.Basic);
		}

        /// <summary>
        /// The language toggle appears only when exactly two languages exist: the one whose name
        /// equals the current locale becomes On and the other Off. With entries A and B and locale
        /// B, On is B and Off is A.
        /// </summary>
        private void InitLanguageSettings()
        {
            if (Config.languages.Count == 2)
            {
                language.SetActiveEx(true);
                foreach (ConfLanguage lang in Config.languages.Values)
                {
                    if (lang == null) continue;
                    if (lang.name.Equals(AppConfig.path_context.locale))
                    {
                        languageOnConf = lang;
                    }
                    else
                    {
                        languageOffConf = lang;
                    }
                }
                
                languageOn.SetTextEx(Locale.L(string.Format("ui.language.{0}.name", languageOnConf.name)));
                languageOff.SetTextEx(Locale.L(string.Format("ui.language.{0}.name", languageOffConf.name)));
                language.SetStatus("on", true);
            }
            else
            {
                language.SetActiveEx(false);
            }

            // With a single language there is no toggle, but languageOnConf is still looked up by
            // locale so the voice language check below can use it.
            if (languageOnConf == null && Config.languages.Count == 1)
            {
                if (Config.languages.ContainsKey(AppConfig.path_context.locale))
                {
                    languageOnConf = Config.languages[AppConfig.path_context.locale];
                }
                else
                {
                    LogMan.Log("Can't find ConfLanguage in Config.languages with locale:{0}", AppConfig.path_context.locale);
                }
            }

            // The voice toggle appears only when the active language allows exactly two voice
            // languages. Each ConfAudioLanguage whose fileSuffix differs from the current one is
            // assigned to Off, so the last such entry enumerated is kept.
            if (languageOnConf != null && languageOnConf.allowedVoiceLanguages.Length == 2)
            {
                audio_language.SetActiveEx(true);
                foreach (ConfAudioLanguage meta in Config.ReadFullDict<ConfAudioLanguage>().Values)
                {
                    if (meta == null) continue;
                    if (meta.fileSuffix.Equals(Bean<SettingsMan>.Instance.AudioLanguage()))
                    {
                        audioLanguageOnConf = meta;
                    }
                    else
                    {
                        audioLanguageOffConf = meta;
                    }
                }

                audioLanguageOff.SetTextEx(Locale.L(string.Format("ui.language.{0}.name", audioLanguageOffConf.fileSuffix)));
                audioLanguageOn.SetTextEx(Locale.L(string.Format("ui.language.{0}.name", audioLanguageOnConf.fileSuffix)));
                audio_language.SetStatus("on", true);
            }
            else
            {
                audio_language.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Wires preset tabs and check buttons by position, then fills the five multi-choice rows.
        /// The rows' option lists are set up here, while their selection is redrawn on each show.
        /// </summary>
        private void InitAdvanceSetting()
        {
            for (int i = 0; i < btnAdvaceTabs.Length; ++i)
            {
                int index = i;
                btnAdvaceTabs[i].OnClick(() => OnClickAdvanceTabs((AdvanceSettingType)index));
            }

            for (int i = 0; i < binaryChoices.Length; ++i)
            {
                int index = i;
                binaryChoices[i].OnClick(() => OnClickBinaryChoice(index));
            }

            InitMultiChoiceValues();
        }

        private void InitOthersSetting()
        {
            btn_question.OnClick(OnClickMeldanixQuestion);
            btn_guide.OnClick(OnClickMeldanixGuide);
            btn_notice.OnClick(OnClickMeldanixNotice);
            btn_forum.OnClick(OnClickMeldanixForum);
            push.OnClick(OnClickPsuh);
        }

        /// <summary>
        /// Shows only the page whose index equals the tab's SettingType value and hides all others.
        /// </summary>
        private void OnClickSettingTabs(SettingType type)
        {
            int t = (int)type;
            for (int i = 0; i < goSettingTabs.Length; ++i)
            {
                goSettingTabs[i].SetActiveEx(t == i);
            }
        }

        /// <summary>
        /// Applies the preset to SettingsMan, then redraws both the multi-choice rows and the check
        /// sprites from SettingsMan's values after the change.
        /// </summary>
        private void OnClickAdvanceTabs(AdvanceSettingType type)
        {
            switch (type)
            {
                case AdvanceSettingType.Recommend: Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.Default; break;
                case AdvanceSettingType.SavePower: Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.SavePower; break;
                case AdvanceSettingType.Low: Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.Low; break;
                case AdvanceSettingType.Medium: Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.Mid; break;
                case AdvanceSettingType.High: Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.High; break;
                case AdvanceSettingType.Custom: Bean<SettingsMan>.Instance.GlobalSetting = GlobalSettingType.Customize; break;
            }
            SetMultiChoiceValues();
            SetBinaryChoiceValues();
        }

        /// <summary>
        /// Highlights the preset tab whose position equals the integer of GlobalSetting, then
        /// selects in each row the index FindIndex picks for the stored value; the row order must
        /// follow MultiChoiceType.
        /// </summary>
        private void SetMultiChoiceValues()
        {
            int selectedIndex = 0;
            for (int i = 0; i < selectedAdvanceTabs.Length; ++i)
            {
                selectedAdvanceTabs[i].SetActive(i == (int)Bean<SettingsMan>.Instance.GlobalSetting);
            }

            selectedIndex = FindIndex(multiChoiceItems[0].Values, Bean<SettingsMan>.Instance.Resolution);
            multiChoiceItems[0].SetSelectedValue(selectedIndex);

            selectedIndex = FindIndex(multiChoiceItems[1].Values, Bean<SettingsMan>.Instance.MainCityPlayerCount);
            multiChoiceItems[1].SetSelectedValue(selectedIndex);

            selectedIndex = FindIndex(multiChoiceItems[2].Values, Bean<SettingsMan>.Instance.MaxFPSValue);
            multiChoiceItems[2].SetSelectedValue(selectedIndex);

            selectedIndex = FindIndex(multiChoiceItems[3].Values, Bean<SettingsMan>.Instance.ParticleSystemQuality);
            multiChoiceItems[3].SetSelectedValue(selectedIndex);

            selectedIndex = FindIndex(multiChoiceItems[4].Values, Bean<SettingsMan>.Instance.PostProcessorQuality);
            multiChoiceItems[4].SetSelectedValue(selectedIndex);
        }

        /// <summary>
        /// Scans for the first entry greater than value and returns the index just before it, or 0
        /// if that is the first entry. When none is greater, it returns the last index; a null or
        /// empty array gives 0. For values 30, 45, 60: 45 gives 1, 50 gives 1, 100 gives 2 and 10
        /// gives 0.
        /// </summary>
        private static int FindIndex(Metadata.SettingValue[] array, int value)
        {
            if (array == null)
            {
                return 0;
            }
            int lastIndex = 0;
            // lastIndex trails i by one because the iterator assigns it before i is incremented,
            // so after a full pass it holds the final index.
            for (int i = 0; i < array.Length; lastIndex = i, ++i)
            {
                if (array[i].value > value) return lastIndex;
            }
            return lastIndex;
        }

        /// <summary>
        /// Each row gets its option list from PerformanceSettingMan and SetPresettingToCustomTab as
        /// its refresh callback; only the resolution row gets an enable filter.
        /// </summary>
        private void InitMultiChoiceValues()
        {
            multiChoiceItems[0].Init(MultiChoiceType.Resoltion,
                Singleton<PerformanceSettingMan>.Instance.GetResolutions().ToArray(),
                SetPresettingToCustomTab,
                IsResolutionEnabled
            );
            multiChoiceItems[1].Init(MultiChoiceType.MainCityPlayerCount,
                Singleton<PerformanceSettingMan>.Instance.GetMainCityPlayerCount(),
                SetPresettingToCustomTab,
                null);
            multiChoiceItems[2].Init(MultiChoiceType.FPS,
                Singleton<PerformanceSettingMan>.Instance.GetFPS(),
                SetPresettingToCustomTab,
                null);
            multiChoiceItems[3].Init(MultiChoiceType.GFX,
                Singleton<PerformanceSettingMan>.Instance.GetParticleQuality(),
                SetPresettingToCustomTab,
                null);
            multiChoiceItems[4].Init(MultiChoiceType.PostProcess,
                Singleton<PerformanceSettingMan>.Instance.GetPostProcessors(),
                SetPresettingToCustomTab,
                null);
        }

        /// <summary>
        /// Enables a resolution equal to the original screen height or lower than it by more than
        /// 1e-6; larger ones are disabled. With OrgScreenHeight 1080, 720 gives a delta of 360 and
        /// is enabled, while 1440 gives -360 and is disabled.
        /// </summary>
        private bool IsResolutionEnabled(float resolution)
        {
            var delta = ResolutionAdjuster.OrgScreenHeight - resolution;
            return delta == 0 || delta > 1e-6f;
        }

        /// <summary>
        /// Anti-aliasing is stored as an int, and only the value 1 counts as on.
        /// </summary>
        private void SetBinaryChoiceValues()
        {
            binaryChoiceSprites[0].SetActiveEx(Bean<SettingsMan>.Instance.AntiAliasing == 1);
            binaryChoiceSprites[1].SetActiveEx(Bean<SettingsMan>.Instance.ShowFPS);
            binaryChoiceSprites[2].SetActiveEx(Bean<SettingsMan>.Instance.OnlyShowTitle);
        }

        /// <summary>
        /// Check buttons toggle their value and redraw only their own sprite; unlike the
        /// multi-choice rows, they leave the preset tab unchanged.
        /// </summary>
        private void OnClickBinaryChoice(int index)
        {
            switch ((BinaryChoiceType)index)
            {
                case BinaryChoiceType.AA:
                    // Any value other than 1 is treated as off, so it becomes 1; 1 becomes 0.
                    Bean<SettingsMan>.Instance.AntiAliasing = Bean<SettingsMan>.Instance.AntiAliasing == 1 ? 0 : 1;
                    binaryChoiceSprites[index].SetActiveEx(Bean<SettingsMan>.Instance.AntiAliasing == 1);
                    break;
                case BinaryChoiceType.ShowFPS:
                    Bean<SettingsMan>.Instance.ShowFPS = !Bean<SettingsMan>.Instance.ShowFPS;
                    binaryChoiceSprites[index].SetActiveEx(Bean<SettingsMan>.Instance.ShowFPS);
                    break;
                case BinaryChoiceType.OnlyShowRoleName:
                    Bean<SettingsMan>.Instance.OnlyShowTitle = !Bean<SettingsMan>.Instance.OnlyShowTitle;
                    binaryChoiceSprites[index].SetActiveEx(Bean<SettingsMan>.Instance.OnlyShowTitle);
                    break;
            }
        }

        /// <summary>
        /// Passed to every multi-choice row, so picking any option moves the preset to Custom and
        /// redraws the whole Advance page.
        /// </summary>
        private void SetPresettingToCustomTab()
        {
            OnClickAdvanceTabs(AdvanceSettingType.Custom);
        }

        /// <summary>
        /// Confirmation callback from OnClickLanguage; on yes it marks the switch "off" and hands
        /// the off language's name to LangSelector.
        /// </summary>
        private void ChangeLanguage(bool isConfirm)
        {
            if (!isConfirm) return;

            language.SetStatus("off", true);

            LangSelector.Instance.ChangeGameLocale(languageOffConf.name);
        }
    }
}
