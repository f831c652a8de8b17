/*
 * Lets the player choose which chat channels' messages are received, with one toggle button per
 * channel. A button click flips the matching receive flag on the chat setting object held by the
 * SettingsMan singleton and redraws the checkmarks. While the window is shown it also redraws
 * whenever SettingsMan raises OnSettingChanged. That subscription is added in OnShow and removed
 * in OnHide, so it lasts only while the window is visible. On hide, a save notice is shown if the
 * changed flag is set.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIChatSetting : GUIWindow
    {
        public ButtonItem team;
        public ButtonItem guild;
        public ButtonItem world;
        public ButtonItem cross;
        public ButtonItem system;
        public ButtonItem current;
        public ButtonItem conscript;
        public ButtonItem wedding;
        public Collider closeButton;

        /// <summary>
        /// Checked in OnHide to decide whether to show the save notice. It is reset on every show
        /// and again right after the notice is shown.
        /// </summary>
        bool isSettingChanged = false;

        protected override void OnInit()
        {
            base.OnInit();
            InitUIEvent();
        }
        protected override void OnShow()
        {
            base.OnShow();
            // Redraws from the current setting before subscribing, so the checkmarks are right
            // even if no change event arrives while the window is open.
            OnSettingChanged();
            Bean<SettingsMan>.Instance.OnSettingChanged += OnSettingChanged;
            isSettingChanged = false;
        }
        protected override void OnHide()
        {
            // Pairs with the subscription in OnShow, so repeated show/hide cycles don't stack
            // duplicate handlers on the singleton.
            Bean<SettingsMan>.Instance.OnSettingChanged -= OnSettingChanged;
            base.OnHide();
            if (isSettingChanged)
            {
                isSettingChanged = false;
                string text = Locale.L("ui.chat.voice.setting.save.changed");
                UIUtils.ShowSystemNormalMessage(text, null);
            }
        }

        private void OnSettingChanged()
        {
            UpdateShow();
        }

        /// <summary>
        /// Flips one receive flag in place on the shared setting object and then redraws. A null
        /// setting returns before any redraw. A channel with no case here still redraws, but it
        /// changes nothing.
        /// </summary>
        private void ToggleChannelFilter(ChatChannel channel)
        {
            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            if (setting == null)
                return;

            switch (channel)
            {
                case ChatChannel.WORLD:
                    setting.receiveWorldMsg = !setting.receiveWorldMsg;
                    break;
                case ChatChannel.SYSTEM:
                    setting.receiveSystemMsg = !setting.receiveSystemMsg;
                    break;
                case ChatChannel.GUILD:
                    setting.receiveGuildMsg = !setting.receiveGuildMsg;
                    break;
                case ChatChannel.TEAM:
                    setting.receiveTeamMsg = !setting.receiveTeamMsg;
                    break;
                case ChatChannel.CURRENT:
                    setting.receiveCurrentMsg = !setting.receiveCurrentMsg;
                    break;
                case ChatChannel.CONSCRIPT:
                    setting.receiveConscriptMsg = !setting.receiveConscriptMsg;
                    break;
                case ChatChannel.CROSS:
                    setting.receiveCrossMsg = !setting.receiveCrossMsg;
                    break;
                case ChatChannel.WEDDING:
                    setting.receiveWeddingMsg = !setting.receiveWeddingMsg;
                    break;
            }

            UpdateShow();
        }

        private void OnClickCloseButton()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdChatSetting, null, false);
        }

        private void InitUIEvent()
        {
            // Each lambda captures a fixed channel constant, so one toggle method serves every
            // channel button.
            team.collider.OnClick(() => ToggleChannelFilter(ChatChannel.TEAM));
            guild.collider.OnClick(() => ToggleChannelFilter(ChatChannel.GUILD));
            world.collider.OnClick(() => ToggleChannelFilter(ChatChannel.WORLD));
            cross.collider.OnClick(() => ToggleChannelFilter(ChatChannel.CROSS));
            system.collider.OnClick(() => ToggleChannelFilter(ChatChannel.SYSTEM));
            current.collider.OnClick(() => ToggleChannelFilter(ChatChannel.CURRENT));
            conscript.collider.OnClick(() => ToggleChannelFilter(ChatChannel.CONSCRIPT));
            wedding.collider.OnClick(() => ToggleChannelFilter(ChatChannel.WEDDING));
            closeButton.OnClick(OnClickCloseButton);
        }

        protected override void OnBeforeDestroy()
        {
            team.collider.ResetOnClick();
            guild.collider.ResetOnClick();
            world.collider.ResetOnClick();
            cross.collider.ResetOnClick();
            system.collider.ResetOnClick();
            current.collider.ResetOnClick();
            conscript.collider.ResetOnClick();
            closeButton.ResetOnClick();
            base.OnBeforeDestroy();
        }

        /// <summary>
        /// Shows each channel's selection sprite exactly when its receive flag is true. A null
        /// setting is reported through LogMan.Crash and leaves every sprite as it was.
        /// </summary>
        private void UpdateShow()
        {
            DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
            if (setting == null)
            {
                LogMan.Crash("SettingsMan.Instance.ChatSetting is null!");
                return;
            }
            team.selectSprite.SetActiveEx(setting.receiveTeamMsg);
            guild.selectSprite.SetActiveEx(setting.receiveGuildMsg);
            world.selectSprite.SetActiveEx(setting.receiveWorldMsg);
            cross.selectSprite.SetActiveEx(setting.receiveCrossMsg);
            system.selectSprite.SetActiveEx(setting.receiveSystemMsg);
            current.selectSprite.SetActiveEx(setting.receiveCurrentMsg);
            conscript.selectSprite.SetActiveEx(setting.receiveConscriptMsg);
            wedding.selectSprite.SetActiveEx(setting.receiveWeddingMsg);
        }
    }
}
