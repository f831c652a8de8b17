/*
 * Builds display text for attribute-set packs and merges pack arrays by position. The
 * potential-item path looks up a configured library and pairs each of its packs with a
 * caller-supplied count. It then formats each pair through a localized pattern, one per line. The
 * score-bonus and generic formatters scale each pack's count by a multiplier before formatting,
 * and give a localized "none" text for empty input. The pooled builders and packs are borrowed and
 * handed back within the same call, and MergeAttrPacks sums counts slot by slot.
 */
using System;
using System.Text;

namespace CALTAVIA
{
    public class AttributesTool
    {
        public static string FormatPotentialItemAttrDescs(int attr_lib_id, int[] values)
        {
            var lib = Config.Get<ConfHeroPotentialAttributeLib>(attr_lib_id, true);
            if (lib == null) return string.Empty;

            var packs = lib.attr_packs;
            var pcount = packs == null ? 0 : packs.Length;
            var vcount = values == null ? 0 : values.Length;
            // values[i] is the count for packs[i], so the lengths must match; a null array counts
            // as length zero, so both null passes and yields empty text.
            if (pcount != vcount)
            {
                LogMan.Error("attr_lib_id = {0}, pcount = {1}, vcount = {2}, 属性包数量不一致", attr_lib_id, pcount, vcount);
                return string.Empty;
            }

            StringBuilder builder = ObjectPool<StringBuilder>.Alloc();
            // A pooled builder may still hold earlier text, so it is cleared before use.
            builder.Length = 0;
            for (var i = 0; i < pcount; ++i)
            {
                if (i >= vcount) break;
                var packId = packs[i].attrset_id;
                var packValue = values[i];
                var desc = FormatCommonAttrSetPackDesc(packId, packValue);
                // Empty descriptions are skipped so they leave no blank lines.
                if (string.IsNullOrEmpty(desc)) continue;
                builder.AppendLine(desc);
            }
            // Removes the newline left by the last AppendLine; the guard keeps the length from
            // going negative when nothing was appended.
            if (builder.Length >= Environment.NewLine.Length)
            {
                builder.Length = builder.Length - Environment.NewLine.Length;
            }
            var result = builder.ToStringEx();
            ObjectPool<StringBuilder>.Dealloc(builder);
            return result;
        }

        public static string FormatCommonAttrSetPackDesc(int id, int count)
        {
            // A pooled pack serves only as a temporary holder, so the name and value can be
            // resolved from an id and count; both fields are overwritten before use, and the pack
            // goes back to the pool once the text is built.
            ConfCommonAttrSetPack confAttrs = ObjectPool<ConfCommonAttrSetPack>.Alloc();
            confAttrs.attrset_id = id;
            confAttrs.attrset_count = count;
            var attrName = confAttrs.AttrSetName;
            var attrValue = confAttrs.GetAttrSetValue(count);
            var pattern = Locale.L("ui.potential.attr.item.format.pattern", attrName, attrValue);
            ObjectPool<ConfCommonAttrSetPack>.Dealloc(confAttrs);
            return pattern;
        }

        public static string FormatPotentialScoreBonusDescs(ConfCommonAttrSetPack[] attrs, int multi = 1)
        {
            if (attrs == null || attrs.Length == 0)
            {
                return Locale.L("ui.title.attr.none");
            }

            var builder = ObjectPool<StringBuilder>.Alloc();
            string separator = Locale.L("ui.potential.score.bonus.item.separator");
            builder.Length = 0;
            var count = attrs.Length;
            for (var i = 0; i < count; ++i)
            {
                ConfCommonAttrSetPack conf = attrs[i];
                if (conf == null) continue;
                var attrName = conf.AttrSetName;
                // The stored count is scaled before lookup, e.g. attrset_count 3 with multi 2 asks
                // for the value of 6.
                var attrValue = conf.GetAttrSetValue(conf.attrset_count * multi);
                var pattern = Locale.L("ui.potential.score.bonus.item.format.pattern", attrName, attrValue);
                if (string.IsNullOrEmpty(pattern)) continue;
                builder.Append(pattern);
                // Whether a separator follows is decided by index alone: every entry but the one
                // at the final index gets one.
                if (i < count - 1) builder.Append(separator);
            }

            var result = builder.ToStringEx();
            ObjectPool<StringBuilder>.Dealloc(builder);
            return result;
        }

        public static string FormatCommonAttrSetPackDesc(ConfCommonAttrSetPack[] attrs, bool multiLine = true, string oneLineSeparator = " ", int multi = 1)
        {
            if (attrs == null || attrs.Length == 0)
            {
                return Locale.L("ui.title.attr.none");
            }
            string line;
            // Unlike the other formatters, this one uses a fresh builder rather than a pooled one.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < attrs.Length; i++)
            {
                var item = attrs[i];
                if (item == null) continue;
                var value = item.GetAttrSetValue(item.attrset_count * multi);
                if (multiLine)
                {
                    // Name and value are joined with nothing between them; only the separator or
                    // newline divides entries.
                    line = string.Format("{0}{1}", item.AttrSetName, value);
                    if (i == attrs.Length - 1)
                    {
                        builder.Append(line);
                    }
                    else
                    {
                        // 非最后一个，需要换行
                        builder.AppendLine(line);
                    }
                }
                else
                {
                    // 一行模式
                    if (i == attrs.Length - 1)
                    {
                        // 最后一个，无须分隔符号
                        line = string.Format("{0}{1}", item.AttrSetName, value);
                    }
                    else
                    {
                        //非最后一个，附上分隔符
                        line = string.Format("{0}{1}{2}", item.AttrSetName, value, oneLineSeparator);
                    }
                    builder.Append(line);
                }
            }
            return builder.ToString();
        }

        public static ConfCommonAttrSetPack[] MergeAttrPacks(ConfCommonAttrSetPack[] lhs, ConfCommonAttrSetPack[] rhs)
        {
            int lcount = (lhs == null) ? 0 : lhs.Length;
            int rcount = (rhs == null) ? 0 : rhs.Length;
            // On equal lengths rhs is taken as the longer array, which changes nothing since no
            // tail is copied.
            bool lhsmax = lcount > rcount;
            var mincount = lhsmax ? rcount : lcount;
            var maxcount = lhsmax ? lcount : rcount;
            var maxpacks = lhsmax ? lhs : rhs;
            var nmerged = new ConfCommonAttrSetPack[maxcount];

            ConfCommonAttrSetPack default_conf = new ConfCommonAttrSetPack();
            int i;
            for (i = 0; i < mincount; ++i)
            {
                var l = lhs[i];
                var r = rhs[i];
                // The id is taken from lhs when present, else from rhs, else from the default
                // pack; when both are present, rhs's id is not read.
                var id = (l ?? r ?? default_conf).attrset_id;
                var count = 0;
                // A null entry adds the default pack's count, e.g. lhs count 2 and rhs count 3
                // give 5.
                count += (l ?? default_conf).attrset_count;
                count += (r ?? default_conf).attrset_count;
                nmerged[i] = new ConfCommonAttrSetPack
                {
                    attrset_id = id,
                    attrset_count = count,
                };
            }
            // Slots past the shorter array reuse the longer array's pack objects as they are,
            // nulls included; when both arrays are null or empty, the result is an empty array.
            for (; i < maxcount; ++i)
            {
                nmerged[i] = maxpacks[i];
            }
            return nmerged;
        }
    }
}
