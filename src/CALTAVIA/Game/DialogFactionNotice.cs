/*
 * Dialog for sending a faction notice from an empty text field, with illegal-word rejection off. A
 * submit closes the window and passes the text to Notify.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;

	public class DialogFactionNotice : DialogFactionTextField
	{
		public override void Show()
		{
			var textContent = new DialogTextFieldContent();

			this.SubmitButton = new DialogSubmitTextButtonContent(textContent, StringConstants.ButtonTextConfirm);
			this.SubmitButton.RejectIllegalWords = false;
			this.SubmitButton.Reject += this.OnReject;
			this.SubmitButton.Submit += this.OnSubmit;

			this.Cmd = new GUIPresembledDialog.CmdFactionNotice {
				Contents = new DialogContent[] { textContent, this.SubmitButton }
			};

			Bean<UIMan>.Instance.NavigateShow(this.Cmd);
		}

		/// <summary>
		/// Null event args are ignored and the dialog stays open.
		/// </summary>
		protected override void OnSubmit(object sender, DialogTextFieldSubmitEventArgs e)
		{
			if (e == null) {
				return;
			}

			this.Close();

			Bean<LocalUserFactionMan>.Instance.Notify(e.Text);
		}
	}
}
