/*
 * Shows one emoticon from an EmoticonSymbol and reports its ResourceId through the static
 * OnClickEmoticon when tapped.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIChatListItemEmoticon : UIListItem {
        public Collider selectCollider;
        public UIEmoticonSprite sprite;
        public static FFAction<int> OnClickEmoticon;
        private int confId;
        private void Awake() {
            selectCollider.OnClick(OnClickSelectButton);
        }
        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);
            var emot = d as EmoticonSymbol;
            // Missing data is reported through LogMan.Crash, and the row keeps its previous confId
            // and sprite.
            if (emot == null) {
                LogMan.Crash("GUIChatListItemEmoticon .OnItemDataUpdated called but d as EmoticonSymbol is null!");
                return;
            }
            confId = emot.ResourceId;
            sprite.width = emot.width;
            sprite.height = emot.height;
            sprite.SetChatConfId(confId);
            var box = selectCollider as BoxCollider;
            if(box!=null) {
                // The hit box is fixed at 48 by 48 units, whatever the emoticon's own width and
                // height.
                box.size = new Vector3(48, 48, 0);
            }
        }
        private void OnClickSelectButton() {
            if (OnClickEmoticon != null) {
                OnClickEmoticon(confId);
            }
        }
    }
}
