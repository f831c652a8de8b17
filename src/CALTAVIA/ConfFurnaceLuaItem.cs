/*
 * Furnace item row that ConfFurnaceCapability.luaItemIndex refers to. It has a type, an optional
 * shop path and an optional auto-select threshold.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("furnaceluaitem")]
    public class ConfFurnaceLuaItem
    {
        [ID]
        public int id;

        public FurnaceLuaItemType type;

        [Optional]
        public ConfPathFind shopPath;

        [Optional]
        public int autoSelectThreshold;
    }
}
