/*
 * Lists in uiList every card bonus schedule that TradeCardMan reports as active, ordered by weight
 * descending and then by id ascending. The window listens to OnCardDataChanged only between OnShow
 * and OnHide, and on that event it updates the visible rows without rebuilding the list. Schedules
 * that become active or inactive therefore appear or disappear only on the next show.
 */
using UnityEngine;
using System;
using System.Linq;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUICardBonusExchange : GUIWindow
    {
        public UIList uiList;

        private ListProvider provider = new ListProvider();

        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            return null;
        }

        protected override void OnInit()
        {
            base.OnInit();
        }

        protected override void OnShow()
        {
            base.OnShow();
            RegisterManEvents();
            // The pooled temporary list is released when the using block ends, so its contents are
            // copied with ToList before the provider receives them.
            using (TempList<ConfCardSchedule> list = TempList<ConfCardSchedule>.Alloc())
            {
                foreach (ConfCardSchedule schedule in Config.ReadFullDict<ConfCardSchedule>().Values)
                {
                    if (Bean<TradeCardMan>.Instance.IsScheduleActived(schedule))
                    {
                        list.Add(schedule);
                    }
                }
                // For example, weights 5 and 2 put the 5 first; when weights are equal, the lower
                // id comes first.
                list.Sort((left, right) =>
                {
                    if (left.weight != right.weight)
                        return right.weight.CompareTo(left.weight);
                    return left.id.CompareTo(right.id);
                });
                provider.Set(list.ToList());
            }
            uiList.SetData(provider);
        }

        protected override void OnHide()
        {
            base.OnHide();
            UnRegisterManEvents();
        }

        private void RegisterManEvents()
        {
            TradeCardMan man = Bean<TradeCardMan>.Instance;
            man.OnCardDataChanged += OnRefreshListData;
        }

        private void UnRegisterManEvents()
        {
            TradeCardMan man = Bean<TradeCardMan>.Instance;
            man.OnCardDataChanged -= OnRefreshListData;
        }

        private void OnRefreshListData()
        {
            uiList.UpdateCurrentItems();
        }

        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdCardBonusExchange)
            {
            }
        }
    }
}
