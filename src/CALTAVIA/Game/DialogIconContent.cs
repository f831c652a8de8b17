/*
 * Wraps one sprite name for a dialog icon; the value is fixed at construction.
 */
namespace CALTAVIA.Game
{
    public class DialogIconContent : DialogContent<GUIDialogButton>, IIconContent
    {
        private string sprite;

        public DialogIconContent(string sprite)
        {
            this.sprite = sprite;
        }

        public string Sprite { get { return this.sprite; } }
    }
}
