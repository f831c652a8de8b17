/*
 * Text field dialog content: Text reads and writes straight through to the bound control, while
 * the other settings are plain properties for the control to use.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class DialogTextFieldContent : DialogContent<GUIDialogTextField>, ITextFieldContent
    {
        #region Public

        public DialogTextFieldContent()
        {
            DefaultText = string.Empty;
            SelectAllByDefault = true;
        }

        public string Text
        {
            get { return Control == null ? string.Empty : Control.Text; }
            // Writes made before SetControl are dropped, and reads return an empty string.
            set { if (Control == null) { } else { Control.Text = value; } }
        }

        public string DefaultText { get; set; }

        public bool SelectAllByDefault { get; set; }

        public bool EnableCharacterValidation { get; set; }

        public int MaxCharacterNum { get; set; }

        public CheckMethod PreValidateCheck { get; set; }

        #endregion Public
    }
}
