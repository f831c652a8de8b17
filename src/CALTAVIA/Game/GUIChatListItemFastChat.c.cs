/*
 * A quick-chat phrase row with two static callbacks, one for tapping the text and one for its edit
 * button. Both callbacks receive the row index.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIChatListItemFastChat : UIListItem {
        public Collider textCollider;
        public UILabel text;
        public Collider buttonEditor;
        public static FFAction<int> OnClickTextButton;
        public static FFAction<int> OnClickTextEditorButton;
        private int index;
        private void Awake() {
            textCollider.OnClick(OnClickTextCollider);
            buttonEditor.OnClick(OnClickEditorButton);
        }

        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);
            var str = d as string;
            if (string.IsNullOrEmpty(str)) return;
            // The index is updated only for non-empty strings, so an empty entry keeps the
            // previous index and text.
            index = i;
            text.SetTextEx(str);
        }
        private void OnClickTextCollider() {
            if(OnClickTextButton!= null) {
                OnClickTextButton(index);
            }
        }
        private void OnClickEditorButton() {
            if (OnClickTextEditorButton != null) {
                OnClickTextEditorButton(index);
            }
        }
    }
}
