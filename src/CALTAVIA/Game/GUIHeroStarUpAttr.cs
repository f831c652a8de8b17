/*
 * List row that shows one attribute as a name, the current value and an optional next value. The
 * arrow appears only when Val2 is non-empty, so at the top star only the current value is shown.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroStarUpAttr : UIListItem
    {
        public UILabel Desc;
        public UILabel Attr1;
        public UISprite Arrow;
        public UILabel Attr2;

        public class AttrDisplay
        {
            public string Name;
            public string Val1;
            public string Val2;
        }

        public override bool IsRightItemForData(object d)
        {
            return d is AttrDisplay;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            AttrDisplay adData = d as AttrDisplay;
            // Data of any other type is ignored.
            if (null == adData) return;

            Desc.SetTextEx(adData.Name);
            Attr1.SetTextEx(adData.Val1);
            Attr2.SetTextEx(adData.Val2);
            Arrow.SetActiveEx(!string.IsNullOrEmpty(adData.Val2));
        }
    }
}
