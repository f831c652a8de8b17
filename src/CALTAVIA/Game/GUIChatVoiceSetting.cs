/*
 * Lets the player toggle automatic voice playback per chat channel, a Wi-Fi-only playback option,
 * and a voice gender chosen with radio buttons. Each toggle handler reads the chat setting from
 * SettingsMan, flips one field and assigns the object back to SettingsMan.ChatSetting. While the
 * window is shown it listens to OnSettingChanged; each event marks the window as changed and
 * redraws it. When the window hides after at least one such event, a save notice is shown once.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIChatVoiceSetting : GUIWindow
    {
        public ButtonItem guild;
        public ButtonItem team;
        public ButtonItem pri;
        public ButtonItem cross;
        public ButtonItem wedding;
        public UITransformStatus wifi;

        public Collider closeButton;

        /// <summary>
        /// Pairs a radio button with its selected marker. The array index is the Gender value that
        /// the button selects.
        /// </summary>
        [System.Serializable]
        public class GenderSetting
        {
            public Collider RadioButton;
            public UISprite Selected;
        }
        public GenderSetting[] Genders;

        /// <summary>
        /// Set by OnSettingChanged and cleared on show. At hide it decides whether the save notice
        /// appears.
        /// </summary>
        bool IsSettingChanged = false;

        protected override void OnInit()
        {
            base.OnInit();
            InitUIEvent();
        }

        protected override void OnShow()
        {
            base.OnShow();
            UpdateShow();
            Bean<SettingsMan>.Instance.OnSettingChanged += OnSettingChanged;
            // Cleared after subscribing, so only change events raised while the window is open
            // count toward the notice.
            IsSettingChanged = false;
        }

        protected override void OnHide()
        {
            Bean<SettingsMan>.Instance.OnSettingChanged -= OnSettingChanged;
            // The notice is shown at most once per hide, and the flag is cleared before
            // base.OnHide runs.
            if (IsSettingChanged)
            {
                IsSettingChanged = false;
                string text = Locale.L("ui.chat.voice.setting.save.changed");
                UIUtils.ShowSystemNormalMessage(text, null);
            }
            base.OnHide();
        }

        private void OnClickPrivateChatSetting()
        {
            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            if (setting == null)
                return;

            // Toggles the flag and then writes the object back through the ChatSetting setter,
            // instead of only changing it in place.
            setting.autoPlayPrivateVoice = !setting.autoPlayPrivateVoice;
            Bean<SettingsMan>.Instance.ChatSetting = setting;
        }

        private void OnClickWeddingChatSetting()
        {
            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            if (setting == null)
                return;

            setting.autoPlayWeddingVoice = !setting.autoPlayWeddingVoice;
            Bean<SettingsMan>.Instance.ChatSetting = setting;
        }

        private void OnClickGuildChatSetting()
        {
            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            if (setting == null)
                return;

            setting.autoPlayGuildVoice = !setting.autoPlayGuildVoice;
            Bean<SettingsMan>.Instance.ChatSetting = setting;
        }

        private void OnClickWorldChatSetting()
        {
            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            if (setting == null)
                return;

            setting.autoPlayWorldVoice = !setting.autoPlayWorldVoice;
            Bean<SettingsMan>.Instance.ChatSetting = setting;
        }

        private void OnClickCrossChatSetting()
        {
            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            if (setting == null)
                return;

            setting.autoPlayCrossVoice = !setting.autoPlayCrossVoice;
            Bean<SettingsMan>.Instance.ChatSetting = setting;
        }

        private void OnClickCloseButton()
        {
            // Closes using this window's own command id rather than a fixed one.
            Bean<UIMan>.Instance.NavigateHide(this.GetCmd<CmdBase>().ID, null, false);
        }

        private void OnClickWifiButton()
        {
            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            if (setting == null)
                return;

            setting.autoPlayVoiceUnderWifi = !setting.autoPlayVoiceUnderWifi;
            Bean<SettingsMan>.Instance.ChatSetting = setting;
        }

        void OnClickGenderButton(int index)
        {
            // With three entries, index 2 sets gender to (Gender)2, while index 3 or -1 returns
            // with no change.
            int GenderCount = Genders.Length;
            if (index < 0 || index >= GenderCount)
            {
                return;
            }

            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            setting.gender = (Gender)index;
            Bean<SettingsMan>.Instance.ChatSetting = setting;
        }

        private void InitUIEvent()
        {
            closeButton.OnClick(OnClickCloseButton);
            cross.collider.OnClick(OnClickCrossChatSetting);
            guild.collider.OnClick(OnClickGuildChatSetting);
            team.collider.OnClick(OnClickWorldChatSetting);
            pri.collider.OnClick(OnClickPrivateChatSetting);
            wifi.OnClick(OnClickWifiButton);
            wedding.collider.OnClick(OnClickWeddingChatSetting);

            int GenderCount = Genders.Length;
            for (int i = 0; i < GenderCount; ++i)
            {
                GenderSetting setting = Genders[i];
                // Copies the loop variable so each lambda captures its own index; a C# for loop
                // shares one variable across all iterations.
                int index = i;
                setting.RadioButton.OnClick(() => { this.OnClickGenderButton(index); });
            }
        }

        private void UpdateShow()
        {
            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            if (setting == null)
            {
                LogMan.Crash("GUIChatVoiceSetting.UpdateShow called but SettingsMan.Instance.ChatSetting is null!");
                return;
            }
            team.selectSprite.SetActiveEx(setting.autoPlayWorldVoice);
            pri.selectSprite.SetActiveEx(setting.autoPlayPrivateVoice);
            guild.selectSprite.SetActiveEx(setting.autoPlayGuildVoice);
            cross.selectSprite.SetActiveEx(setting.autoPlayCrossVoice);
            wedding.selectSprite.SetActiveEx(setting.autoPlayWeddingVoice);
            // The Wi-Fi control switches between the named states "on" and "off" instead of
            // toggling a sprite.
            wifi.SetStatus(setting.autoPlayVoiceUnderWifi ? "on" : "off", true);

            // Lights only the marker whose array index equals the gender value; a value outside
            // the array lights none.
            int selected_gender = (int)Bean<SettingsMan>.Instance.ChatSetting.gender;
            int GenderCount = Genders.Length;
            for (int index = 0; index < GenderCount; ++index)
            {
                GenderSetting setting2 = Genders[index];
                bool selected = (index == selected_gender);
                setting2.Selected.SetActiveEx(selected);
            }
        }

        private void OnSettingChanged()
        {
            IsSettingChanged = true;
            UpdateShow();
        }
    }
}
