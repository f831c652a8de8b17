/*
 * Renders private-chat rows for messages that IsHostChatItem rejects, and draws each row's
 * portrait, with a VIP frame and level, from the contact that GUIChatPrivateMain currently shows.
 */
using UnityEngine;

namespace CALTAVIA.Game {

    public class GUIChatPrivateItemOther : GUIChatPrivateItem
    {
        public override bool IsRightItemForData (object d)
        {
            var itemData = d as PrivateChatItemData;
            return itemData != null && !IsHostChatItem (itemData);
        }

        protected override void UpdateIcon ()
        {
            // GUIChatPrivateMain clears this when it hides, so the icon is then left unchanged.
            if (GUIChatPrivateMain.CurTalkingContactsStatic == null) {
                return;
            }
            HeroIconViewData viewData = new HeroIconViewData (GUIChatPrivateMain.CurTalkingContactsStatic);
            iconPlayer.Params.HasVipFrame = true;
            iconPlayer.Params.VipLevel = viewData.vipLevel;
            iconPlayer.SetSpriteFilterFlag (SpriteType._MainCharacterView_).Show (viewData);
        }
    }
}
