/*
 * Shows one before/after comparison row, made of a title, an old value, an arrow and a new value,
 * plus a highlight effect; the alchemy panel uses it for the level row and for each attribute row.
 */
using CALTAVIA.Pb;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEquipmentAttrCompare : GUIView
    {
        public UILabel title;
        public UILabel oldVal;
        public UISprite arrow;
        public UILabel newVal;
        public GameObject effect;
        public void SetTitle(string val)
        {
            this.title.SetTextEx(val);
        }
        public void SetOldVal(int value)
        {
            this.SetOldVal(value.ToString());
        }
        public void SetOldVal(string val)
        {
            this.oldVal.SetTextEx(val);
        }
        public void SetNewVal(int value)
        {
            this.SetNewVal(value.ToString());
        }
        public void SetNewVal(string val)
        {
            this.newVal.SetTextEx(val);
        }
        /// <summary>
        /// Hides the arrow and the new value together, which leaves only the current value, as at
        /// max level.
        /// </summary>
        public void SetArrowAndNewValueVisible(bool visible)
        {
            this.arrow.SetActiveEx(visible);
            this.newVal.SetActiveEx(visible);
        }
        public void SetEffectActive(bool is_active)
        {
            // Switching off before setting the new state means an effect that is already active is
            // enabled again.
            this.effect.SetActiveEx(false);
            this.effect.SetActiveEx(is_active);
        }
    }
}
