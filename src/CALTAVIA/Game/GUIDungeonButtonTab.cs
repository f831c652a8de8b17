/*
 * Switches a dungeon tab between its selected and unselected look: one of the two labels is
 * enabled, and the toggle value follows the same flag.
 */
using CALTAVIA.Unity;


namespace CALTAVIA.Game {
    public class GUIDungeonButtonTab : GUIView {
        public UIToggle toggle;
        public UILabel labelSelected;
        public UILabel labelNotSelected;
        public UnityEngine.GameObject doubleGameObject;

        public void SetSelected(bool selected) {
            labelSelected.enabled = selected;
            labelNotSelected.enabled = !selected;
            toggle.value = selected;
        }
    }
}
