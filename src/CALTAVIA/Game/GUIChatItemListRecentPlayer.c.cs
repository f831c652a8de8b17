/*
 * Binds a recent-contact row from DataRemotePlayer, showing level, name, guild and a VIP-framed
 * icon. The row whose id equals the shared static selection is highlighted, and a red flag appears
 * when that contact has unread messages. Row clicks report the cached id through the static
 * OnSelectClickStatic, and the info button opens the player's info view.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIChatItemListRecentPlayer : UIListItem {
        public UILabel nameAndLevel;
        public UILabel guildName;
        public UIUnifiedIcon icon;
        public Collider checkInfoButton;
        public Collider selectCollider;
        public UISprite selectSprite;
        public UISprite redFlag;
        //点击查看玩家信息
        public static FFAction<PlayerId> OnSelectClickStatic;
        //当前选择的item playeruuid
        public static PlayerId curSelectItemUUIDStatic;
        /// <summary>
        /// Kept from the last bound data so the click handlers report the player this row currently
        /// shows.
        /// </summary>
        private PlayerId cachedPlayerId;
        public void Awake() {
            selectCollider.OnClick(OnClick);
            checkInfoButton.OnClick(CheckInfo);
        }

        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);
            var remotePlayerData = d as DataRemotePlayer;
            if (remotePlayerData == null) return;
            cachedPlayerId = remotePlayerData.PlayerId;
            nameAndLevel.SetTextEx(Locale.L("ui_chat_recent_contacts_name_and_level", remotePlayerData.Level, remotePlayerData.PlayerName));
            // An empty or null faction name is replaced by the localized empty-guild text before
            // formatting.
            var guildNameText = Locale.L("ui_chat_recent_contacts_guild_name", string.IsNullOrEmpty(remotePlayerData.FactionName) ? Locale.L("ui.chat.item.guild.empty") : remotePlayerData.FactionName);
            guildName.SetTextEx(guildNameText);

            var hivd = new HeroIconViewData(remotePlayerData);
            icon.Params.HasVipFrame = true;
            icon.Params.VipLevel = hivd.vipLevel;
            icon.SetSpriteFilterFlag(SpriteType._MainCharacterView_).Show(hivd);
            // Changing curSelectItemUUIDStatic does not redraw rows by itself; the highlight
            // follows it on the next data update.
            selectSprite.SetActiveEx(remotePlayerData.PlayerId == curSelectItemUUIDStatic);
            redFlag.SetActiveEx(Bean<ChatMan>.Instance.HasNewMessageFromRecentContacts(remotePlayerData.PlayerId));
        }

        private void OnClick() {
            if(OnSelectClickStatic != null) {
                OnSelectClickStatic(cachedPlayerId);
            }
        }

        //查看玩家信息
        private void CheckInfo() {
            RemotePlayerTool.ShowInfo(cachedPlayerId, CmdID.CmdSimplePlayerInfoInPrivateChat);
        }
    }
}
