/*
 * Draws one exchange-list row from a FriendCardInfo: the player's name, a cross-server marker, a
 * quality-coloured sprite per shelved card and a highlight when the row is checked.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICardExchangeListItem : UIListItem
    {
        public GameObject objSelectBg;

        public UILabel labelName;

        public UISprite[] cards;

        public GameObject goXServer;

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            // Data of any other type leaves the row unchanged.
            if (d is GUICardExchange.FriendCardInfo friendCardInfo)
            {
                var playerId = friendCardInfo.playerId;
                // The marker shows when ServerMan reports the player is on a different server.
                var isXserver = !Bean<ServerMan>.Instance.IsSameServer(playerId);
                goXServer.SetActiveEx(isXserver);
                labelName.SetTextEx(friendCardInfo.name);
                var friendCardData = Bean<TradeCardMan>.Instance.CardData.GetFriendCardData(playerId);
                // A 0 entry hides that card sprite. With no data, all card sprites are hidden.
                foreach (var card in cards)
                    card.gameObject.SetActiveEx(false);
                if (friendCardData != null)
                    for (var i = 0; i < friendCardData.Count; i++)
                        if (friendCardData[i] != 0)
                        {
                            cards[i].gameObject.SetActiveEx(true);
                            var conf = Config.Get<ConfItem>(friendCardData[i]);
                            // Each sprite is tinted by the quality of the card's item config.
                            cards[i].color = CommonTools.GetCommonQualityColor(conf.quality);
                        }
                        else
                        {
                            cards[i].gameObject.SetActiveEx(false);
                        }

                objSelectBg.SetActiveEx(friendCardInfo.isChecked);
            }
        }
    }
}
