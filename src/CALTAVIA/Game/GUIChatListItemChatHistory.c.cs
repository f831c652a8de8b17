/*
 * Shows one past chat line from a list of strings, with emoticons decoded, and reports the row
 * index through the static OnClickTextButton when clicked.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIChatListItemChatHistory : UIListItem {
        public UIEmoticonLabel contex;
        public Collider selectButton;
        public static FFAction<int> OnClickTextButton;
        private int cachedIndex;
        private void Awake() {
            selectButton.OnClick(OnClickHistoryItemSelectButton);
            contex.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.ChatEmoticonSymbolList);
        }

        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);
            // The index is stored before the empty check, so an empty entry still reports its
            // index on click while keeping its previous text.
            cachedIndex = i;
            var chatContext = d as string;
            if (string.IsNullOrEmpty(chatContext)) return;
            contex.SetTextEx(chatContext);
        }

        private void OnClickHistoryItemSelectButton() {
            if(OnClickTextButton != null) {
                OnClickTextButton(cachedIndex);
            }
        }        
    }
}
