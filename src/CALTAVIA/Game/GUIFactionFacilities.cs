/*
 * Runs the faction facilities window, wiring its buttons, a paginator of cabin pages, a swipe
 * detector and a 3D cabin scene. It keeps the badges and arrow buttons in step with faction state.
 * OnShow loads the 3D scene, shows the remembered page, and closes the window if the user is not a
 * proper faction member; otherwise it fills in the buttons, bulletin and badges and schedules a
 * tutorial check. OnShow subscribes to faction manager events, and OnHide removes them and
 * destroys the 3D scene. Page turns refresh the arrows from per-page cabin activity and headsup
 * counts.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 仙盟建筑主经营界面。
    /// </summary>
    public class GUIFactionFacilities : GUIWindow
    {
        [SerializeField]
        private GameObject goButtonAdministrate;

        [SerializeField]
        private GameObject goButtonNotify;

        [SerializeField]
        private UILabel labelBulletin;

        [SerializeField]
        private Collider buttonDonate;

        [SerializeField]
        private Collider buttonAdministrate;

        [SerializeField]
        private Collider buttonNotify;

        [SerializeField]
        private Collider buttonUpgradeFacilities;

        [SerializeField]
        private Collider buttonLeft;

        [SerializeField]
        private Collider buttonRight;

        [SerializeField]
        private UINewIndicator buttonDonateBadge;

        [SerializeField]
        private UINewIndicator buttonAdminBadge;

        [SerializeField]
        private UINewIndicator buttonLeftBadge;

        [SerializeField]
        private UINewIndicator buttonRightBadge;

        [SerializeField]
        private GUIFactionFacilitiesPaginator paginator;

        [SerializeField]
        private GUIFactionCabinPageSwipeNavi swipeNavi;

        /// <summary>
        /// Page index to show on the next OnShow. PromisePageRevisit sets it and OnShow resets it
        /// to 0 after use.
        /// </summary>
        private int pageRevisit;
						
		public class Cmd : CmdBase { 
			public Cmd() : base(CmdID.CmdFactionFacilityNavi){} 
		}
		
		/// <summary>
		/// Command for the shared currency bar, set to the faction layout.
		/// </summary>
		public class CmdCommonCurrency : GUICommonCurrency.Cmd { 
			public CmdCommonCurrency() : base(CmdID.CmdFactionFacilitiesCommonCurrency) {
				this.info = GUICommonCurrency.LayoutFaction;
			}
		}				
						
        public void PromisePageRevisit()
        {            
            // Without a paginator, the stored index is left unchanged.
            if (paginator != null) { pageRevisit = paginator.CurrentIndex; }
        }

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            // Adds the 3D cabins' load operations to the list passed in, before the window is
            // shown.
            GUIFactionCabins3D.PreloadBeforeShow(operations);
        }

#region Event Callbacks

        protected override void OnInit()
        {
            base.OnInit();

            UIEventUtils.OnClick(buttonDonate, OnClickButtonDonate);
            UIEventUtils.OnClick(buttonAdministrate, OnClickButtonAdministrate);
            UIEventUtils.OnClick(buttonNotify, OnClickButtonNotify);
            UIEventUtils.OnClick(buttonUpgradeFacilities, OnClickButtonUpgradeFacilities);
            UIEventUtils.OnClick(buttonLeft, OnClickButtonLeft);
            UIEventUtils.OnClick(buttonRight, OnClickButtonRight);

            if (paginator != null)
            {
                paginator.OnInit();
            }

            if (swipeNavi != null)
            {
                // OnSwipe turns only toward a side whose arrow is showing.
                swipeNavi.Swipe += OnSwipe;
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            RegisterExternalEvents();

            GUIFactionCabins3D.LoadScene(this);

            if (paginator != null)
            {
                paginator.OnShow();
                // The remembered page is shown first and its camera set, then the arrows are
                // recomputed for that index.
                paginator.TryShowPageAt(pageRevisit);
                if (paginator.CurrentPage != null)
                {
                    paginator.CurrentPage.SetCamera();
                }
                UpdateButtonArrows();
            }

            // A user who is not a proper member gets the window closed, and none of the fields
            // below are filled.
            if (!Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFactionFacilities, null);
                return;
            }

            goButtonAdministrate.SetActiveEx(Bean<LocalUserFactionMan>.Instance.CanRecruitNewMember);
            goButtonNotify.SetActiveEx(Bean<LocalUserFactionMan>.Instance.CanPublishNotification);
            labelBulletin.SetTextEx(Bean<LocalUserFactionMan>.Instance.MyFaction.Bulletin);
            SetBadgeAdmin();
            SetBadgeDonation();

            // Reset after use, so later shows start at page 0 unless PromisePageRevisit is called
            // again.
            pageRevisit = 0;

            // After a 0.1 second wait, a forced tutorial for this screen is tried first. Only if
            // that does not trigger is a waiting tutorial step named for this page tried.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
                {
                    if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_FACILITIES))
						Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageFactionFacilitiesShow");
                }, true);
        }

        protected override void OnHide()
        {
            base.OnHide();
            if (paginator != null)
            {
                paginator.OnHide();
            }
            // Releases the 3D scene loaded in OnShow.
            GUIFactionCabins3D.Destroy();
            UnregisterExternalEvents();
        }

        private void RegisterExternalEvents()
        {
            Bean<LocalUserFactionMan>.Instance.LostMembership += OnLostMembership;
            Bean<LocalUserFactionMan>.Instance.UpdatedFacilities += OnUpdatedFacilities;
            Bean<LocalUserFactionMan>.Instance.SentNotification += OnSentNotification;
            Bean<LocalUserFactionMan>.Instance.UpdatedApplicants += OnUpdatedApplicants;
            Bean<LocalUserFactionMan>.Instance.Donated += OnDonated;
            Bean<LocalUserFactionMan>.Instance.UpdatedDonation += OnUpdatedDonation;
            Bean<LocalUserFactionMan>.Instance.AcquiredDonationReward += OnAcquiredDonationReward;
            
            // Access to the facilities through MyFaction is guarded by membership.
            // UnregisterExternalEvents uses the same test to remove the handler.
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities.FacilityLevelUp += OnFacilityLevelUp;
            }
        }

        private void UnregisterExternalEvents()
        {
            Bean<LocalUserFactionMan>.Instance.LostMembership -= OnLostMembership;
            Bean<LocalUserFactionMan>.Instance.UpdatedFacilities -= OnUpdatedFacilities;
            Bean<LocalUserFactionMan>.Instance.SentNotification -= OnSentNotification;
            Bean<LocalUserFactionMan>.Instance.UpdatedApplicants -= OnUpdatedApplicants;
            Bean<LocalUserFactionMan>.Instance.Donated -= OnDonated;
            Bean<LocalUserFactionMan>.Instance.UpdatedDonation -= OnUpdatedDonation;
            Bean<LocalUserFactionMan>.Instance.AcquiredDonationReward -= OnAcquiredDonationReward;

            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities.FacilityLevelUp -= OnFacilityLevelUp;
            }
        }

        private void OnLostMembership()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFactionFacilities, null);
        }

        /// <summary>
        /// Facility data changes refresh only the page being shown.
        /// </summary>
        private void OnUpdatedFacilities()
        {
            if (paginator != null)
            {
                paginator.UpdateCurrentPage();
            }
        }

        private void OnSentNotification()
        {
            UIUtils.ShowSystemNormalMessage(FactionStrings.Notification.SentSuccessfully);
        }

        private void OnUpdatedApplicants(object sender, FactionApplicantsEventArgs e)
        {
            SetBadgeAdmin();
        }

        /// <summary>
        /// Each donation-related event simply recounts the donation badge.
        /// </summary>
        private void OnDonated(object sender, FactionDonationEventArgs e)
        {
            SetBadgeDonation();
        }

        private void OnUpdatedDonation()
        {
            SetBadgeDonation();
        }

        private void OnAcquiredDonationReward(int ordinal)
        {
            SetBadgeDonation();
        }
        
        private void OnFacilityLevelUp(object sender, FacilityLevelUpEventArgs e)
        {

            // The upgrade message needs the facility's name, so it appears only when the sender is
            // a facility. The current page is refreshed in either case.
            DataFactionFacility cabin = sender as DataFactionFacility;
            if (cabin != null)
            {
                string format = FactionStrings.Facilities.UpgradeFinished;
                StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
                // The pooled builder is cleared before use and returned after.
                sb.Length = 0;
                sb.AppendFormat(format, cabin.Name);
                UIUtils.ShowSystemNormalMessage(sb.ToString());
                ObjectPool<StringBuilder >.Dealloc(sb);
            }

            if (paginator != null)
            {
                paginator.UpdateCurrentPage();
            }
        }
        
#endregion

        //--------------------------
        // Callbacks.
        //--------------------------
        private void OnClickButtonLeft()
        {
            TurnPageBackward();
        }

        private void OnClickButtonRight()
        {
            TurnPageForward();
        }

        private void OnSwipe(bool toRight)
        {
            // toRight comes from a leftward drag and turns the page forward. Each direction turns
            // only while its arrow button is active, so a swipe cannot go where the arrows cannot.
            if (toRight && buttonRight.GetActiveSelfEx())
            {
                TurnPageForward();
            }
            
            if (!toRight && buttonLeft.GetActiveSelfEx())
            {
                TurnPageBackward();
            }
        }

        
        private void OnClickButtonDonate()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIFactionDonation.Cmd());
        }

        private void OnClickButtonAdministrate()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIFactionAdministration.Cmd());
        }

        private void OnClickButtonNotify()
        {
            // The checks run in order, permission first and then the remaining notification count.
            // The dialog opens only when both pass.
            if (!Bean<LocalUserFactionMan>.Instance.CanPublishNotification)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Notification.NoAuthToSend);
            }
            else if (!Bean<LocalUserFactionMan>.Instance.HasNotificationCountLeft)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Notification.OutOfTimes);
            }
            else new DialogFactionNotice().Show();
        }

        private void OnClickButtonUpgradeFacilities()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIFactionFacilityMainHall.Cmd());
        }



        //--------------------------
        // Private methods.
        //--------------------------
        private void SetBadgeDonation()
        {
            // The mask picks which category of new items is counted for the badge. The applicants
            // badge below does the same with its own mask.
            FactionUITool.NewIndicatorBitmask mask = FactionUITool.NewIndicatorBitmask.Donation;
            int num = FactionUITool.GetNewIndicatorNum(mask);
            buttonDonateBadge.SetNumEx(num);
        }

        private void SetBadgeAdmin()
        {
            FactionUITool.NewIndicatorBitmask mask = FactionUITool.NewIndicatorBitmask.Applicants;
            int num = FactionUITool.GetNewIndicatorNum(mask);
            buttonAdminBadge.SetNumEx(num);
        }

        private void TurnPageBackward()
        {
            if (paginator != null)
            {
                paginator.TurnBackward();
                UpdateButtonArrows();
            }
        }

        private void TurnPageForward()
        {
            if (paginator != null)
            {
                paginator.TurnForward();
                UpdateButtonArrows();
            }
        }

        private void UpdateButtonArrows()
        {
            if (paginator == null)
            {
                return;
            }

            bool active = false;
            int headsup = 0;

            // The left arrow covers pages before the current one and the right arrow covers pages
            // after it. Example: with 3 pages at index 1, the left arrow scans page 0 and the
            // right arrow scans page 2. At index 0 the left range is empty, so the left arrow
            // hides and its badge shows 0.
            int index = paginator.CurrentIndex;
            Foo(0, index, out active, out headsup);

            buttonLeft.SetActiveEx(active);
            buttonLeftBadge.SetNumEx(headsup);

            Foo(index + 1, paginator.PageLength, out active, out headsup);
            
            buttonRight.SetActiveEx(active);
            buttonRightBadge.SetNumEx(headsup);
        }

        /// <summary>
        /// Scans pages from start up to but excluding end. active becomes true once any page has
        /// active cabins, and after that the check is no longer called, while headsup is summed
        /// over every page in the range. An empty range leaves false and 0.
        /// </summary>
        private void Foo(int start, int end, out bool active, out int headsup)
        {
            active = false;
            headsup = 0;

            for (int i = start; i < end; ++i)
            {
                if (!active) active = paginator.IsCabinsActiveAtPage(i);
                headsup += paginator.HeadsupAtPage(i);
            }
        }

        #region Tutorial

        public override GameObject GetButton(string buttonAlias, int param)
        {
            // WholeUI returns the window root, and ClickBtnRight gives the right arrow.
            // ClickBtnFacility is passed to the paginator and yields null when there is none. Any
            // other alias yields null.
            if (buttonAlias == "WholeUI") return gameObject;

            if(buttonAlias=="ClickBtnFacility")
            {
                if (paginator != null)
                {
                    return paginator.GetButton(buttonAlias, param);
                }
            }
            else if(buttonAlias=="ClickBtnRight")
            {
                return buttonRight != null ? buttonRight.gameObject : null;
            }
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if(buttonAlias=="ClickBtnFacility")
            {
                if (paginator != null)
                {
                    paginator.DoTutorialStep(buttonAlias, param);
                }
            }
            else if(buttonAlias=="ClickBtnRight")
            {
                // The right-arrow step does the same page turn as a real click, and
                // ClickBtnFacility steps are passed on to the paginator.
                OnClickButtonRight();
            }
        }

        #endregion
    }
}
