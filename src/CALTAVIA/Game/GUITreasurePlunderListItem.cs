/*
 * A list cell for treasures in the plunder list. It keys its toggle state by treasure id, shows
 * the treasure icon, and lights the hint when TreasurePlunderMan reports that the treasure can be
 * composed.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITreasurePlunderListItem : UIListItem
    {
        #region Q

        public UIUnifiedIcon icon;
        public UINewIndicator hint;

        #endregion

        #region Interface

        /// <summary>
        /// Treasures return their config id as toggle data; any other data falls back to the base
        /// result.
        /// </summary>
        public override long RetrieveToggleData(object d)
        {
            var treasure = d as ConfItemTreasure;
            if (treasure != null)
            {
                return treasure.id;
            }
            return base.RetrieveToggleData(d);
        }
        public override bool IsRightItemForData(object d)
        {
            return d is ConfItemTreasure;
        }
        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            var treasure = d as ConfItemTreasure;
            if (treasure != null)
            {
                icon.Show(treasure);
                hint.Set(Bean<TreasurePlunderMan>.Instance.CanComposeTreasure(treasure));
            }
        }

        #endregion
    }
}
