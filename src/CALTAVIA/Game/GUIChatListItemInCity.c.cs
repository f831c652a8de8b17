/*
 * Renders one in-city chat message from BaseChatItemData. A message with a url is treated as voice
 * and gets a sized speech button, a duration label and the voice symbol set; other messages use
 * chat emoticons. Tapping the speech button replays the cached message through SpeechMan.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIChatListItemInCity : UIListItem {
        public UISprite speechButton;
        public Collider askJoinButton;
        public UIEmoticonLabel contentLabel;
        public UILabel speechTimeShow;
        public static UIEmoticonLabel testLabel;
        private BaseChatItemData cachedChatItem;
        private void Awake()
        {
            UILabelEventListener.AddCilckEvent(contentLabel);
            contentLabel.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList);
            speechButton.OnClick(OnClickVoice);
        }

        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);
            var chatItem = d as BaseChatItemData;
            if (chatItem == null) return;
            cachedChatItem = chatItem;
            // The join button is hidden for every message.
            askJoinButton.SetActiveEx(false);
            if(string.IsNullOrEmpty(chatItem.url)) {
                speechButton.SetActiveEx(false);
                contentLabel.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList);
            } else {
                speechButton.SetActiveEx(true);
                contentLabel.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatVoiceSymbolList);
                speechButton.width = UIChatTools.GetChatVoiceWidth(chatItem, true);
                speechButton.height = UIChatTools.GetChatVoiceHeight(chatItem, true);
                speechTimeShow.SetTextEx(Locale.L("ui_chat_voice_chat_time_show_style", chatItem.chatLengthSeconds));
                // A context-free text is set first so printedSize measures it, and the speech
                // button is placed at that printed width; the full text assigned below then
                // replaces it.
                contentLabel.text = UIChatTools.CreatePublicShowTextWithoutContext(chatItem);
                speechButton.cachedTransform.localPosition = new Vector3(contentLabel.printedSize.x, 0, 0) ;
            }
            contentLabel.text = UIChatTools.CreatePublicShowText(chatItem, true);
        }

        private void OnClickVoice()
        {
            Bean<SpeechMan>.Instance.ForcePlay(cachedChatItem);
        }
    }
}
