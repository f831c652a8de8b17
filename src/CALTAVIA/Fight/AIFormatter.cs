using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Metadata;
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// Readable text of AI descriptor settings, for the descriptors' GetSimpleInfo (editor and log
    /// summaries). Enum values are shown by their [Comment] text when they carry one, else by name.
    /// </summary>
    public static class AIFormatter
    {
        /// <summary>
        /// One "data op value" item per attribute, joined by "且"; custom data shows the index of the
        /// NPC's aiCustomFloat it reads. Empty for no attributes.
        /// </summary>
        public static string FormatCharacterAttribute(List<CharacterAttribute> attrs)
        {
            if (attrs == null || attrs.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < attrs.Count; ++i)
            {
                CharacterAttribute attr = attrs[i];
                if (attr == null)
                    continue;
                if (sb.Length > 0)
                    sb.Append("且");
                sb.Append(_EnumText((CharacterDataMask)attr.characterDataMask));
                sb.Append(_EnumText((ConditionOP)attr.op));
                if (attr.useCustomData)
                    sb.AppendFormat("自定义数据[{0}]", (int)attr.value);
                else
                    sb.Append(attr.value);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The set flags, joined by "|"; "无" when none is set.
        /// </summary>
        public static string FormatEffectTargetTypeFlag(EffectTargetType flag)
        {
            StringBuilder sb = new StringBuilder();
            foreach (EffectTargetType type in Enum.GetValues(typeof(EffectTargetType)))
            {
                if ((int)type != 0 && (flag & type) == type)
                {
                    if (sb.Length > 0)
                        sb.Append("|");
                    sb.Append(_EnumText(type));
                }
            }
            return sb.Length > 0 ? sb.ToString() : "无";
        }

        /// <summary>
        /// The unit types, joined by ","; empty for none.
        /// </summary>
        public static string FormatUnitTypes(List<UnitType> unitTypes)
        {
            if (unitTypes == null || unitTypes.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < unitTypes.Count; ++i)
            {
                if (i > 0)
                    sb.Append(",");
                sb.Append(_EnumText(unitTypes[i]));
            }
            return sb.ToString();
        }

        private static string _EnumText(Enum value)
        {
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (field != null)
            {
                object[] comments = field.GetCustomAttributes(typeof(CommentAttribute), false);
                if (comments.Length > 0)
                    return ((CommentAttribute)comments[0]).comment;
            }
            return name;
        }
    }
}
