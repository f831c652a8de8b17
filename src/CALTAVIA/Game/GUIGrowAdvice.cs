/*
 * Shows growth advice: a list of recommended systems to improve and a fight-power target with its
 * reward. OnShow updates the recommendation values in GrowAdviceMan, attaches the list listener,
 * adds OnRefresh to the manager's refresh delegate and registers both buttons. OnHide undoes the
 * listener, delegate and button steps. Each refresh rebuilds the list from
 * GrowAdviceMan.growAdvices and redraws the target progress. That redraw also stores the current
 * target, which the button handlers read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIGrowAdvice : CALTAVIA.Unity.GUIWindow
	{
		public class Cmd : CmdBase
		{
			public Cmd () : base(CmdID.CmdGrowAdvice)
			{
				
			}
		}

		public class CmdCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdCommonCurrency () : base(CmdID.CmdGrowAdviceCommonCurrency)
			{
			}
		}

		public UILabel title;
		public UILabel conditionDesc;
		public UILabel fightPowerCondtion;
		public UILabel fightPowerStatus;
		public UILabel starCondition;
		public UILabel starStatus;
		
		public UILabel bonusDesc;
		public UIUnifiedIcon[] bonuses;
		public Collider previewBtn;
		public Collider getBtn;
		public GameObject getBtnHint;
		
		public UILabel completeDesc;
		public GameObject conditionBonusGO;
		public UIList recommendSystems;
		
		Color origColor;
		ListEventListener systemListEventListener;

		public static Color CompleteColor {
			get {
				return CommonTools.GetCommonQualityColor (2);
			}
		}

		protected override void OnInit ()
		{
			title.SetTextEx (Locale.L ("ui.grow.advice.title"));
			conditionDesc.SetTextEx (Locale.L ("ui.grow.advice.condition"));
			starCondition.SetTextEx (Locale.L ("ui.grow.advice.bonus"));
			// The label's initial colour is kept as the not-yet-met colour that
			// SetCondtionDescColor falls back to.
			origColor = fightPowerCondtion.color;
			InitUIEvent ();

		}
        private void InitUIEvent()
        {
            systemListEventListener = new ListEventListener()
            {
					onClickItem = OnClickListItem
            };
        }
        /// <summary>
        /// Uses the target stored by the last RefreshFightPowerTargetProgress. Confirming the
        /// dialog commits the award claim through GrowAdviceMan.
        /// </summary>
        private void OnGetBtnClick()
        {
            DialogCreator.ShowAwardDialog(Locale.L("ui.grow.advice.recommend.award.title"), Locale.L("ui.grow.advice.recommend.award.dialog.desc"),
                confFightPowerTarget.bonuses, false, true, () => Bean<GrowAdviceMan>.Instance.CommitGetFightPowerLevelAward());
        }
        /// <summary>
        /// Shows the same dialog as the get button, but with the fifth argument false and no
        /// callback, so closing it commits nothing.
        /// </summary>
        private void OnPreviewBtnClick()
        {
            DialogCreator.ShowAwardDialog(Locale.L("ui.grow.advice.recommend.award.title"), Locale.L("ui.grow.advice.recommend.award.dialog.desc"),
                confFightPowerTarget.bonuses, false, false, null);
        }
		void MessengerOperator (bool addOrRemove)
		{
            if (addOrRemove)
            {
                Bean<GrowAdviceMan>.Instance.refresh = (FFAction)Delegate.Combine(
                    Bean<GrowAdviceMan>.Instance.refresh, new FFAction(OnRefresh));
                ClickLimitTool.Add(getBtn.gameObject, OnGetBtnClick, ConfClickLimit.ButtonName.Default);
                ClickLimitTool.Add(previewBtn.gameObject, OnPreviewBtnClick, ConfClickLimit.ButtonName.Default);
            }
            else
            {
                // Delegate.Remove matches delegates by target and method, so the new FFAction
                // built here removes the one that Delegate.Combine added on show.
                Bean<GrowAdviceMan>.Instance.refresh = (FFAction)Delegate.Remove(
                    Bean<GrowAdviceMan>.Instance.refresh, new FFAction(OnRefresh));
                ClickLimitTool.Remove(getBtn.gameObject);
                ClickLimitTool.Remove(previewBtn.gameObject);
            }
		}
		
        void OnClickListItem(EventBase e)
        {
            // The event index points straight into growAdvices, the same list handed to the UI
            // list in RefreshSystemList, so both must keep the same order.
            var data = Bean<GrowAdviceMan>.Instance.growAdvices[(e as ListEvent).index];
            var confSystem = data.confSystem;
            // The lock check comes first, so a locked system shows the not-open message even when
            // CanJump would also fail.
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(confSystem.module_name))
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.grow.advice.system.not.open.yet"));
                return;
            }
            if (!Bean<GrowAdviceMan>.Instance.CanJump(confSystem.module_name))
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.grow.advice.system.not.enough.item"));
                return;
            }
            JumpTool.JumpTo(confSystem.path);
        }
		protected override void OnShow ()
		{
			 Bean<GrowAdviceMan>.Instance.UpdateCurRecommendValues(); 
			 recommendSystems.AddEventListener (systemListEventListener);
			 MessengerOperator (true);
		}
		
		protected override void OnHide ()
		{
			MessengerOperator (false);
			recommendSystems.RemoveEventListener (systemListEventListener);
		}
		
		protected override void OnRefresh ()
		{
			RefreshSystemList ();
			RefreshFightPowerTargetProgress ();
		}

		void RefreshSystemList ()
		{
			Bean<GrowAdviceMan>.Instance.RefreshRecommendSystems ();
			recommendSystems.SetData (new ListProvider (Bean<GrowAdviceMan>.Instance.growAdvices as IList));
		}
		
		/// <summary>
		/// The fight-power labels take CompleteColor once the historical maximum reaches the
		/// target. The star labels take it once CompleteSystems reaches the advice count. For
		/// example, 5 of 5 qualifies but 3 of 5 does not. An empty list also qualifies, since 0
		/// &gt;= 0.
		/// </summary>
		void SetCondtionDescColor (ConfGrowAdviceTarget confFightPowerTarget)
		{
			Color color = Bean<GrowAdviceMan>.Instance.HistoricalMaxFightPower >= 
                confFightPowerTarget.target_fight_power ? CompleteColor : origColor;
			fightPowerCondtion.color = color;
			fightPowerStatus.color = color;
			Color color2 = Bean<GrowAdviceMan>.Instance.CompleteSystems >= 
                Bean<GrowAdviceMan>.Instance.growAdvices.Count ? CompleteColor : origColor;
			starCondition.color = color2;
			starStatus.color = color2;
		}
		
        ConfGrowAdviceTarget confFightPowerTarget;
		void RefreshFightPowerTargetProgress ()
		{
			// When every level is done, the condition area is hidden and confFightPowerTarget
			// keeps the value from the last refresh that had a target.
			if (Bean<GrowAdviceMan>.Instance.completeAllFightLevels) {
				conditionBonusGO.SetActive (false);
				completeDesc.SetActiveEx (true);
			} else {
				conditionBonusGO.SetActive (true);
				completeDesc.SetActiveEx (false);
				confFightPowerTarget = Bean<GrowAdviceMan>.Instance.GrowAdviceTarget;
				fightPowerCondtion.SetTextEx (Locale.L ("ui.grow.advice.fightPower.condition", confFightPowerTarget.target_fight_power));
				fightPowerStatus.SetTextEx (Locale.L ("ui.grow.advice.fightPower.progress", 
			                                      Bean<GrowAdviceMan>.Instance.HistoricalMaxFightPower, 
			                                      confFightPowerTarget.target_fight_power));
				starStatus.SetTextEx (Locale.L ("ui.grow.advice.star.progress", 
			                            Bean<GrowAdviceMan>.Instance.CompleteSystems, 
			                            Bean<GrowAdviceMan>.Instance.growAdvices.Count));
		
				SetCondtionDescColor (confFightPowerTarget);							    	
				// In this branch the get button shows when the bonus condition is met, and the
				// preview button shows otherwise.
				bool meet = Bean<GrowAdviceMan>.Instance.MeetBonusCondition ();
				getBtn.SetActiveEx (meet);
				previewBtn.SetActiveEx (!meet);
			}
		}
	}
}
