/*
 * Popup that shows the bonuses carried by its command, using a single-icon layout for one bonus
 * and a scrolling list otherwise. The caller builds a Cmd (usually CmdVip) holding the bonus list.
 * OnInit sets the fixed texts and makes the confirm button close the window, and OnShow reads the
 * list from the command each time the window is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using Client;

namespace CALTAVIA.Game
{
	public class GUIChargeBonusShow : GUIWindow
	{
		new public class Cmd : CmdBase
		{
			public Cmd(List<ConfBonus> bonuses, CmdID cmdId) : base (cmdId)
			{
				this.bonuses = bonuses;
			}

			public List<ConfBonus> bonuses;
		}

		/// <summary>
		/// Fixes the command ID to the VIP bonus popup, so callers only pass the bonuses.
		/// </summary>
		public class CmdVip : Cmd
		{
			public CmdVip(List<ConfBonus> bonuses) : base(bonuses, CmdID.CmdChargeShowBonusVip)
			{
			}
		}

		public UILabel				title;
		public UILabel              desc;
		public UITransformStatus	status;
		public UIUnifiedIcon		singleBonus;
		public UIList               multiBonuses;
		public Collider             confirmBtn;
		public UILabel              confirmBtnDesc;

		const string titleStr = "ui.charge.charge.show.bonus.title";
		const string descStr = "ui.charge.charge.show.bonus.desc";
		const string confrimBtnDescStr = "ui.charge.charge.show.confirm.btn.desc";
		const string statusSingle = "1";
		const string statusMulti = "2";

		private Cmd Command { get { return GetCmd<Cmd>(); } }

		protected override void OnInit()
		{
			title.SetTextEx(Locale.L(titleStr));
			desc.SetTextEx(Locale.L(descStr));
			confirmBtnDesc.SetTextEx(Locale.L(confrimBtnDescStr));
			confirmBtn.OnClick(() =>
			{
				Finish();
			});
		}

		protected override void OnShow()
		{
			List<ConfBonus> bonuses = Command.bonuses;
			// Exactly one bonus uses the single layout; any other count, including zero, switches
			// the status to the list layout.
			if(bonuses.Count == 1)
			{
				status.SetStatus(statusSingle);
				singleBonus.Show(bonuses[0]).SetCount(bonuses[0].bonus_count);
			}
			else
			{
				status.SetStatus(statusMulti);
				multiBonuses.SetData(new ListProvider(bonuses));
			}
		}
	}
}
