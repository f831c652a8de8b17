/*
 * Describes one furnace capability. It holds the capability kind, localized labels and warnings,
 * and quality values for indicators, hiding and warnings. Shop presentation and a reference to a
 * ConfFurnaceLuaItem are optional. IsEqual treats two rows as the same entry when capability and
 * luaItemIndex both match, and ignores every other field, including id and name.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("furnacecapability")]
    public class ConfFurnaceCapability
    {
        [Optional]
        public bool autoSelectable;

        public FurnaceCapability capability;

        [Optional]
        public EGoodsType currencyType;

        [LocaleAttribute]
        public string labelResolve;

        [LocaleAttribute]
        [Optional]
        public string labelwarninginfo;

        [Optional]
        [RefID(dict = typeof(ConfFurnaceLuaItem))]
        public int luaItemIndex;

        [LocaleAttribute]
        public string name;

        [ID]
        public int id;

        [Optional]
        public int indicator_quality;

        [Optional]
        public int indicator_count;

        [Optional]
        public int invisible_quality;

        [Optional]
        public int warning_quality;

        [Optional]
        [LocaleAttribute]
        public string warning_info;

        [Optional]
        [LocaleAttribute]
        public string warning_title;

        public bool isReborn;

        [Optional]
        [Sprite]
        public string shopBg;

        [Optional]
        [LocaleAttribute]
        public string shopName;

        [Optional]
        public int substituteCurrencyId;

        /// <summary>
        /// Null gives false. Two rows with the same capability and luaItemIndex 0 compare equal
        /// even when their ids and labels differ.
        /// </summary>
        public bool IsEqual(ConfFurnaceCapability conf)
        {
            if (conf == null) return false;
            return this.capability == conf.capability && this.luaItemIndex == conf.luaItemIndex;
        }
    }
}
