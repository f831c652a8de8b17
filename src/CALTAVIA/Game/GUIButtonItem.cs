/*
 * Drives one module-entrance button. RefreshButtonContent stores the entrance's module, config and
 * entrance, rebinds the collider's click to open that module, and sets the label and sprite. These
 * come from the entrance, or from the access-control config when the entrance is null. Clicks are
 * dropped while the tutorial forbids leaving the main town. For the charge gift bag module, a
 * countdown label shows the time left and re-runs the charge refresh when it is due. For the
 * first-charge module, the button hides itself once the configured display time since the award
 * has passed, checked at refresh and every frame in Update.
 */
using CALTAVIA.Unity;
using Unique;
using UnityEngine;
using Client;

namespace CALTAVIA.Game {
	public class GUIButtonItem : GUIView {
		public UISprite btnSprite;
		public UILabel btnNameLabel;
		public UINewIndicator btnNewIndicator;
		public Collider btnCollider;
		public GUICountdownLabel btnTimelabel;
		public GameObject selectState;

		private bool started;

		void Start()
		{
			// The flag makes repeated calls, from Unity and from RefreshButtonContent, harmless.
			if( started ) return;
			started = true;
		}

		public ModuleName GetRelatedModule()
		{
			return moduleName;
		}

		private void OnClickButton(ModuleEntrance entrance = null)
		{
			if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
			JumpTool.OpenModule(moduleName, entrance != null ? entrance.id : 0, ActivityType.NONE);
        }

		/// <summary>
		/// Note: OnEnable -> Start -> RefreshButtonContent. 
		/// </summary>
		public void RefreshButtonContent( ModuleEntrance entrance, bool allowTwoLineTitle = true)
		{
			Start();
			
			// A null entrance keeps the previously held module and config, so the button can be
			// refreshed from the module it already has.
			moduleName = entrance != null ? entrance.module : moduleName;
			moduleConf = entrance != null ? entrance.conf : moduleConf;
			moduleEntrance = entrance;
			btnCollider.ResetOnClick();
			btnCollider.OnAccessLimitedClick( moduleName, () => OnClickButton(entrance));

			if (entrance != null)
			{
				btnNameLabel.SetTextEx(ButtonTitleText(entrance.name, allowTwoLineTitle)); 
				btnSprite.SetSpriteEx(entrance.icon); 
			}
			else if (Config.accesscontrols.ContainsKey(moduleName))
			{
				var conf = Config.accesscontrols[moduleName];
				string title = (entrance != null && entrance.name != null) ? entrance.name : Locale.L(conf.name);
				btnNameLabel.SetTextEx(ButtonTitleText(title, allowTwoLineTitle));
				btnSprite.SetSpriteEx((entrance != null && entrance.icon != null) ? entrance.icon : conf.icon);
			}
			else
			{
				LogMan.Crash("Cannot find access config of {0}", moduleName);
			}

			if( btnTimelabel != null )
				btnTimelabel.On = false;

			RefreshButtonChargePertained();
		}
		/// <summary>
		/// refresh some button status if this button is about charge
		/// </summary>
		private void RefreshButtonChargePertained()
		{
			if( moduleName == ModuleName.MODUEL_NAME_CHARGE_GIFT_BAG )
			{
				var giftbag = Bean<ChargeMan>.Instance.RecommendGiftbag;
				var endTime = Bean<ChargeMan>.Instance.GetEndTime( giftbag );
				var leftTime = endTime - Bean<TimeMan>.Instance.Now;

				// The handler is added only once, since every refresh of a gift bag button would
				// otherwise add another TimeDue handler.
				if( !isTimeLabelEventSubscribed )
				{
					btnTimelabel.TimeDue += (sender, e) => RefreshButtonChargePertained();
					isTimeLabelEventSubscribed = true;
				}

				// Shown only while time remains and the bag is not of the Regular time-limit type;
				// for example, end time 1000 and now 940 leave 60.
				btnTimelabel.On = (leftTime > 0 && giftbag.timeLimitType != ConfChargeGiftBag.GetTimeLimitType.Regular);
				btnTimelabel.Begin( leftTime );
			}

            if (moduleName == ModuleName.MODUEL_NAME_CHARGE_FIRST)
			{
                if (Bean<RoleMan>.Instance.ChargeStatus == DataRoleRun.CashStatus.ChargedGetFirstChargeBonus)
				{
					var getTime = Bean<SettingsMan>.Instance.ChargeFirstAwardGetTime;
					var lastingTime = Config.chargefirst.chargedShownTime.Seconds;
					if(Bean<TimeMan>.Instance.Now - getTime > lastingTime)
					{
						this.SetActiveEx(false);
					} 
				}
			}
		}
		
		void Update()
		{
			if(moduleName == ModuleName.MODUEL_NAME_CHARGE_FIRST)
			{
				if(isActiveAndEnabled && Bean<RoleMan>.Instance.ChargeStatus == DataRoleRun.CashStatus.ChargedGetFirstChargeBonus)
				{
					var getTime = Bean<SettingsMan>.Instance.ChargeFirstAwardGetTime;
					var lastingTime = Config.chargefirst.chargedShownTime.Seconds;
					Deactive(getTime, lastingTime);
				}
			}
		}
		
		/// <summary>
		/// Hides the button once more than lastingTime has passed since startTime and reports
		/// whether it did; for example, start 100 with lasting 30 hides from Now 131 onward.
		/// </summary>
		bool Deactive(long startTime, long lastingTime)
		{
			if(Bean<TimeMan>.Instance.Now - startTime > lastingTime)
			{
				this.SetActiveEx(false);
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Counts new items for the stored entrance, shows the count on the indicator and returns
		/// it to the caller.
		/// </summary>
		public int RefreshNewIndicator()
		{
			int num = UINewIndicator.NumOfNew(moduleEntrance);
			
			btnNewIndicator.SetNumEx(num);
			
			return num;
		}

		/// <summary>
		/// Splits at the midpoint into two lines, so "ABCDEFG" (length 7) becomes "ABC" and "DEFG".
		/// Text that is empty, already multi-line, shorter than 4 characters, or with splitting
		/// disabled is returned unchanged.
		/// </summary>
		string ButtonTitleText(string text, bool allowTwoLineTitle)
		{
			if (!allowTwoLineTitle || string.IsNullOrEmpty(text) || text.Contains("\n") || text.Length < 4)
				return text;

			return text.Substring(0, text.Length / 2) + "\n" + text.Substring(text.Length / 2);
		}

		public void SetSelected(bool selected)
		{
			selectState.SetActiveEx(selected);
		}
		// data references
		private ModuleName moduleName = ModuleName.MODULE_NAME_NONE;
		private ConfSystemConst.Module moduleConf  = null;
		private ModuleEntrance moduleEntrance = null;

		private bool isTimeLabelEventSubscribed = false;
	}
}
