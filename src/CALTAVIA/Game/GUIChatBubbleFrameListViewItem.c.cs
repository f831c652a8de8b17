/*
 * One cell of the chat bubble style picker. It accepts only ConfChatBubbleStyle data and draws the
 * style's frame and preview text. Locked styles are darkened and padlocked, and the style
 * currently in the chat settings is marked. Clicking an unlocked style saves it as the chosen
 * bubble and raises the static OnClickItem with its id.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIChatBubbleFrameListViewItem : UILayoutViewItem {
        public UISprite BubbleFrame;
        public UISprite ButtonIcon;
        public UISprite ButtonLock;
        public UISprite ButtonBackground;
        public UILabel PreviewText;
        
        public static FFAction<int> OnClickItem;
        
        private ConfChatBubbleStyle Data_;
        
        public override bool IsRightItemForData(object d, int level) {
            var cfg = d as ConfChatBubbleStyle;
            return cfg != null;
        }

        protected override void OnItemDataUpdated(int i, object d) {
            var cfg = d as ConfChatBubbleStyle;
            if (cfg == null) return;
            Data_ = cfg;
            // text_color is parsed as a colour starting at character 0 of the config string.
            var parseResult = NGUIText.ParseColor(cfg.text_color, 0);
            bool isLocked = !cfg.Unlocked;
            var chatSetting = Bean<SettingsMan>.Instance.ChatSetting;
            bool isCurrentBubble = chatSetting != null && chatSetting.BubbleStyleId == cfg.id;
            PreviewText.SetColorEx(parseResult);
            PreviewText.SetTextEx(cfg.PreviewText);
            BubbleFrame.SetSpriteEx(cfg.style_sprite);
            BubbleFrame.SetDarkenEx(isLocked);
            ButtonIcon.SetDarkenEx(isLocked);
            ButtonIcon.SetActiveEx(isCurrentBubble);
            ButtonLock.SetActiveEx(isLocked);
            ButtonBackground.SetDarkenEx(isLocked);
        }

        protected override void OnItemClick() {
            base.OnItemClick();
            var cfg = Data_;
            // Locked styles, and a click before any data was bound, fall to the error branch; the
            // locked tip includes min_vip_level.
            if (cfg != null && cfg.Unlocked) {
                var chatSetting = Bean<SettingsMan>.Instance.ChatSetting;
                if (chatSetting == null) return;
                chatSetting.BubbleStyleId = cfg.id;
                // The modified settings object is assigned back through the property so its setter
                // receives the change; with no settings object the click does nothing.
                Bean<SettingsMan>.Instance.ChatSetting = chatSetting;
                if(OnClickItem != null) OnClickItem(cfg.id);
            } else {
                var tip = cfg != null ? Locale.L("ui.chat.setting.bubble.locked", cfg.min_vip_level) : Locale.L("ui.chat.setting.bubble.error");
                UIUtils.ShowSystemErrorMessage(tip);
            }
        }
    }
}
