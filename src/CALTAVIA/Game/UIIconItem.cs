/*
 * Item icon that accepts the same data types as UIIconEquipment and leaves all data display to
 * UIIconCommon.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIIconItem : UIIconCommon
    {
        new public static bool DataAccepted(object data)
        {
            return data is DataItemEquipment || data is ConfItemEquipment;
        }

        protected override void SetData(object data)
        {
            base.SetData(data);
        }
    }
}
