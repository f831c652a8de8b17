/*
 * Renders one chat message from a BaseChatItemData as a row in a UI list. When the list hands the
 * row its data, OnItemDataUpdated caches it and refreshes first the avatar icon and then the
 * message body, and both read that cached item. GetChatItemType sorts items into the local
 * player's, other players' and system messages. Each of the three subclasses accepts only one of
 * these kinds through IsRightItemForData, so the list can pick a row variant for each message.
 * Clicking the icon opens another player's info, and clicking the speech button replays the cached
 * item's voice.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIChatPublicItem : UIListItem
    {
        public UIEmoticonLabel label;
        public Collider requestButton;
        public UISprite speechButtonSprite;
        public UILabel speechTimeShow;
        public UILabel Channel;
        public UIEmoticonLabel PlayerName;
        public UIUnifiedIcon Icon;
        public UISprite BubbleSprite;
        public UISprite GenderSprite;
        public static UILabel testVoiceLabel;

        /// <summary>
        /// Result of GetChatItemType. It decides the bubble layout, whether the text is recoloured,
        /// and which subclass accepts an item.
        /// </summary>
        protected enum ChatType
        {
            My,
            Other,
            System,
        }

        /// <summary>
        /// Set only by OnItemDataUpdated. The click handlers and both update helpers read it
        /// without a null check.
        /// </summary>
        private BaseChatItemData cachedData;

        /// <summary>
        /// Configures the icon only when one is assigned, then hooks up click handling. The speech
        /// button starts active and the request button starts hidden.
        /// </summary>
        void Awake()
        {
            if( Icon != null )
            {
                Icon.OnClickIcon += ShowPlayerInfo;
                Icon.Params.HasVipFrame = true;
                Icon.Params.HasInfoDialog = false;
                Icon.SetSpriteFilterFlag(SpriteType._MainCharacterView_);
            }

            UILabelEventListener.AddCilckEvent(label);
            UILabelEventListener.AddCilckEvent(PlayerName);
            speechButtonSprite.OnClick(OnClickSpeechButton);
            if( label != null ) label.InitSymbolList( Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList);
            if( PlayerName != null ) PlayerName.InitSymbolList( Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList ); 
            speechButtonSprite.SetActiveEx(true);
            requestButton.SetActiveEx(false);
        }

        private void ShowPlayerInfo()
        {
            // Clicks on your own avatar or on a system avatar do nothing, because only Other items
            // open player info.
            if (!ChatHyperlinkTool.CanClickMessage()) return;
            if( GetChatItemType(cachedData) == ChatType.Other )
            {
                RemotePlayerTool.ShowInfo(cachedData.playerId, CmdID.CmdSimplePlayerInfo);
            }
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            var typedData = d as BaseChatItemData;
            // Data of any other type leaves the previous cached item and the display unchanged,
            // although the base class has already seen it.
            if (typedData == null) return;

            cachedData = typedData;
            UpdateIcon();
            UpdateChatContext();
        }

        private void UpdateChatContext()
        {
            BaseChatItemData typedData = cachedData;
            // A null or empty url means the message has no voice clip. This one flag picks the
            // symbol list and sets the speech button's final alpha.
            bool hasNoTranslation = string.IsNullOrEmpty(typedData.url);

            // Both sprites are hidden first, so the early return for system messages leaves them
            // hidden.
            BubbleSprite.SetAlphaEx(0);
            GenderSprite.SetAlphaEx(0);

            if (hasNoTranslation)
            {
                label.InitSymbolList( Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList);     
            }
            else
            {
                label.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatVoiceSymbolList);

                //it has voice
                speechButtonSprite.SetActiveEx(true);

                speechButtonSprite.width = UIChatTools.GetChatVoiceWidth(typedData);
                speechButtonSprite.height = UIChatTools.GetChatVoiceHeight(typedData);

                speechTimeShow.SetTextEx(Locale.L("ui_chat_voice_chat_time_show_style", typedData.chatLengthSeconds));
            }

            label.SetTextEx(UIChatTools.CreatePublicShowText(typedData));
            label.HideAllSymbol();

            var chatType = GetChatItemType(typedData);
            // System messages keep the label's existing colour.
            if (chatType != ChatType.System)
                label.SetColorEx(NGUIMath.IntToColor(typedData.ChatTextColor));

            if( BubbleSprite != null )
            {
                // System messages stop here and skip the gender, speech-button and bubble-reveal
                // steps below.
                if (chatType == ChatType.System)
                    return;

                Vector2 size = label.printedSize;
                // Bubble width is the printed text width plus 56. For example, a printed width of
                // 200 gives a bubble width of 256.
                var _x = (int)(size.x + 56);
                // Using that 256-wide example, a My message places the label at bubble x - 256 +
                // 21, which is bubble x - 235. Any other message places it at bubble x + 21.
                int _reducexDistance = chatType == ChatType.My ? _x : 0;
                Vector3 v3 = label.transform.localPosition;
                v3.x = BubbleSprite.transform.localPosition.x - _reducexDistance + 21;
                label.transform.localPosition = v3;

                BubbleSprite.width = _x;

                var cfg = Config.Get<ConfChatBubbleStyle>(typedData.BubbleStyleId);
                // If no style config exists for this id, the bubble keeps whatever sprite it
                // already had.
                if (cfg != null)
                {
                    BubbleSprite.SetSpriteEx(cfg.style_sprite);
                }

            }

            // A gender value of 0 hides the symbol. Any nonzero value other than male uses the
            // female path.
            bool needShowGender = (int) typedData.ChatGender != 0;
            GenderSprite.SetAlphaEx(needShowGender ? 1 : 0);

            if (needShowGender)
            {
                string path = typedData.ChatGender == Gender.GENDERTYPE_MALE
                    ? Config.chatconst.male_symbol_path
                    : Config.chatconst.female_symbol_path;

                GenderSprite.SetSpriteEx(path);
            }

            // The speech button stays active after Awake, so its alpha is what shows or hides it
            // for each message.
            speechButtonSprite.SetAlphaEx(hasNoTranslation ? 0 : 1);

            BubbleSprite.SetAlphaEx(1);

        }
        protected virtual void UpdateIcon()
        {
            if (Icon == null)
                return;

            long tspan = Bean<TimeMan>.Instance.Now - cachedData.ChatDataSentTime;
            // Shows a brief elapsed time once receivedTime is positive. Until then it shows a
            // fixed green-markup placeholder.
            string usageText = cachedData.receivedTime > 0 ? TimeUtil.FormatTimeSpanBrief(tspan) : "     [00ff00]正在输入...[-]";

            Icon.SetDescription(UIChatTools.GetFormattedChannelName(cachedData.chatChannel),
                UIUnifiedIcon.Kth._1);
            Icon.SetCustomUsageText(0, usageText, UIUnifiedIcon.Kth._1);

            if (cachedData.DataType == EChatDataType.Normal)
            {
                PlayerName.SetTextEx(UIChatTools.GetFormattedPlayerName(cachedData));

                if (cachedData.playerId.IsHostPlayer)
                {
                    /*mainHero is always showing vip level which gets from mainHero not from data since system data has fixed vipLv later config will be wrong*/
                    Icon.Params.VipLevel = Bean<VIPMan>.Instance.GetVIPLevel();
                    Icon.Show(Bean<HeroMan>.Instance.GetMain());
                }
                else
                {
                    Icon.Show(cachedData);
                }
            }
            else
            {
                PlayerName.SetTextEx(string.Empty);
                Icon.Show(UIUnifiedIcon.CustomIcon.Moogle);
            }
        }

        private void OnClickSpeechButton()
        {
            Bean<SpeechMan>.Instance.ForcePlay(cachedData);
        }

        protected ChatType GetChatItemType(BaseChatItemData data)
        {
            // Only Normal items can be My or Other. Every other DataType counts as System.
            if (data.DataType == EChatDataType.Normal)
                return data.playerId.IsHostPlayer ? ChatType.My : ChatType.Other;
            else
                return ChatType.System;
        }
    }

    public class GUIChatPublicItemMy : GUIChatPublicItem
    {
        public override bool IsRightItemForData(object d)
        {
            var data = d as BaseChatItemData;
            // Each subclass accepts only non-null BaseChatItemData of its own kind; this one takes
            // the local player's messages.
            return data != null && (GetChatItemType(data) == ChatType.My);
        }
    }

    public class GUIChatPublicItemOther : GUIChatPublicItem
    {
        public override bool IsRightItemForData(object d)
        {
            var data = d as BaseChatItemData;
            return data != null && (GetChatItemType(data) == ChatType.Other);
        }
    }

    public class GUIChatPublicItemSystem : GUIChatPublicItem
    {
        public override bool IsRightItemForData(object d)
        {
            var data = d as BaseChatItemData;
            return data != null && (GetChatItemType(data) == ChatType.System);
        }
    }
}
