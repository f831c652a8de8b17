/*
 * Turns a click on a dialog button into a checked submission of a text field's contents.
 * OnClickButton reads the field and drops the click when the text is the untouched default or
 * fails the field's own pre-check. If word checks are on, it then validates the name. The outcome
 * is raised as the Submit or Reject event, with this object as sender rather than the click
 * sender.
 */
namespace CALTAVIA.Game
{
    using System;

    public class DialogTextFieldSubmitEventArgs : EventArgs
    {
        public string Text { get; set; }
    }

    public class DialogTextFieldSubmitRejectEventArgs : EventArgs
    {
        public string OriginalText { get; set; }
        public string FilterdText { get; set; }
    }

    public class DialogSubmitTextButtonContent : DialogContent<GUIDialogButton>, IButtonContent
    {
        public event Action<object, DialogTextFieldSubmitRejectEventArgs> Reject;
        public event Action<object, DialogTextFieldSubmitEventArgs> Submit;

        private ITextFieldContent textField;
        private string text;

        public DialogSubmitTextButtonContent(ITextFieldContent textField, string text)
        {
            this.textField = textField;
            this.text = text;
            // Both checks are on by default, so invalid text is rejected unless a caller turns
            // RejectIllegalWords off.
            this.CheckForIllegalWords = true;
            this.RejectIllegalWords = true;
        }

        public string Text { get { return this.text; } }
        /// <summary>
        /// Always false, so the dialog stays open after a click whatever the outcome.
        /// </summary>
        public bool CloseWindowOnClick { get { return false; } }
        public bool AllowCommitWithoutEditing { get; set; }
        public bool CheckForIllegalWords { get; set; }
        public bool RejectIllegalWords { get; set; }

        public void OnClickButton(object sender, EventArgs e)
        {
            if (this.textField == null) return;
            string _txt = this.textField.Text;
            //检查是否是默认值
            if (!this.AllowCommitWithoutEditing && _txt == this.textField.DefaultText) //注入默认值（如随机昵称等）不进行敏感词校验
            {
                return;
            }
            // A pre-check returning false also ends the click silently.
            if (this.textField.PreValidateCheck != null && !this.textField.PreValidateCheck(_txt)) return;

            if (this.CheckForIllegalWords)
            {
                // replace forbidden words
                string _txtfiltered = SensitiveWords.Instance.ReplaceWordsForbidden(_txt); //敏感词

                // 检查昵称是否合乎规范
                if (!NameValidator.validate(_txt, false))
                {
                    if (this.RejectIllegalWords)
                    {
                        this.OnReject(new DialogTextFieldSubmitRejectEventArgs()
                        {
                            OriginalText = _txt,
                            FilterdText = _txtfiltered
                        });
                        return;
                    }
                    else
                    {
                        // With rejection off, invalid text is submitted in its filtered form;
                        // valid text is submitted as typed.
                        _txt = _txtfiltered;
                    }
                }
            }
            
            this.OnSubmit(new DialogTextFieldSubmitEventArgs() { Text = _txt });
            
        }

        protected virtual void OnReject(DialogTextFieldSubmitRejectEventArgs e)
        {
            if (this.Reject != null) this.Reject(this, e);
        }

        protected virtual void OnSubmit(DialogTextFieldSubmitEventArgs e)
        {
            if (this.Submit != null) this.Submit(this, e);
        }
    }
}
