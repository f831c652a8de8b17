/*
 * List row that hands its item data to an icon widget when the data implements IDisplayIcon; other
 * data only goes through the base update.
 */
namespace CALTAVIA.Game
{
    /// <summary>
    /// UIList的条目类，用于一个简单地显示Icon的列表
    /// </summary>
    public class UIListIconItem : CALTAVIA.Unity.UIListItem
    {
        public UIIcon icon;

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            // suppose d is IDisplayIcon interface
            if (d is IDisplayIcon)
            {
                var di = d as IDisplayIcon;
                icon.ShowDisplayIcon(di);
            }
        }

    }
}
