/*
 * Serialized row that maps a quality value to a list of ConfCost entries.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("superweapontransformcost")]
    public class ConfSuperWeaponTransformCost
    {
        #region Fields

        public int quality;
        public ConfCost[] costs;

        #endregion
    }
}
