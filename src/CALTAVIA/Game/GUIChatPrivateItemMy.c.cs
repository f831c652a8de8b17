/*
 * Variant of the private chat row that claims the host's own Normal messages. It draws the icon
 * from the host's player info, substituting the main hero's config id, and shows the VIP frame.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIChatPrivateItemMy : GUIChatPrivateItem {
        public override bool IsRightItemForData(object d) {
            var data = d as PrivateChatItemData;
            return data != null && IsHostChatItem(data);
        }

        protected override void UpdateIcon() {
            var hostInfo = Client.PlayerInfoManager.Instance.GetHostPlayerInfo();
            var factionInfo = HeroTool.CreateHeroIconViewData(hostInfo);
            factionInfo.heroId = Bean<HeroMan>.Instance.GetMain().cfgId;
            iconPlayer.Params.HasVipFrame = true;
            iconPlayer.Params.VipLevel = factionInfo.vipLevel;
            iconPlayer.SetSpriteFilterFlag(SpriteType._MainCharacterView_).Show(factionInfo);
        }
    }
}
