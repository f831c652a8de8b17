/*
 * Dialog for renaming the faction. It shows an empty length-limited text field, the renaming cost
 * and a confirm button. The field's pre-validation refuses an empty name or one equal to
 * DefaultText. On submit, an empty, over-length or numeric name keeps the dialog open; otherwise
 * the dialog closes and the rename request is sent.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;

	public class DialogFactionModifyName : DialogFactionTextField
	{
		public override void Show()
		{
			// DefaultText is not placed in the field, but PreCheckFactionName still compares
			// against it to reject an unchanged name.
			var textContent = new DialogTextFieldContent{
				DefaultText = null,
				EnableCharacterValidation = true,
				MaxCharacterNum = Config.factionconst.max_name_length,
				SelectAllByDefault = false,
				PreValidateCheck = this.PreCheckFactionName
			};
			
			var costContent = new DialogMoneyIconWithCountContent(Bean<FactionMan>.Instance.RenamingCost);

			this.SubmitButton = new DialogSubmitTextButtonContent(textContent, StringConstants.ButtonTextConfirm);
			this.SubmitButton.Reject += this.OnReject;
			this.SubmitButton.Submit += this.OnSubmit;

			this.Cmd = new GUIPresembledDialog.CmdFactionModifyName {
				Contents = new DialogContent[] { textContent, costContent, this.SubmitButton }
			};
			
			Bean<UIMan>.Instance.NavigateShow(this.Cmd);
		}

		protected override void OnSubmit(object sender, DialogTextFieldSubmitEventArgs e)
		{
			if (e == null || string.IsNullOrEmpty(e.Text)) {
				return;
			}

			if (!FactionUITool.CheckNameLength(e.Text)) {
				return;
			}
			
			// Any text that double.TryParse accepts counts as a number, such as "12345" or "1e3",
			// so such names are refused with an error message.
			double num;
			if (double.TryParse(e.Text, out num)) {
				UIUtils.ShowSystemErrorMessage(FactionStrings.Found.NumberNotAllowed);
				return ;
			}
			
			// Close runs only after every check passes, so a rejected name leaves the dialog open
			// for correction.
			this.Close();

			Bean<LocalUserFactionMan>.Instance.ModifyName(e.Text);	// 屏蔽字检查由服务端执行，客户端显示 “包含屏蔽字”。
		}

		/// <summary>
		/// Returns false after showing a message; only a true result lets the text field continue
		/// validating.
		/// </summary>
		private bool PreCheckFactionName(string text)
		{
			if (string.IsNullOrEmpty(text)) {
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.faction.message.specify_faction_name"));
				return false;
			}

			// 星盟改名不能与原名相同
			if (text == this.DefaultText) {
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.faction.rename.error.cannot.same.as.before"));
				return false;
			}

			return true;
		}
	}
}
