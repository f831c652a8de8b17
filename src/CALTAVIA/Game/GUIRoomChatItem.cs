/*
 * Shows one team-room emoticon in a list cell and, when tapped, posts it to the team chat channel.
 * OnItemDataUpdated stores the bound symbol that OnBtnClick later reads. The click runs its checks
 * in order: channel allowed, chat energy, content legality, and only then sends.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIRoomChatItem : UILayoutViewItem
    {
        public UIEmoticonLabel lbExpression;
        public Collider btnItem;

        /// <summary>
        /// Symbol bound by the last data update; it is null when the cell holds no emoticon data,
        /// and then clicks do nothing.
        /// </summary>
        private EmoticonSymbol conf;

        protected override void OnStart()
        {
            UIEventUtils.OnClick(btnItem, OnBtnClick);
            if (lbExpression != null)
            {
                lbExpression.overflowMethod = UILabel.Overflow.ResizeFreely;
                lbExpression.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.AnimTeamRoomEmoticonSymbolList);
            }
        }
        protected override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            conf = d as EmoticonSymbol;
            if (conf != null)
                lbExpression.SetTextEx(conf.Sequence);
            else
                lbExpression.SetTextEx(null);
        }

        private void OnBtnClick()
        {
            if (conf == null) return;
            string message = UIChatTools.FormatTeamChatMessage(conf.Sequence, "1");
            BaseChatItemData item = BaseChatItemData.Create(ChatChannel.TEAM, message, BaseChatItemData.ChatContentType.Common0);
            if (item == null) return;

            bool isSendable = Bean<ChatMan>.Instance.IsChannelSendable(item.chatChannel);
            if (!isSendable)
            {
                string channelName = UIChatTools.GetChannelName(item.chatChannel);
                string errInfo = Locale.L("ui_chat_cannot_send_message_in_this_channel", channelName);
                UIUtils.ShowSystemErrorMessage(errInfo);
                return;
            }
            // A true result ends the click without sending.
            if (UIChatTools.ShowShopIfNoChatEnergy(item.chatChannel, true))
                return;

            // Legality is checked on the localized text of the built item, not on the raw symbol
            // sequence.
            EChatCheckRes checkRes = Bean<ChatMan>.Instance.CheckChatLegal(item.LocaledText, item.chatChannel, true);
            if (checkRes != EChatCheckRes.CanChat)
            {
                UIChatTools.ShowChatFailedError(checkRes, ChatChannel.TEAM);
                return;
            }
            Bean<ChatMan>.Instance.SendPublicChat(item);
        }
    }
}
