/*
 * One display slot on the card shelf. A card dropped here is committed through TradeCardMan at
 * this slot's position when the player holds it and its schedule is active, and the slot shows it
 * at once. Clicking an occupied slot asks for confirmation before taking the card back.
 */
namespace CALTAVIA.Game
{
    using Unity;
    using UnityEngine;

    public class GUICardSlot : GUIView
    {
        #region hint
        const string localeTitle = "ui.card.slot.off.shelf.title";
        const string localeContent = "ui.card.slot.off.shelf.content";
        #endregion

        [SerializeField]
        public GUICard card;
        private int position;
        /// <summary>
        /// Must be called with the slot's index before use; position keys both CommitCardShow and
        /// CommitCardBack and indexes CardShelvedData.
        /// </summary>
        public void Init(int position)
        {
            UIEventUtils.OnClick(CacheGameObject, OnOffShelf);
            this.position = position;
        }

        /// <summary>
        /// Ignores objects without a GUIDragCard or with a count of zero. On a missing item or an
        /// expired schedule, it reports the problem and leaves the slot as it was.
        /// </summary>
        void OnDrop(GameObject go)
        {
            GUIDragCard drag = go.GetComponent<GUIDragCard>();
            if(drag != null && drag.Count > 0)
            {
                var cfg = drag.CardConfig;
                var item = Bean<ItemMan>.Instance.GetItemById(cfg.id);
                if(item != null && item.count > 0)
                {
                    var actived_schedule = Bean<TradeCardMan>.Instance.GetActivedCardScheduleByItemId(cfg.id);
                    if(actived_schedule != null)
                    {
                        Bean<TradeCardMan>.Instance.CommitCardShow(actived_schedule.id, item.uuid, position);
                    }
                    else
                    {
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.card.exchange.error.schedule.time.out"));
                        return;
                    }
                }
                else
                {
                    LogMan.Error(string.Format("物品不存在{0}", cfg.id));
                    return;
                }
                // The slot is updated locally right after the request, before any shelved-data
                // change arrives.
                card.SetCardInfo(cfg);
                card.gameObject.SetActiveEx(true);
            }
        }

        void OnOffShelf()
        {
            // A non-zero id means the slot holds a card.
            if(Bean<TradeCardMan>.Instance.CardData.CardShelvedData[position] != 0)
            {
                var title = Locale.L(localeTitle);
                var content = Locale.L(localeContent);
                var leftButtonText = StringConstants.ButtonTextConfirm;
                var rightButtonText = StringConstants.ButtonTextCancel;
                var listener = new UINodeEventListener();
                listener.onNodeFinish = (evt) =>
                {
                    // Only a confirming answer, with BoolenParam true, takes the card back.
                    if (evt != null && evt.BoolenParam)
                    {
                        Bean<TradeCardMan>.Instance.CommitCardBack(position);
                    }
                };

                DialogCreator.ShowYesNoMessage(title, content, leftButtonText, rightButtonText, listener);
            }
        }
    }
}
