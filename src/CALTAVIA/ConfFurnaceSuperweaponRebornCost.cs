/*
 * Maps a superweapon quality to a rebirth cost. Its XML element name is "furnacesuperweaponcost",
 * without "reborn".
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("furnacesuperweaponcost")]
    public class ConfFurnaceSuperweaponRebornCost
    {
        [ID]
        public int quality;

        public ConfCost cost;
    }
}
