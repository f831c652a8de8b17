/*
 * List row for one card schedule. It looks up the schedule's bonus and fills one drag card per
 * bonus cost with that card, the required count and the held count. Cards past the cost count are
 * hidden, so the row needs at least as many cards as the longest costs array. For example, 3 costs
 * on a 5-card row show cards 0–2 and hide 3–4.
 */
namespace CALTAVIA.Game
{
    using Unity;
    using UnityEngine;
    public class GUICardShelveListItem : UIListItem
    {
        public GUIDragCard[] cards;
        private ConfCardSchedule cardSchedule;
        protected override void OnStart()
        {
            base.OnStart();
            InitCardInfos();
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            if(d is ConfCardSchedule)
            {
                cardSchedule = d as ConfCardSchedule;
                var bonus = Config.Get<ConfCardBonus>(cardSchedule.bonus_id);
                int i = 0;
                for(; i < bonus.costs.Length; ++i)
                {
                    cards[i].gameObject.SetActiveEx(true);
                    var cost = bonus.costs[i];
                    var card = Config.Get<ConfItem>(cost.cost_id);
                    var count = Bean<ItemMan>.Instance.GetItemCountByID(cost.cost_id);
                    cards[i].SetCardInfo(count, cost.cost_count, card);
                    // Dragging is enabled only for cards the player holds.
                    cards[i].ColliderEnable = count > 0;
                }
                for(; i < cards.Length; ++i)
                {
                    cards[i].gameObject.SetActiveEx(false);
                }
            }
        }

        void InitCardInfos()
        {
            for(int i = 0; i < cards.Length; ++i)
            {
                cards[i].Init();
            }
        }
    }
}
