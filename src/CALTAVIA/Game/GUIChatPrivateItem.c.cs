/*
 * Lays out one private chat message. Each data update caches the PrivateChatItemData, calls the
 * UpdateIcon hook and rebuilds the content: optional time row, symbol set, text, colour, and a
 * bubble sized to the printed text. Subclasses pick their rows through IsHostChatItem and fill the
 * icon. Tapping the text or speech button replays the message, and tapping the icon opens the
 * sender's info.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIChatPrivateItem : UIListItem {
        public GameObject chatDataObj;
        public UIUnifiedIcon iconPlayer;
        public UIEmoticonLabel contentLabel;
        public UISprite bgSprite;
        public UIWidget timeObject;
        public UILabel curTimeShow;
        public UISprite speechButton;
        public UILabel speechTimeShow;
        public UISprite BubbleSprite;

        public const int ChatItemMinHeight = 104;
        public const int ChatBgPostionYOffset = 30;
        public const int ChatItemTimeFlagHeight = 40;
        public const int ChatLabelBgHeightOffset = 22;
        
        private PrivateChatItemData cachedData;

        private void Awake()
        {
            UILabelEventListener.AddCilckEvent(contentLabel);
            contentLabel.OnClick(OnClickSpeechButton);
            speechButton.OnClick(OnClickSpeechButton);
            iconPlayer.OnClick(OnClickIcon);
            contentLabel.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList);
        }

        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);
            var pChatData = d as PrivateChatItemData;
            if (pChatData == null) return;
            cachedData = pChatData;
            UpdateIcon();
            UpdateChatContext();
        }

        /// <summary>
        /// Empty hook called on every data update; GUIChatPrivateItemMy overrides it to draw the
        /// host's icon.
        /// </summary>
        protected virtual void UpdateIcon() {

        }

        private void UpdateChatContext() {
            var chatData = cachedData;
            // hasVoice is true when url is empty: that branch uses chat emoticons and ends with
            // the speech button at alpha 0, while a non-empty url selects the voice symbols and a
            // visible, sized speech button.
            bool hasVoice = string.IsNullOrEmpty(chatData.url);
            // The bubble, speech button and background are made transparent during layout and
            // restored at the end, so resizing and moving happen while they are invisible.
            BubbleSprite.SetAlphaEx(0);
            speechButton.SetAlphaEx(0);
            bgSprite.SetAlphaEx(0);
            if(chatData.CheckShowTimeFlag()) {
                timeObject.SetActiveEx(true);
                // With the time row shown, the message body is pushed down 40 units below it;
                // without the row, the body returns to the origin.
                chatDataObj.transform.localPosition = Vector3.down * ChatItemTimeFlagHeight;
                curTimeShow.SetTextEx(Bean<TimeMan>.Instance.ServerTime(chatData.receivedTime, Locale.L("ui_chat_private_chat_time_show_style")));
            } else {
                timeObject.SetActiveEx(false);
                chatDataObj.transform.localPosition = Vector3.zero;
            }
            if (hasVoice) {
                contentLabel.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList);
            } else {
                contentLabel.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatVoiceSymbolList);
                speechButton.width = UIChatTools.GetChatVoiceWidth(chatData, false);
                speechButton.height = UIChatTools.GetChatVoiceHeight(chatData, false);
                speechTimeShow.SetTextEx(Locale.L("ui_chat_voice_chat_time_show_style", chatData.chatLengthSeconds));
            }
            contentLabel.SetTextEx(UIChatTools.CreatePrivateShowText(chatData));
            contentLabel.SetColorEx(NGUIMath.IntToColor(chatData.ChatTextColor));
            contentLabel.HideAllSymbol();
            if(BubbleSprite!= null) {
                var isHost = IsHostChatItem(chatData);
                var labelBounds = contentLabel.printedSize;
                // Bubble width is the printed text width plus 56, so text 200 wide gives a
                // 256-wide bubble.
                int labelWidth = (int)(labelBounds.x + 56f);
                int offsetLeft = isHost ? labelWidth : 0;
                // 不能简单对齐中心 左边会有3NGUI单元的偏移问题；具体由父容器的锚点程序中靠右或者靠左决定
                Vector3 labelPos = contentLabel.transform.localPosition;
                // For the host's messages the label moves left by the whole bubble width;
                // otherwise it sits 21 units right of the bubble. With the bubble at x 0 and width
                // 256, a host label lands at -235 and any other at 21.
                labelPos.x = BubbleSprite.transform.localPosition.x - offsetLeft + 21f;
                contentLabel.transform.localPosition = labelPos;
                BubbleSprite.width = labelWidth;
                // When the style id has no config, the bubble keeps its current sprite.
                var style = Config.Get<ConfChatBubbleStyle>(chatData.BubbleStyleId, false);
                if(style!= null) {
                    BubbleSprite.SetSpriteEx(style.style_sprite);
                }
            }
            speechButton.SetAlphaEx(hasVoice ? 0 : 1);
            BubbleSprite.SetAlphaEx(1);
            bgSprite.SetAlphaEx(1);
        }

        private void OnClickIcon() {
            if (cachedData == null) return;
            RemotePlayerTool.ShowInfo(cachedData.playerId, CmdID.CmdSimplePlayerInfoInPrivateChat);
        }
        private void OnClickSpeechButton() {
            Bean<CALTAVIA.Unity.SpeechMan>.Instance.ForcePlay(cachedData);
        }
        /// <summary>
        /// A message counts as the host's only when it is a Normal message sent by the host player;
        /// GUIChatPrivateItemMy uses this to claim those rows.
        /// </summary>
        protected bool IsHostChatItem(BaseChatItemData data) {
            return data.DataType == EChatDataType.Normal && data.playerId.IsHostPlayer;
        }
    }
}
