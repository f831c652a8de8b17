/*
 * Carries one text string, fixed at construction, as dialog content bound to a GUIDialogLabel.
 */
using UnityEngine;

namespace CALTAVIA
{
    namespace Game
    {
        public class DialogLabelContent : DialogContent<GUIDialogLabel>
        {
            public string Text { get; private set; }

            public DialogLabelContent(string text)
            {
                Text = text;
            }
        }
    }
}
