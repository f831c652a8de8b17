/*
 * A list row that matches only blank-placeholder wrap data that the base item's own check also
 * accepts.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonCoupleListBlankItem : CALTAVIA.Unity.UILayoutViewItem
    {
        public override bool IsRightItemForData(object d, int level)
        {
            return base.IsRightItemForData(d, level) && d is EidolonCoupleListBlankItemWrap;
        }
    }
}
