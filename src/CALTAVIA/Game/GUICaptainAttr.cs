/*
 * Displays one attribute row with its name, current value and next value, or hides the row when
 * there is no attribute.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainAttr : GUIView
    {
        public UILabel attrName;
        public UILabel attrCurrent;
        public UILabel attrNext;
        public UISprite arrow;
        public UnityEngine.GameObject effect;

        /// <summary>
        /// One formatting object is shared by every row; Setup writes an id and count into it and
        /// reads the formatted name and value back.
        /// </summary>
        private static readonly ConfCommonAttrSetPack AttrSetPack;

        static GUICaptainAttr()
        {
            AttrSetPack = new ConfCommonAttrSetPack();
        }

        /// <summary>
        /// Order matters: AttrSetValue is read right after each count is written, so the current
        /// and next labels each get their own value. An id of 0 or below clears and hides the row.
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

        public void Clear()
        {
            attrName.SetTextEx(string.Empty);
            attrCurrent.SetTextEx(string.Empty);
            attrNext.SetTextEx(string.Empty);
            gameObject.SetActiveEx(false);
        }
    }
}
