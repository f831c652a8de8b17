/*
 * Describes one item entry for a GUIDialogItemScriber dialog: an icon, a name, a text and a count,
 * none of which code outside the class can assign. The item is given either as a ConfItem or as an
 * int id, optionally with a count, a text, or both.
 */
using UnityEngine;

namespace CALTAVIA
{
    namespace Game
    {
        public partial class DialogItemScriberContent
            : DialogContent<GUIDialogItemScriber>
        {
            public DialogIconContent IconData { get; private set; }
            public string Name { get; private set; }
            public string Text { get; private set; }
            public int Count { get; private set; }

            /// <summary>
            /// Each constructor only forwards its arguments to the matching Bind overload, so all
            /// state comes from Bind.
            /// </summary>
            public DialogItemScriberContent(ConfItem item){ Bind(item); }
            public DialogItemScriberContent(int itemId){ Bind(itemId); }
            public DialogItemScriberContent(int itemId, string text){ Bind(itemId, text); }
            public DialogItemScriberContent(ConfItem item, string text){ Bind(item, text); }
            public DialogItemScriberContent(int itemId, int count){ Bind(itemId, count); }
            public DialogItemScriberContent(ConfItem item, int count){ Bind(item, count); }
            public DialogItemScriberContent(ConfItem item, int count, string text){ Bind(item, count, text); }
            public DialogItemScriberContent(int itemId, int count, string text){ Bind(itemId, count, text); }
        }
    }
}
