/*
 * Inspector-serialized label groups that display a fashion's attributes: one qualification item
 * plus a base block and a strengthen block, each of which fills its rows from a list of attribute
 * set packs.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    [System.Serializable]
    public class GUIHeroFashionAttrDisplay
    {
        [System.Serializable]
        public class AttrItem
        {
            public UILabel AttrName;
            public UILabel AttrVal;

            /// <summary>
            /// A null pack hides both labels and leaves their old text in place.
            /// </summary>
            public void Show(ConfCommonAttrSetPack attr_pack)
            {
                bool valid = attr_pack != null;
                AttrName.SetActiveEx(valid);
                AttrVal.SetActiveEx(valid);
                if (!valid)
                    return;
                AttrName.SetTextEx(attr_pack.AttrSetName);
                AttrVal.SetTextEx(attr_pack.AttrSetValue);
            }

            /// <summary>
            /// Unlike the pack overload, this one sets text only and does not change visibility.
            /// </summary>
            public void Show(string name, int value)
            {
                AttrName.SetTextEx(name);
                AttrVal.SetTextEx(value);
            }
        }

        [System.Serializable]
        public class AttrBlock
        {
            public UILabel Caption;
            public UILabel[] AttrNames;
            public UILabel[] AttrVals;

            /// <summary>
            /// Fills rows up to the smaller of the label count and the list size. For example, 5
            /// labels and 3 entries fill rows 0 to 2 and hide rows 3 and 4. A null entry hides its
            /// row, and show_name false hides names but keeps values. AttrVals needs at least as
            /// many entries as AttrNames.
            /// </summary>
            public void Show(IList<ConfCommonAttrSetPack> list,bool show_name )
            {
                int valids = Mathf.Min(AttrNames.Length, (list != null ? list.Count : 0));

                for (int i = 0; i < valids; ++i)
                {
                    var attr = list[i];
                    var name = AttrNames[i];
                    var val = AttrVals[i];

                    bool valid = attr != null;
                    name.SetActiveEx(show_name && valid);
                    val.SetActiveEx(valid);

                    if (!valid)
                        continue;

                    name.SetTextEx(attr.AttrSetName);
                    val.SetTextEx(attr.AttrSetValue);
                }

                // Hides every row past the filled ones; a null list hides them all.
                for (int i = valids; i < AttrNames.Length; ++i)
                {
                    AttrNames[i].SetActiveEx(false);
                    AttrVals[i].SetActiveEx(false);
                }
            }
        }

        public AttrItem Qualification;

        public AttrBlock Base;

        public AttrBlock Strengthen;
    }
}
