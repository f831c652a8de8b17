/*
 * First-charge reward window: it lists the configured first-charge gifts, shows the gift hero as a
 * 3D model, and drives one button through three charge states. OnShow fills the labels and icons
 * from Config.chargefirst and loads the hero model. OnRefresh picks the button text from RoleMan's
 * ChargeStatus. OnChargeBtn uses that same status either to open the VIP charge view or to claim
 * the bonus from the server. A successful claim moves the status to "bonus got" and refreshes,
 * which turns the button into a label with no action.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIChargeFirst : GUIWindow
	{
		new public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdChargeFirst)
			{
			}
		}

		public UIUnifiedIcon[] bonuses;
		public Collider chargeBtn;
		public UILabel chargeBtnDesc;
		public Collider	closeBtn;
		public UILabel[] descs;
		public UISprite cashSprite;
		public UILabel bonusDesc;
		public Collider	animBtn;
		public GUIHeroModel heroModel;

		private UIUnifiedIcon heroIcon;
		/// <summary>
		/// Hero id of the hero gift found in OnShow; 0 until then.
		/// </summary>
		private int bonusHeroId = 0;

		protected override void OnInit()
		{
			closeBtn.OnClick(delegate{
				Finish();
			});

			chargeBtn.OnClick(OnChargeBtn);
			animBtn.OnClick(OnAnimBtn);

			bonusDesc.SetTextEx(Locale.L("ui.charge.first.charge.bonus"));
		}

		protected override void OnShow()
		{
			ConfChargeFirstBonus confChargeFirstBonus = Config.chargefirst;

			//label
			for (int i = 0; i < confChargeFirstBonus.descs.Length; i++)
			{
				// Indexes the descs labels by the config's count, so the prefab needs at least
				// that many labels.
				descs[i].SetLocalTextEx(confChargeFirstBonus.descs[i]);
			}

			// Walks the icon slots, so the config needs at least as many gifts as there are icons;
			// a hero gift's icon gets no tip and is remembered instead.
			for (int i = 0; i < bonuses.Length; i++)
			{
				if (confChargeFirstBonus.gifts[i].bonus_type == EGoodsType.GOODS_HERO)
				{
					heroIcon = bonuses[i];
					bonusHeroId = confChargeFirstBonus.gifts[i].bonus_id;
				}
				else
				{
					bonuses[i].Params.ShowTip = true;
				}
				bonuses[i].Show(confChargeFirstBonus.gifts[i]).SetCount(confChargeFirstBonus.gifts[i].bonus_count);
			}

			MessengerOperator(true);

			heroModel.PlaySelectionSound = true;
			// GetBonusHeroId returns 0 when no gift is a hero.
			heroModel.ShowHero(GetBonusHeroId());
			heroModel.PlayAction(Client.Character.CharacterActionType.ACTION_SELECTION);
		}

		protected override void OnHide()
		{
			// The model is destroyed on each hide and reloaded by ShowHero on the next OnShow.
			if (heroModel != null)
			{
				heroModel.Destroy();
			}
			MessengerOperator(false);
		}

		private void MessengerOperator(bool addOrRemove)
		{
		}

		/// <summary>
		/// Scans gifts in order and returns the first hero's id, or 0 if there is none.
		/// </summary>
		private int GetBonusHeroId()
		{
			ConfChargeFirstBonus confChargeFirstBonus = Config.chargefirst;
			foreach (var bonus in confChargeFirstBonus.gifts)
			{
				if (bonus.bonus_type == EGoodsType.GOODS_HERO)
				{
					return bonus.bonus_id;
				}
			}
			return 0;
		}

		/// <summary>
		/// Not charged shows the charge text, charged but unclaimed shows the claim text, and any
		/// other status shows the already-got text.
		/// </summary>
		protected override void OnRefresh()
		{
			if(Bean<RoleMan>.Instance.ChargeStatus == DataRoleRun.CashStatus.None)
			{
				chargeBtnDesc.SetLocalTextEx("ui.charge.first.charge");
			}
			else if(Bean<RoleMan>.Instance.ChargeStatus == DataRoleRun.CashStatus.ChargedNotGetFirstChargeBonus)
			{
				chargeBtnDesc.SetLocalTextEx("ui.charge.first.get");
			}
			else
			{
				chargeBtnDesc.SetLocalTextEx("ui.charge.first.got");
			}
		}

		/// <summary>
		/// In any status other than the two handled here, a click does nothing.
		/// </summary>
		private void OnChargeBtn()
		{
			if(Bean<RoleMan>.Instance.ChargeStatus == DataRoleRun.CashStatus.None)
			{
				VipUITool.OpenVIPChargeView();
			}
			else if(Bean<RoleMan>.Instance.ChargeStatus == DataRoleRun.CashStatus.ChargedNotGetFirstChargeBonus)
			{
				CommitChargeFirstBonus();
			}
		}

		private void OnAnimBtn()
		{
			AnimPreloader.PreloadAndPlay(Config.chargeconst.animId);
		}

		/// <summary>
		/// Sends the claim request; the result arrives in RecvChargeFirstBonus.
		/// </summary>
		private void CommitChargeFirstBonus()
		{
			TaskChargeFirstAwardGet task = new TaskChargeFirstAwardGet();
			task.OnFinish(RecvChargeFirstBonus);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		/// <summary>
		/// Acts only on an accepted task. Tracking starts before the bonus is merged into the
		/// inventory and the stop event is broadcast after it.
		/// </summary>
		private void RecvChargeFirstBonus(NetworkTask t)
		{
			TaskChargeFirstAwardGet task = t as TaskChargeFirstAwardGet;
			if (task != null && task.IsAccpeted)
			{
				Bean<TrackerMan>.Instance.StartTrack();

				TaskChargeFirstAwardGet.Result result = task.GetResult() as TaskChargeFirstAwardGet.Result;
				Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonus);
				Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);


				// The status is set before OnRefresh so the button shows the already-got text and
				// later clicks fall through OnChargeBtn.
				Bean<RoleMan>.Instance.ChargeStatus = DataRoleRun.CashStatus.ChargedGetFirstChargeBonus;

				OnRefresh();

				Bean<SettingsMan>.Instance.ChargeFirstAwardGetTime = Bean<TimeMan>.Instance.Now;
			}
		}

		/// <summary>
		/// Opens the hero info dialog for the id stored during OnShow.
		/// </summary>
		private void OnOpenHeroDetailInfo()
		{
			HeroTool.OpenHeroInfoDialog(bonusHeroId);
		}
	}
}
