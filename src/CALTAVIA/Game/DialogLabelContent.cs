/*
 * Holds fixed label text for a dialog; subclasses may change it through the protected LabelText
 * setter.
 */
namespace CALTAVIA.Game
{
    public class DialogLabelContent : DialogContent<GUIDialogLabel>, ILabelContent
    {
        public string Text { get { return this.LabelText; } }

        protected string LabelText { get; set; }

        public DialogLabelContent(string text)
        {
            this.LabelText = text;
        }
    }
}
