/*
 * A list row that shows one attribute as a name and two values; the list uses IsRightItemForData
 * to match AttrDisplay entries to this row type, then OnItemDataUpdated copies the entry's three
 * strings into the labels.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroEvolveAttr : UIListItem
    {
        public UILabel Desc;
        public UILabel Attr1;
        public UISprite Arrow;
        public UILabel Attr2;

        public override bool IsRightItemForData(System.Object d)
        {
            return d is AttrDisplay;
        }

        public override void OnItemDataUpdated(int i, System.Object d)
        {
            AttrDisplay data = d as AttrDisplay;
            // Data that is not an AttrDisplay leaves the labels showing whatever they held before.
            if (data == null)
            {
                return;
            }

            Desc.SetTextEx(data.Name);
            Attr1.SetTextEx(data.Val1);
            Attr2.SetTextEx(data.Val2);
        }

        public class AttrDisplay
        {
            public string Name;
            public string Val1;
            public string Val2;
        }
    }
}
