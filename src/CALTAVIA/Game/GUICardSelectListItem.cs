/*
 * List item that shows an item id's icon along with the player's current count of that item. It
 * accepts only int data, and an id with no ConfItem leaves the icon unchanged.
 */
namespace CALTAVIA.Game
{
    using Unity;
    using UnityEngine;

    public class GUICardSelectListItem : UILayoutViewItem
    {
        [SerializeField]
        public UIUnifiedIcon icon;

        public override bool IsRightItemForData(object d, int level)
        {
            return d is int;
        }

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            int id = (int)d;
            var cfg = Config.Get<ConfItem>(id);
            if (cfg != null)
            {
                icon.Show(cfg);
                icon.SetCount(Bean<ItemMan>.Instance.GetItemCountByID(id));
            }
        }
    }
}
