/*
 * Shows a purchasable gift popup with a title, description, price and reward list. The command
 * copies its fields from a GeneralGiftMan.GiftData and sets ChargeMan's current buy type as it is
 * built. OK sends the price, id and that buy type to SDKMan.PayCash. GeneralGiftMan's
 * PayFinishEvent, set in OnInit, then closes the window and, on success, opens the bonus display.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIPopupWindow : CALTAVIA.Unity.GUIWindow
	{
		public class Cmd : CmdBase
		{
			public int id;
			public string title;
			public string desc;
			public int price;
			public int status;
			public List<ConfBonus> bonuList;
			public GeneralGiftMan.GiftTypeEnum type;
			public bool showConfirm;
			
			/// <summary>
			/// Building the command has a side effect: it overwrites ChargeMan.CurBuyType, which
			/// the OK handler reads later.
			/// </summary>
			public Cmd (object data = null) : base(CmdID.CmdGeneralPopupWindow)
			{
				GeneralGiftMan.GiftData _data = data as GeneralGiftMan.GiftData;
				type = _data.type;
				title = _data.title;
				desc = _data.desc;
				price = _data.price;
				bonuList = _data.bonuList;
				status = _data.status;
				id = _data.id;
				showConfirm = _data.showConfirm;
				Bean<ChargeMan>.Instance.CurBuyType = _data.buyType;
			}
		}

		public UIListView rewardList;
		public UILabel descLabel;
		public UILocaleLabel titleLabel;
		public UITransformStatus transStatus;
		public UILabel priceLabel;
		public Collider btnOK;
		public Collider btnCancel;
		public GeneralGiftMan.GiftTypeEnum type;

		public Cmd Command {
			get {
				return GetCmd<Cmd> ();
			}
		}

		protected override void OnInit ()
		{
			base.OnInit ();
			// Plain assignment replaces any handler already set on the manager, so the most
			// recently initialised popup receives payment results.
			Bean<GeneralGiftMan>.Instance.PayFinishEvent = PayFinish;
			UIEventUtils.OnClick (btnOK, OnClickBtnOK);
			UIEventUtils.OnClick (btnCancel, OnClickBtnCancel);
		}

		/// <summary>
		/// The window closes on either result; only success opens the bonus display with this
		/// command's bonus list.
		/// </summary>
		private void PayFinish (bool result)
		{
			Finish (null, false);
			if (result) {
				Bean<UIMan>.Instance.NavigateShow (new GUIChargeBonusShow.CmdVip (Command.bonuList));
			}
		}
		
		protected override void OnShow ()
		{
			base.OnShow ();
		}
		
		protected override void OnHide ()
		{
			base.OnHide ();
			Bean<GeneralGiftMan>.Instance.CloseRefresh ();
		}
		
		protected override void OnRefresh ()
		{	
			base.OnRefresh();
			RefreshTransformStatus ();
			RefreshRewardsList ();
			RefreshOKBtnLabel ();
			RefreshTitleAndDesc ();
		}
		
		void RefreshTransformStatus ()
		{
			// A missing status config leaves the transform status as it was.
			ConfPopupTransformStatus transformSeg = Config.Get<ConfPopupTransformStatus> (Command.status, true);
			if (transformSeg == null)
				return;
			transStatus.SetStatus (transformSeg.status, true);
		}
		
		void RefreshRewardsList ()
		{
			var dataProvider = new UILayoutViewDataProvider (Command.bonuList);
			rewardList.SetData (dataProvider);
		}
		
		void RefreshOKBtnLabel ()
		{
			priceLabel.SetTextEx (Locale.GetCurrencyMark () + Command.price.ToStringEx ());
		}
		
		void RefreshTitleAndDesc ()
		{
			titleLabel.SetTextEx (Locale.L(Command.title));
			descLabel.SetTextEx (Locale.L(Command.desc));
		}
		
		void OnClickBtnCancel ()
		{
			// With showConfirm set, the window closes only when the yes/no dialog reports true;
			// otherwise Cancel closes it at once.
			if (Command.showConfirm) {
				string title = Locale.L ("ui.path.find.error.popupwindow.confirm.title");
				string infoText = Locale.L ("ui.path.find.error.popupwindow.confirm.info");
				string yestext = Locale.L ("ui.path.find.error.popupwindow.confirm.yes");
				string notext = Locale.L ("ui.path.find.error.popupwindow.confirm.no");
				UINodeEventListener yesListener = new UINodeEventListener ();
				yesListener.onNodeFinish = (UINodeEvent o) => {
					if (o.BoolenParam) {
						Finish (false, false);
					}
				};
				DialogCreator.ShowYesNoMessageOverLockUI (title, infoText, yestext, notext, yesListener);
			} else {
				Finish (false, false);
			}

		}
		
		void OnClickBtnOK ()
		{
			Bean<SDKMan>.Instance.PayCash (Command.price, Command.id, (int)Bean<ChargeMan>.Instance.CurBuyType, Locale.L(Command.title), Locale.L(Command.desc));	
		}

	}
}
