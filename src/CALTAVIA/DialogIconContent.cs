/*
 * Carries one sprite name, fixed at construction, as dialog content bound to a GUIDialogButton.
 */
using UnityEngine;

namespace CALTAVIA
{
    namespace Game
    {
        public class DialogIconContent : DialogContent<GUIDialogButton>
        {
            public string Sprite { get; private set; }

            public DialogIconContent(string spriteName)
            {
                Sprite = spriteName;
            }
        }
    }
}
