/*
 * A donation progress bar with reward markers placed along it. Setup measures the bar's ends in
 * world space. It then builds a piecewise-linear mapping from donation amount to x position, with
 * knots at amount 0 on the left end, at the full target on the right end, and at each reward's
 * qualification amount on that reward icon's x. UpdateInfo reads today's total and donor count,
 * maps the total through that mapping and turns the x into a 0..1 slider value. Setup therefore
 * has to run before UpdateInfo. While enabled, the bar also calls UpdateInfo on each
 * UpdatedDonation event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Unity;
using UnityEngine;

#pragma warning disable 0618

namespace CALTAVIA.Game
{
    public class GUIFactionDonationProgress : GUIView
    {
        // Auto generated C# fields

        [SerializeField]
        private UISlider progress;

        [SerializeField]
        private GUIFactionDonationReward[] rewards;

        [SerializeField] 
        private UILabel labelProgress;

        [SerializeField]
        private UILabel labelDonorCount;
        
        /// <summary>
        /// World-space x of the left and right ends of the bar's foreground. Set by LocateBarEnds,
        /// these serve both as knot positions and as the range that normalises the slider value.
        /// </summary>
        private float barLeftEnd;
        private float barRightEnd;

        // The piecewise parity between the donation progress and the amount of money
        // spent on donation by the faction flow.
        private PiecewiseParity parity;

        public GUIFactionDonationProgress()
            : base()
        {
            // Created once here, so Setup and UpdateInfo can always use it.
            parity = new PiecewiseParity();
        }

        void OnEnable()
        {
            // Register external callbacks

            LocalUserFactionMan factionMan = Bean<LocalUserFactionMan>.Instance;
            
            // The subscription follows the enabled state, so a disabled bar stops updating; the
            // removal in OnDisable keeps it from being added twice.
            factionMan.UpdatedDonation += OnUpdatedDonation;
        }
        
        void OnDisable()
        {
            // Deregister external callbacks
            
            LocalUserFactionMan factionMan = Bean<LocalUserFactionMan>.Instance;
            
            factionMan.UpdatedDonation -= OnUpdatedDonation;
        }

        public void Setup()
        {
            // Old knots are dropped first so positions from a previous layout or faction don't mix
            // in.
            parity.Clear();

            // If the foreground widget is null, the ends keep their previous values.
            LocateBarEnds();

            // Bar left end
            
            parity.Add(new PiecewiseParity.Knot()
            {
                Amount = 0,
                Progress = barLeftEnd
            });
            
            // Bar right end

            int amountTotal = 0;
            
            ConfFactionDonation conf = 
                Bean<FactionMan>.Instance.GetDonationByLevelEnum(FactionDonationLevel.Deluxe);

            if (null != conf)
            {
                amountTotal = conf.donation_value_increment;
            }

            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                // The full target is the Deluxe increment times MaxDonorCount, but only when
                // IsDecentMemberOfFaction is true. For example, an increment of 100 and 20 donors
                // puts 2000 at the right end; without the Deluxe config the target stays 0.
                amountTotal *= Bean<LocalUserFactionMan>.Instance.MyFaction.MaxDonorCount;
            }
            
            parity.Add(new PiecewiseParity.Knot()
            {
                Amount = amountTotal,
                Progress = barRightEnd
            });
            
            // Reward icons
            
            int r1 = 0;
            int r2 = 0;
            int r3 = 0;

            FactionDonationRewardBitmask[] ordinals = 
                DataFaction.DonationRewardOrdinals;
            
            ConfFactionDonationReward[] infos = 
                Bean<LocalUserFactionMan>.Instance.Rewards;
            
            if (null != ordinals)
            {
                r1 = ordinals.Length;
            }

            if (null != infos)
            {
                r2 = infos.Length;
            }

            if (null != rewards)
            {
                r3 = rewards.Length;
            }

            int count = r1 < r2 ? r1 : r2;
            // Only the first min(ordinals, configs, icons) entries are processed.
            count = count < r3 ? count : r3;

            FactionDonationRewardBitmask ordinal = FactionDonationRewardBitmask.None;
            ConfFactionDonationReward info = null;
            GUIFactionDonationReward rew = null;

            for (int i = 0; i < count; ++i)
            {
                ordinal = ordinals[i];

                info = infos[i];
                rew = rewards[i];

                // A reward config has to sit at the same index as its ordinal; on a mismatch that
                // reward gets no knot and no icon update.
                if (null == info || info.order != ordinal)
                {
                    continue;
                }
                
                if (null == rew)
                {
                    continue;
                }
                
                // This knot puts the reward's threshold at its icon's x, so the bar reaches the
                // icon exactly when the total meets the threshold. For example, the knots become
                // (0, left), (500, icon x), (2000, right).
                parity.Add(new PiecewiseParity.Knot()
                {
                    Amount = info.qualification_value,
                    Progress = rew.X
                });
                
                // The state starts as Locked, Available overrides it, and Consumed is checked last
                // so it wins when both are true.
                GUIFactionDonationReward.State state = 
                    GUIFactionDonationReward.State.Locked;
                
                if (Bean<LocalUserFactionMan>.Instance.
                        IsDonationRewardAvailable(ordinal))
                {
                    state = 
                        GUIFactionDonationReward.State.Available;
                }

                if (Bean<LocalUserFactionMan>.Instance.
                        IsDonationRewardAcquired(ordinal))
                {
                    state = 
                        GUIFactionDonationReward.State.Consumed;
                }
                
                rew.Setup(ordinal, info.qualification_value, state);
            }
        }

        public void UpdateInfo()
        {
            // Update faction total donation amount and donor count
            
            int total = 0;
            int donors = 0;

            DataFaction faction = Bean<LocalUserFactionMan>.Instance.MyFaction;
            
            if (null != faction)
            {
                total = faction.DonationProgressToday;
                donors = faction.DonorCountToday;
            }

            labelProgress.SetTextEx(total);
            labelDonorCount.SetTextEx(donors);
            
            
            // Update progress bar
            
            float x = parity.Pair(total);
            
            // Converts the mapped x to a fraction of the bar. For example, ends at -1 and 1 with x
            // = 0 give 0.5.
            progress.SetSliderValueEx((x - barLeftEnd) / (barRightEnd - barLeftEnd));
        }

        private void OnUpdatedDonation()
        {
            UpdateInfo();
        }
        
        private void LocateBarEnds()
        {
            UIWidget widget = progress.foregroundWidget;

            if (null == widget)
            {
                return;
            }
            
            Vector3[] worldCorners = widget.worldCorners;
            // In NGUI's corner order, index 0 is bottom-left and index 2 is top-right, giving the
            // horizontal extent.
            barLeftEnd = worldCorners[0].x;
            barRightEnd = worldCorners[2].x;
        }

        /// <summary>
        /// A list of knots kept sorted by Amount, mapping an amount to a bar position by linear
        /// interpolation between neighbouring knots.
        /// </summary>
        private class PiecewiseParity
        {
            private LinkedList<Knot> knots;
            
            public PiecewiseParity()
            {
                knots = new LinkedList<Knot>();
            }
            
            /// <summary>
            /// Insertion keeps Amount ascending, and a knot equal to an existing Amount goes before
            /// it. For example, adding 500 to knots 0 and 2000 walks to 2000 and inserts before it.
            /// </summary>
            public void Add(Knot knot)
            {
                if (knots.Count <= 0)
                {
                    knots.AddFirst(knot);
                    return;
                }
                
                LinkedListNode<Knot> node = knots.First;
                
                while (null != node && node.Value.Amount < knot.Amount)
                {
                    node = node.Next;
                }

                if (null == node)
                {
                    knots.AddLast(knot);
                }
                else
                {
                    knots.AddBefore(node, knot);
                }
            }

            public void Clear()
            {
                knots.Clear();
            }

            /// <summary>
            /// No knots gives 0 and one knot gives its Progress. Otherwise the method walks to the
            /// first knot b whose Amount is not below the input and interpolates from its
            /// predecessor a. For example, with knots (0, -1), (500, 0.2), (2000, 1) and amount
            /// 1250, r = 750 / 1500 = 0.5, giving 0.2 + 0.5 × 0.8 = 0.6. Amounts past the last knot
            /// return the last Progress (1 for 3000).
            /// </summary>
            public float Pair(int amount)
            {
                if (knots.Count < 1)
                {
                    return 0;
                }
                
                LinkedListNode<Knot> a = knots.First;
                LinkedListNode<Knot> b = null;

                if (knots.Count < 2)
                {
                    return a.Value.Progress;
                }
                
                b = a.Next;

                while (null != b && b.Value.Amount < amount)
                {
                    a = b;
                    b = b.Next;
                }

                if (null == b)
                {
                    return a.Value.Progress;
                }

                float r = (float) (amount - a.Value.Amount) / (b.Value.Amount - a.Value.Amount);
                
                return a.Value.Progress + r * (b.Value.Progress - a.Value.Progress);
            }
            
            /// <summary>
            /// A value type, so each Add stores its own copy in the list.
            /// </summary>
            public struct Knot
            {
                public int Amount { get; set; }
                
                public float Progress { get; set; }
            }
        }
    }
}
