/*
 * Adds ShowEx extension wrappers for attribute block and item display widgets. Each one forwards
 * to the matching Show overload, so callers can invoke it on a widget reference that may be null.
 */
using System.Collections.Generic;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public static class AttrExtension
    {
        public static void ShowEx(this GUIHeroFashionAttrDisplay.AttrBlock block, IList<ConfCommonAttrSetPack> list, bool show_name)
        {
            // A null block is skipped silently instead of throwing; the list itself is not checked
            // here.
            if (block == null)
                return;
            block.Show(list, show_name);
        }

        public static void ShowEx(this GUIHeroFashionAttrDisplay.AttrItem item, ConfCommonAttrSetPack attr_pack)
        {
            if (item == null)
                return;
            item.Show(attr_pack);
        }

        public static void ShowEx(this GUIHeroFashionAttrDisplay.AttrItem item, string name, int value)
        {
            if (item == null)
                return;
            item.Show(name, value);
        }
    }
}
