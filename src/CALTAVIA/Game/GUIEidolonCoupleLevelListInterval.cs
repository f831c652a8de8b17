/*
 * A list row that accepts exactly the data its base item accepts.
 */
namespace CALTAVIA.Game
{

    public class GUIEidolonCoupleLevelListInterval: CALTAVIA.Unity.UIListItem
    {
        public override bool IsRightItemForData(object d)
        {
            return base.IsRightItemForData(d);
        }
    }
}
