/*
 * Row for a recommended food gem config in the strengthen food list. It shows the config's icon
 * and its attributes at level 1, and its path button opens the item info with its obtain ways.
 */
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class UIGemFoodRecommendItem : UIListItem
    {
        public UIUnifiedIcon icon;
        public GameObject btnPath;
        public GUIGemBaseAttribute attrs;

        public override bool IsRightItemForData(object d)
        {
            return d is ConfItemGem;
        }
        protected override void OnStart()
        {
            base.OnStart();
            btnPath.OnClick(OnGotoPathClicked);
        }
        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            ConfItemGem item = d as ConfItemGem;
            if (item != null)
            {
                icon.ShowEx(item);
                attrs.SetValues(item, 1);
            }
        }

        void OnGotoPathClicked()
        {
            if (DataItem != null && DataItem.data != null)
            {
                // Reads the row's data at click time, so a reused row opens the item it shows now.
                ConfItemGem item = DataItem.data as ConfItemGem;
                if (item != null)
                    ItemTool.OpenItemInfoWithObtainWay(item);
            }
        }
    }
}
