/*
 * Displays one attribute row: its name, current value and next value, all formatted through one
 * shared ConfCommonAttrSetPack.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonAttr : GUIView
    {
        [SerializeField]
        UILabel attrName;
        [SerializeField]
        UILabel attrCurrent;
        [SerializeField]
        UILabel attrNext;
        [SerializeField]
        UISprite arrow;
        [SerializeField]
        GameObject effect;

        static readonly ConfCommonAttrSetPack AttrSetPack = new ConfCommonAttrSetPack();

        public UILabel AttrCurrent { get { return attrCurrent; } }
        public UILabel AttrNext { get { return attrNext; } }
        public UISprite Arrow { get { return arrow; } }
        public GameObject EffectObject { get { return effect; } }

        /// <summary>
        /// An id of 0 or less means no attribute and clears the row. The count is set twice, and
        /// each value text is read right after its count is set.
        /// </summary>
        public void Setup(int id, int currentValue, int nextValue)
        {
            if (id <= 0)
            {
                Clear();
                return;
            }
            gameObject.SetActiveEx(true);
            AttrSetPack.attrset_id = id;
            attrName.SetTextEx(AttrSetPack.AttrSetName);
            AttrSetPack.attrset_count = currentValue;
            attrCurrent.SetTextEx(AttrSetPack.AttrSetValue);
            AttrSetPack.attrset_count = nextValue;
            attrNext.SetTextEx(AttrSetPack.AttrSetValue);
        }

        /// <summary>
        /// Blanks all three labels, then hides the row.
        /// </summary>
        public void Clear()
        {
            attrName.SetTextEx(string.Empty);
            attrCurrent.SetTextEx(string.Empty);
            attrNext.SetTextEx(string.Empty);
            gameObject.SetActiveEx(false);
        }
    }
}
