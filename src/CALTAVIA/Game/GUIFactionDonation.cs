/*
 * A faction donation window that shows today's faction-wide donation progress and three donation
 * tiers (Standard, Premium, Deluxe). Button wiring happens once in OnInit. Manager events are
 * subscribed in OnShow and removed in OnHide, so a hidden window gets no callbacks. OnRefresh and
 * each Donated event call Setup, which rebuilds the progress bar and hands each tier, together
 * with the player's donation level for today, to the matching plan view. A donation also opens a
 * dialog that lists that tier's bonuses.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionDonation : GUIWindow
    {
        // Auto generated C# commands

        public class Cmd : CmdBase
        {
            /// <summary>
            /// The command that opens this window; it carries no data beyond its CmdFactionDonation
            /// id.
            /// </summary>
            public Cmd()
                : base(CmdID.CmdFactionDonation)
            {
                
            }
        }

        // Auto generated C# fields

        [SerializeField] 
        private Collider buttonClose;

        [SerializeField] 
        private GUIFactionDonationProgress donationProgress;
        
        [SerializeField] 
        private GUIFactionDonationPlan[] plans;

        [SerializeField]
        private GameObject vip;
        
        /// <summary>
        /// The tier order shown on screen. Entry i is drawn by plans[i], so this order has to match
        /// the order of the plan views set in the scene.
        /// </summary>
        private FactionDonationLevel[] donationPlans;
        
        protected override void OnInit()
        {
            RegisterInternalEvents();
            
            // Filled in OnInit, ahead of any OnRefresh, because Setup reads its length.
            donationPlans = new FactionDonationLevel[] 
            { 
                FactionDonationLevel.Standard,
                FactionDonationLevel.Premium,
                FactionDonationLevel.Deluxe
            };
        }

        protected override void OnShow()
        {
            RegisterExternalEvents();

            // The VIP object is hidden when IsAppStore returns true and shown otherwise, each time
            // the window opens.
            vip.SetActiveEx(!Bean<ServerMan>.Instance.IsAppStore());
        }

        protected override void OnHide()
        {
            UnregisterExternalEvents();
        }

        protected override void OnRefresh()
        {
            Setup();
        }

        private void RegisterInternalEvents()
        {
            UIEventUtils.OnClick(buttonClose, OnClickButtonClose);
        }
        
        private void RegisterExternalEvents()
        {
            LocalUserFactionMan factionMan = Bean<LocalUserFactionMan>.Instance;
            
            // Paired with the removal in OnHide; subscribing without removing would run OnDonated
            // once more per donation and open an extra reward dialog.
            factionMan.Donated += OnDonated;

            factionMan.DateChange += OnDateChange;
        }

        private void UnregisterExternalEvents()
        {
            LocalUserFactionMan factionMan = Bean<LocalUserFactionMan>.Instance;
            
            factionMan.Donated -= OnDonated;
            
            factionMan.DateChange -= OnDateChange;
        }

        private void OnClickButtonClose()
        {
            Finish();
        }
        
        private void OnDonated(object sender, FactionDonationEventArgs e)
        {
            // With null arguments nothing is redrawn and no dialog opens.
            if (null == e)
            {
                return;
            }

            // Update faction donation progress bar

            if (null != donationProgress)
            {
                donationProgress.Setup();
            }
            
            // Redraw donation plans

            Setup();
            
            // Popup reward dialog

            ConfFactionDonation plan = 
                Bean<FactionMan>.Instance.GetDonationByLevelEnum(e.Level);

            // The dialog opens only when the tier's config is found and has at least one bonus;
            // the bonus array is copied into a new list for it.
            if(null != plan && 
                null != plan.bonuses && plan.bonuses.Length > 0)
            {
                DialogCreator.ShowGetItemDialog(new List<ConfBonus>(plan.bonuses));
            }
        }

        private void OnDateChange()
        {
            // Someone has crossed midnight, because a mobile device user has changed the date of
            // his device lately. We must refresh the donation panel's donation progress bar.

            if (null == donationProgress)
            {
                return;
            }
            
            // Setup comes before UpdateInfo because Setup rebuilds the amount-to-position mapping
            // that UpdateInfo uses to place the slider. This handler leaves the plan buttons
            // unchanged.
            donationProgress.Setup();
            donationProgress.UpdateInfo();
        }
        
        private void Setup()
        {
            if (null != donationProgress)
            {
                donationProgress.Setup();
                donationProgress.UpdateInfo();
            }
            
            // The tier the player donated at today; every plan receives it so each card can tell
            // whether it is the chosen tier.
            FactionDonationLevel myRecentDonationLevel =
                Bean<LocalUserFactionMan>.Instance.MyDonationToday;

            int r1 = donationPlans.Length;
            int r2 = null == plans ? 0 : plans.Length;
            // Only as many tiers as there are plan views are set up. For example, 3 tiers and 2
            // views set up Standard and Premium only, and a null plans array gives 0.
            int count = r1 < r2 ? r1 : r2;

            for(int i = 0; i < count; ++i)
            {
                plans[i].Setup(donationPlans[i], myRecentDonationLevel);
            }
        }
    }
}
