/*
 * Base for single-text-field faction dialogs. Subclasses build SubmitButton and Cmd in Show and
 * implement OnSubmit. Close detaches both handlers and closes the window, and it can be called
 * again because each part is set to null once released.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;

	public abstract class DialogFactionTextField
	{
		protected DialogSubmitTextButtonContent SubmitButton {
			get;
			set;
		}

		protected GUISembleDialog.Cmd Cmd {
			get;
			set;
		}

		public string DefaultText {
			get;
			set;
		}

		public abstract void Show();

		public virtual void Close()
		{
			if (this.SubmitButton != null) {
				this.SubmitButton.Reject -= this.OnReject;
				this.SubmitButton.Submit -= this.OnSubmit;
				this.SubmitButton = null;
			}

			if (this.Cmd != null) {
				this.Cmd.CloseWindow();
				this.Cmd = null;
			}
		}
			
		/// <summary>
		/// The default reject handler reports that the text contains blocked words.
		/// </summary>
		protected virtual void OnReject(object sender, DialogTextFieldSubmitRejectEventArgs e)
		{
			// 屏蔽字被阻止
			UIUtils.ShowSystemErrorMessage(Locale.L("ui.name.containsensitiveword"));
		}

		protected abstract void OnSubmit(object sender, DialogTextFieldSubmitEventArgs e);
	}
}
