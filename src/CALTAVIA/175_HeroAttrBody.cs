/*
 * Declares config row types for hero attribute display. They cover which attribute types appear on
 * which hero screens, packs that point at an attribute set and format a stored count with it,
 * three lists of attribute types for a detail view, and fight-power grades paired with colours.
 * ConfCommonAttrSetPack is the only type with behaviour. Its display properties look up the
 * referenced ConfAttributeSet through Config.Get on every read, so the config tables must be
 * loaded before they are used.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 英雄卡片用的
    /// </summary>
    [Serializable]
    [XmlTypeAttribute("attrdisplayrule")]
    public class ConfAttrDisplayRule
    {
        [ID]
        public int id;
        public RealAttributeType type;
        public int showInHeroDetail;    // 在英雄界面显示: 0.不显示 1.显示 2.显示为属性加成
        public int showInHeroInfo;      // 在英雄详情界面显示: 0.不显示 1.显示
        public int showInAttrIndicator; // 在英雄详情界面的人物属性领域显示：0.不展示 1.展示
    }

    [XmlTypeAttribute("common_attrset_pack")]
    public class ConfCommonAttrSetPack
    {
        [RefID(dict = typeof(ConfAttributeSet))]
        public int attrset_id;

        public string AttrSetName
        {
            get
            {
                // The set is fetched again on every read, with the single-argument Config.Get
                // unlike GetAttrSetValue. A missing set gives an empty name.
                var conf = Config.Get<ConfAttributeSet>(attrset_id);
                if (conf != null) return conf.Name;
                else return string.Empty;
            }
        }

        public string AttrSetValue
        {
            get { return GetAttrSetValue(attrset_count); }
        }

        public string AttrSetDesc
        {
            // Name and value are joined by one space. When the set is missing, both parts are
            // empty and the result is a single space: "" + " " + "" = " ".
            get { return string.Format("{0} {1}", AttrSetName, AttrSetValue); }
        }

        public string GetAttrSetValue(int count)
        {
            var confSet = Config.Get<ConfAttributeSet>(attrset_id, false);
            if (confSet == null)
            {
                return string.Empty;
            }

            // point_shift comes from the referenced set, and DecimalShift.RightShift turns the
            // integer count into text with it before prefix and postfix are added.
            string valueStr = DecimalShift.RightShift(count, confSet.point_shift);
            return string.Format("{0}{1}{2}", confSet.prefix, valueStr, confSet.postfix);
        }

        /// <summary>
        /// AttrSetValue formats this stored count. GetAttrSetValue formats any other count against
        /// the same set.
        /// </summary>
        public sint attrset_count = 0;
    }

    [Serializable]
    [XmlTypeAttribute("detailattrdisplay")]
    public class ConfDetailAttrDisplay
    {
        public RealAttributeType[] base_types;
        public RealAttributeType[] advanced_types;
        public RealAttributeType[] rare_types;
    }

    [Serializable]
    [XmlTypeAttribute("fightpowergrades")]
    public class ConfFightPowerGrade
    {
        public class Grade
        {
            public long value;
            public FFColor color;
        }

        public Grade[] grades;
    }
}
