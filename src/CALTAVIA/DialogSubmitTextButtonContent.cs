/*
 * Gates a submit button on an editable text field. The button's enabled state follows the field's
 * edit flag. A click reaches the base handler only when the text was edited or unedited commits
 * are allowed, and the illegal-word rules let it through. Refusals show a system message box.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
    namespace Game
    {
        public class DialogSubmitTextButtonContent : DialogContent<GUIDialogButton>
        {
            ITextFieldContent TextFieldContent { get; set; }
            public string Text { get; private set; }

            public bool CloseWindowOnClick{ get; private set; }
            /// <summary>是否允许不改变文本就提交?</summary>
            public bool AllowCommitWithoutEditing
            {
                get { return m_AllowCommitWithoutEditing; }
                set
                {
                    m_AllowCommitWithoutEditing = value;
                    // The button is enabled when unedited commits are allowed or the field already
                    // reports an edit, so setting false on an unedited field disables it at once.
                    button.controlState = m_AllowCommitWithoutEditing || TextFieldContent.Edited
                        ? UIButton.CONTROL_STATE.NORMAL
                        : UIButton.CONTROL_STATE.DISABLED;
                }
            }
            bool m_AllowCommitWithoutEditing = false;

            /// <summary>是否要检测非法名字?</summary>
            public bool CheckForIllegalWords
            {
                get { return m_CheckForIllegalWords; }
                set
                { m_CheckForIllegalWords = value && NameFilter.Instance.IsPending; }
            }
            bool m_CheckForIllegalWords;

            public bool RejectIllegalWords { get; set; }//是否拒绝带有非法字的文本

            public DialogSubmitTextButtonContent(ITextFieldContent textFieldContent, string noText)
            {
                TextFieldContent = textFieldContent;
                Text = noText;
                // This goes through the setter, so checking stays off when the filter is not
                // pending at construction.
                CheckForIllegalWords = true;
                RejectIllegalWords = true;
                TextFieldContent.Editable = true;
            }

            public override void OnClickButton(object sender, EventArgs e)
            {
                if (!TextFieldContent.Edited && !AllowCommitWithoutEditing)
                {
                    Controller.Instance.AddGUIController<GUIMessageBoxController>()
                        .PopupMessageBox(SystemMessage.DialogEditNameNothingChanged);
                    return;
                }

                // Example with checking on: IllegalWordsCheck false does nothing, a violation with
                // rejection on shows the illegal-words message, and a violation with rejection off
                // still submits.
                if ((CheckForIllegalWords && TextFieldContent.IllegalWordsCheck)
                    || !CheckForIllegalWords)
                {
                    // The click goes through when checking is off, or when checking is on and
                    // the text is not both in violation and rejected.
                    if (!CheckForIllegalWords
                        || (CheckForIllegalWords && !(TextFieldContent.ViolationByIllegalWords && RejectIllegalWords)))
                    {
                        base.OnClickButton(sender, e);
                        // The text goes to ExcludeWordLib only after a submission made with
                        // checking on.
                        if (m_CheckForIllegalWords) Controller.Instance.ExcludeWordLib(TextFieldContent.Text);
                    }
                    else
                    {
                        Controller.Instance.AddGUIController<GUIMessageBoxController>()
                            .PopupMessageBox(SystemMessage.DialogEditIllegalWords);
                    }
                }

                // This runs after a refused illegal-word click too, but not after the unedited
                // early return.
                CloseWindowOnClick = FFTweenGroup.ActiveShowedTweens > 0;
            }
        }
    }
}
