/*
 * Carries reply type 10421: an int level and two lists of nested records, GCostOrBonusResult and
 * GRoleBagItemChange. Nested records are written by casting to MarshalData and passing them to
 * os.marshal. They are read by creating a new instance, passing it to os.unmarshal and casting the
 * returned value back. Both lists use the count-prefixed layout, with a null list written as count
 * 0. AppendTo delegates each nested record's text to ProtocolExtension.AppendEx.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System;
using System.Collections.Generic;
using System.Text;

namespace LANRAREL.Realm
{
    /// <summary>
    /// 炼化装备
    /// </summary>
    public class EquipmentAlchemize_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 10421;

        public int alchemy_level = 0;
        /// <summary>
        /// Both lists start non-null, so a fresh reply marshals as two empty lists.
        /// </summary>
        public List<GCostOrBonusResult> costs = new List<GCostOrBonusResult>();
        public List<GRoleBagItemChange> bags = new List<GRoleBagItemChange>();
        /// <summary>
        /// 协议类型构造器
        /// </summary>
        public EquipmentAlchemize_Re() : base(PROTOCOL_TYPE, 2048)
        {
            // Do Nothing
        }

        /// <summary>
        /// Marshal给定的域名
        /// </summary>
        /// <param name="fieldName">域名</param>
        /// <param name="os">序列化容器</param>
        /// <returns>true成功，false失败（无指定域名）</returns>
        protected override bool MarshalField(String fieldName, OctetsStream os)
        {
            // Marshal  runtime object only
            if (fieldName == "alchemy_level") { os.marshal(alchemy_level); return true; }
            if (fieldName == "costs")
            {

                if (null != costs)
                {
                    // Writes the count, then each record's own encoding back to back; for example,
                    // two costs give count 2 followed by two record encodings.
                    os.compact_uint32((uint)costs.Count);
                    for (int __i__ = 0, __size__ = costs.Count; __i__ < __size__; __i__++)
                    {
                        // The cast to MarshalData selects the overload for nested records rather
                        // than a scalar one.
                        os.marshal((MarshalData)costs[__i__]);
                    }
                }
                else
                {
                    // A null list becomes count 0 and decodes as an empty list.
                    os.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "bags")
            {

                if (null != bags)
                {
                    os.compact_uint32((uint)bags.Count);
                    for (int __i__ = 0, __size__ = bags.Count; __i__ < __size__; __i__++)
                    {
                        os.marshal((MarshalData)bags[__i__]);
                    }
                }
                else
                {
                    os.compact_uint32(0);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 反序列化指定的域名
        /// </summary>
        /// <param name="fieldName">域名</param>
        /// <param name="os">序列化容器</param>
        /// <returns>true成功，false失败（无指定域名）</returns>
        protected override bool UnmarshalField(String fieldName, OctetsStream os)
        {
            // Unmarshal  runtime object only
            if (fieldName == "alchemy_level") { alchemy_level = os.unmarshal_int(); return true; }
            if (fieldName == "costs")
            {
                // The uint count is cast to int for the capacity; a count above int.MaxValue turns
                // negative and the List constructor throws ArgumentOutOfRangeException.
                uint __size95 = os.uncompact_uint32();
                costs = new List<GCostOrBonusResult>((int)__size95);
                for (uint __j95 = 0; __j95 < __size95; ++__j95)
                {
                    // A new instance is made for each element before unmarshal fills it. The list
                    // stores what unmarshal returns, cast back, and a different runtime type would
                    // throw InvalidCastException.
                    GCostOrBonusResult __v = new GCostOrBonusResult();
                    __v = (GCostOrBonusResult)os.unmarshal(__v);
                    costs.Add(__v);
                }
                return true;
            }
            if (fieldName == "bags")
            {
                uint __size96 = os.uncompact_uint32();
                // The field is replaced by a new list, so earlier contents are dropped.
                bags = new List<GRoleBagItemChange>((int)__size96);
                for (uint __j96 = 0; __j96 < __size96; ++__j96)
                {
                    GRoleBagItemChange __v = new GRoleBagItemChange();
                    __v = (GRoleBagItemChange)os.unmarshal(__v);
                    bags.Add(__v);
                }
                return true;
            }
            // Reached only for an unknown name; the stream is left unread.
            return false;
        }

        /// <summary>
        /// 返回协议内容
        /// <returns>协议内容</returns>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EquipmentAlchemize_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",alchemy_level:").Append(alchemy_level);
            sb.Append(",costs:");
            if (null != costs)
            {
                sb.Append('[');
                for (int __i__ = 0, __size__ = costs.Count; __i__ < __size__; __i__++)
                {
                    if (__i__ != 0) sb.Append(',');
                    // AppendEx formats each nested record, with a comma before all but the first.
                    ProtocolExtension.AppendEx(sb, (MarshalData)costs[__i__]);
                }
                sb.Append(']');
            }
            else sb.Append("null");
            sb.Append(",bags:");
            if (null != bags)
            {
                sb.Append('[');
                for (int __i__ = 0, __size__ = bags.Count; __i__ < __size__; __i__++)
                {
                    if (__i__ != 0) sb.Append(',');
                    ProtocolExtension.AppendEx(sb, (MarshalData)bags[__i__]);
                }
                sb.Append(']');
            }
            else sb.Append("null");
            // Closes the two braces opened at the start of the text.
            sb.Append("}}");
            return sb;
        }
    }
}
