/*
 * Serialized super weapon grade keyed by id. It holds increase and gift attribute packs, a display
 * flag for the gifts, an optional localized gift description and the ConfCost list for the grade.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("superweapongrade")]
    public class ConfSuperWeaponGrade
    {
        #region Fields

        [ID]
        public int id;
        public ConfCommonAttrSetPack[] increase_attrs;
        public ConfCommonAttrSetPack[] gifts;
        /// <summary>
        /// 该等阶的天赋是否显示在基础属性上
        /// </summary>
        public bool gifts_show_in_basic;
        [Optional, Locale]
        public string gift_desc;
        public ConfCost[] costs;

        #endregion
    }
}
