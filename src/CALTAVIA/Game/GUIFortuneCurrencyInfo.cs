using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// Info panel of a fortune currency, opened from the scripts under the command id they give:
	/// a title, the rules' title and the rule lines (the locale texts prefix.1, prefix.2 …).
	/// Closing it also closes the screen ParentCmdIDForClose names, when one is named.
	/// </summary>
	public class GUIFortuneCurrencyInfo : GUIWindow
	{
		public class CmdFortuneCurrency : CmdBase
		{
			public string regularTitleLocale;
			public string regularDetailLocalePrefix;
			public string titleLocale;
			public bool ShowCloseBtn = true;
			public CmdID ParentCmdIDForClose = CmdID.CmdNone;

			public CmdFortuneCurrency(CmdID id)
				: base(id)
			{
			}
		}

		public UILabel title_label;
		public UILabel regular_title_label;
		public UILabel regular_detail_label;
		public Collider close_btn;

		protected override void OnInit()
		{
			close_btn.OnClick(OnClickClose);
		}

		protected override void OnRefresh()
		{
			var cmd = GetCmd<CmdFortuneCurrency>();
			if (cmd == null) return;

			title_label.SetTextEx(Locale.L(cmd.titleLocale));
			regular_title_label.SetTextEx(Locale.L(cmd.regularTitleLocale));
			string details = string.Empty;
			if (!string.IsNullOrEmpty(cmd.regularDetailLocalePrefix))
			{
				using (Locale.TextArray lines = Locale.LArray(cmd.regularDetailLocalePrefix))
				{
					if (lines != null)
						details = string.Join("\n", lines.ToArray());
				}
			}
			regular_detail_label.SetTextEx(details);
			close_btn.SetActiveEx(cmd.ShowCloseBtn);
		}

		private void OnClickClose()
		{
			var cmd = GetCmd<CmdFortuneCurrency>();
			Finish();
			if (cmd != null && cmd.ParentCmdIDForClose != CmdID.CmdNone)
				Bean<UIMan>.Instance.NavigateHide(cmd.ParentCmdIDForClose);
		}
	}
}
