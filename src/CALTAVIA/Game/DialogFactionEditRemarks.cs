/*
 * Dialog for editing the remarks of the player whose id is given at construction. Show prefills
 * the field with DefaultText, attaches the reject and submit handlers to the confirm button and
 * opens the window. A submit closes the dialog, then sends the entered text together with that
 * player id.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;

	public class DialogFactionEditRemarks : DialogFactionTextField
	{
		private long playerId;

		public DialogFactionEditRemarks(long playerId)
		{
			this.playerId = playerId;
		}

		public override void Show()
		{
			var textContent = new DialogTextFieldContent{
				DefaultText = this.DefaultText,
			};

			this.SubmitButton = new DialogSubmitTextButtonContent(textContent, StringConstants.ButtonTextConfirm);
			this.SubmitButton.Reject += this.OnReject;
			this.SubmitButton.Submit += this.OnSubmit;

			this.Cmd = new GUIPresembledDialog.CmdFactionEditRemarks {
				Contents = new DialogContent[] { textContent, this.SubmitButton }
			};

			Bean<UIMan>.Instance.NavigateShow(this.Cmd);
		}

		protected override void OnSubmit(object sender, DialogTextFieldSubmitEventArgs e)
		{
			if (e == null) {
				return;
			}

			// Close runs before the request and detaches both handlers, so later button events no
			// longer reach this dialog.
			this.Close();

			Bean<LocalUserFactionMan>.Instance.EditRemarks(playerId, e.Text);
		}
	}
}
