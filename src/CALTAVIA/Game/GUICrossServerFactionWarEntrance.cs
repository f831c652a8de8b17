/*
 * Places an entrance button at a given anchor transform and sends clicks into the faction war
 * screens. SetNextTo stores the anchor and calls UpdateStatus. UpdateStatus hides the button when
 * there is no anchor, when the faction war module is locked, or when cross-server attendance is
 * unavailable. While the view is shown, the manager's open and close events rerun that check.
 * OnShow subscribes those events and OnHide removes them, so the two calls must stay paired.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Entrance button to the cross-server faction war.
    /// </summary>
    public class GUICrossServerFactionWarEntrance : CALTAVIA.Unity.GUIView
    {
        [SerializeField]
        private GameObject goIndicator;
        public UnityEngine.Collider btnEntrance;
        private Transform t;

        //--------------------------
        // GUIView
        //---------------------------
        public void OnInit()
        {
            CALTAVIA.Unity.UIEventUtils.OnClick(btnEntrance, OnClickXServerBtn);
        }

        private void OnClickXServerBtn()
        {
            // The click does nothing unless the facilities navigation window exists. That window's
            // current page is saved first, so it reopens on the same page the next time it is
            // shown.
            GUIFactionFacilities win = Bean<CALTAVIA.Unity.UIMan>.Instance.architectureMan.GetWindow(WindowID.WinFactionFacilityNavi) as GUIFactionFacilities;
            if (win == null) return;

            win.PromisePageRevisit();

            // The war area opens only when all three hold: now is inside the war date period, the
            // user applied this season, and the current round is not marked cross-server. Any
            // other case opens enrollment.
            if (Bean<FactionWarMan>.Instance.WarDatePeriod.Within(Bean<TimeMan>.Instance.Now) && 
                Bean<FactionWarMan>.Instance.AppliedCurSeason && !Bean<FactionWarMan>.Instance.Round.isForCrossServer)
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow((CALTAVIA.Unity.CmdBase)new GUIFactionWarArea.Cmd());
            }
            else
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow((CALTAVIA.Unity.CmdBase)new GUIFactionWarEnroll.Cmd(true));
            }
        }

        	public void OnShow()
        	{
				this.RegisterExternalEvents();
        		this.SetNewIndicator();
        	}

        public void OnHide()
        {
            UnregisterExternalEvents();
        }

        public void SetNextTo(Transform t)
        {
            this.t = t;
            // UpdateStatus runs before the null check, so a null anchor still hides the button.
            UpdateStatus();
            if (t == null) return;
            this.CacheTransform.localPosition = t.localPosition;
            this.CacheTransform.localScale = t.localScale;
        }

        public void UpdateStatus()
        {
            if (t == null)
            {
                this.CacheGameObject.SetActive(false);
            }
            else
            {
                bool show = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_FACTION_WAR) && Bean<FactionWarMan>.Instance.CanAttendCrossServer;
                this.CacheGameObject.SetActive(show);

                SetNewIndicator();
            }
        }
		private void RegisterExternalEvents() {			
			Bean<FactionWarMan>.Instance.OnCanOpenCrossServer += OnCanOpenCrossServer;
			Bean<FactionWarMan>.Instance.OnCrossServerClose += OnCrossServerClose;
		}
		private void UnregisterExternalEvents() {			
			Bean<FactionWarMan>.Instance.OnCanOpenCrossServer -= OnCanOpenCrossServer;
			Bean<FactionWarMan>.Instance.OnCrossServerClose -= OnCrossServerClose;
		}

		private void OnCanOpenCrossServer() {
			UpdateStatus();
		}
		private void OnCrossServerClose() {
			UpdateStatus();
		}
				
		private void SetNewIndicator()
		{
			// The indicator needs the module unlocked and a sign-up this season. It then lights
			// for any of these: a new battle record, a claimable achievement award, a free
			// resource-point slot, or a cross-server view not yet seen.
			bool moduleOpen = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_FACTION_WAR);
			bool isSignUp = Bean<FactionWarMan>.Instance.AppliedCurSeason;
			bool isHasRecord = Bean<FactionWarMan>.Instance.HasNewBattleRecord;
			bool isCanShare = Bean<FactionWarMan>.Instance.CanGetAchievementAward();
			bool isSlotFree = Bean<FactionWarMan>.Instance.ResrcPtSlotAvailable;
			
			bool isViewed = Bean<FactionWarMan>.Instance.CrossServerViewed;

			bool show = false;
			if (moduleOpen)
			{
				if (isSignUp)
				{
					if (isHasRecord || isCanShare || isSlotFree || (!isViewed)) show = true;
				}
			}
			
			goIndicator.SetActiveEx(show);
		}
	}
}
