/*
 * Dialog for changing the faction bulletin, prefilled with DefaultText. It allows confirming
 * without editing and turns off illegal-word rejection on the button. A submit closes the window
 * and sends the text as the new bulletin, which may be empty.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;

	public class DialogFactionModifyBulletin : DialogFactionTextField
	{
		public override void Show()
		{
			var textContent = new DialogTextFieldContent{
				DefaultText = this.DefaultText,
			};

			this.SubmitButton = new DialogSubmitTextButtonContent(textContent, StringConstants.ButtonTextConfirm);
			this.SubmitButton.AllowCommitWithoutEditing = true;	// 公告可为空。
			// With rejection off, OnReject is subscribed but is not expected to fire for illegal
			// words.
			this.SubmitButton.RejectIllegalWords = false;
			this.SubmitButton.Reject += this.OnReject;
			this.SubmitButton.Submit += this.OnSubmit;

			this.Cmd = new GUIPresembledDialog.CmdFactionModifyBulletin {
				Contents = new DialogContent[] { textContent, this.SubmitButton }
			};

			Bean<UIMan>.Instance.NavigateShow(this.Cmd);
		}

		protected override void OnSubmit(object sender, DialogTextFieldSubmitEventArgs e)
		{
			if (e == null) {
				return;
			}

			this.Close();

			Bean<LocalUserFactionMan>.Instance.ModifyBulletin(e.Text);
		}
	}
}
