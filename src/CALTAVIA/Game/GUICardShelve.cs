/*
 * Card showcase window made of a scrolling list of every card schedule that TradeCardMan reports
 * active, plus a row of slots for cards the player has put on display. Each show rebuilds the list
 * sorted by weight and sends the host player's id to CommitCardShowInfo. Slot contents are redrawn
 * from CardShelvedData on refresh and whenever TradeCardMan signals a shelf change.
 */
namespace CALTAVIA.Game
{
    using Unity;
    using System.Linq;
    using UnityEngine;

    /// <summary> 卡片展示界面 </summary>
    public class GUICardShelve : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdCardShelve)
            {
            }
        }
        [SerializeField]
        public UIList uiList;

        [SerializeField]
        public UILabel labelTitle;

        [SerializeField]
        public UILabel labelHint;

        [SerializeField]
        public GUICardSlot[] cardSlots;

        /// <summary>
        /// Reused across shows; OnShow replaces its contents.
        /// </summary>
        ListProvider provider = new ListProvider();

        const string localeTitle = "ui.card.shelve.title";
        const string localeHint = "ui.card.shelve.hint";

        /// <summary>
        /// Returns no animation object for this window.
        /// </summary>
        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos) { return null;}
        protected override void OnInit()
        {
            base.OnInit();
            labelTitle.SetTextEx(Locale.L(localeTitle));
            labelHint.SetTextEx(Locale.L(localeHint));
            for (int i = 0; i < cardSlots.Length; ++i)
            {
                // Each slot gets its own array index as the shelf position it reports to
                // TradeCardMan.
                cardSlots[i].Init(i);
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            RegisterManEvents();
            using(var list = TempList<ConfCardSchedule>.Alloc())
            {
                using(var etor = Config.ReadFullDict<ConfCardSchedule>().Values.GetEnumerator())
                {
                    while (etor.MoveNext())
                    {
                        var schedule = etor.Current;
                        if(Bean<TradeCardMan>.Instance.IsScheduleActived(schedule))
                        {
                            list.Add(schedule);
                        }
                    }
                }
                // Higher weight comes first, with ties broken by ascending id. Weights 10 and 5
                // put 10 first; equal weights with ids 3 and 7 put 3 first.
                list.Sort((left, right) =>{
                    if(left.weight != right.weight)
                        return right.weight.CompareTo(left.weight);
                    else
                        return left.id.CompareTo(right.id);
                });
                // Copied out because the temporary list is released at the end of the using block.
                provider.Set(list.ToList());
                uiList.SetData(provider, true);
            }
            uiList.ScrollTo(0.0f);
            Bean<TradeCardMan>.Instance.CommitCardShowInfo(Client.PlayerInfoManager.Instance.GetHostPlayerInfo().playerId);
        }

        protected override void OnHide()
        {
            base.OnHide();
            UnRegisterManEvents();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            OnRefreshShelvedData();
        }

        void RegisterManEvents()
        {
            TradeCardMan.Instance.OnCardDataChanged += OnRefreshListData;
            TradeCardMan.Instance.OnCardShelvedDataChanged += OnRefreshShelvedData;
        }

        void UnRegisterManEvents()
        {
            TradeCardMan.Instance.OnCardDataChanged -= OnRefreshListData;
            TradeCardMan.Instance.OnCardShelvedDataChanged -= OnRefreshShelvedData;
        }

        #region data
        void OnRefreshListData()
        {
            uiList.UpdateCurrentItems();
        }

        /// <summary>
        /// Entry i of CardShelvedData is the item id on slot i, with 0 meaning empty, so cardSlots
        /// needs at least as many slots as there are entries. An id with no ConfItem shows the card
        /// without updating its info.
        /// </summary>
        void OnRefreshShelvedData()
        {
            var shelved = Bean<TradeCardMan>.Instance.CardData.CardShelvedData;
            for(int i = 0; i < shelved.Count ; ++i)
            {
                if(shelved[i] != 0)
                {
                    cardSlots[i].card.gameObject.SetActiveEx(true);
                    var card = Config.Get<ConfItem>(shelved[i]);
                    if(card != null)
                        cardSlots[i].card.SetCardInfo(card);
                }
                else
                {
                    cardSlots[i].card.gameObject.SetActiveEx(false);
                }
            }
        }

        #endregion
    }
}
