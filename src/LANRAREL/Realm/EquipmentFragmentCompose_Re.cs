/*
 * Carries reply type 10405: a nested GItem, a 64-bit money value, an int cash value and a list of
 * bag changes. Scalars use the marshal overload for their type and the matching unmarshal_ call.
 * The nested item and list elements go through MarshalData and are read back by passing an
 * instance to os.unmarshal and casting the result. The list is count-prefixed, with null written
 * as count 0. AppendTo prints every field, using AppendEx for nested records.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System;
using System.Collections.Generic;
using System.Text;

namespace LANRAREL.Realm
{
    /// <summary>
    /// 碎片合成装备
    /// </summary>
    public class EquipmentFragmentCompose_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 10405;

        /// <summary>
        /// Starts non-null so os.unmarshal receives an instance to fill.
        /// </summary>
        public GItem item = new GItem();
        /// <summary>
        /// money is Int64 and cash is int, so they use different overloads; swapping their types
        /// changes the encoding on both sides.
        /// </summary>
        public Int64 money = 0;
        public int cash = 0;
        public List<GRoleBagItemChange> bags = new List<GRoleBagItemChange>();
        /// <summary>
        /// 协议类型构造器
        /// </summary>
        public EquipmentFragmentCompose_Re() : base(PROTOCOL_TYPE, 20480)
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
            if (fieldName == "item") { os.marshal((MarshalData)item); return true; }
            // Written with the long overload and read with unmarshal_long.
            if (fieldName == "money") { os.marshal(money); return true; }
            if (fieldName == "cash") { os.marshal(cash); return true; }
            if (fieldName == "bags")
            {

                if (null != bags)
                {
                    // Writes the count, then each GRoleBagItemChange record in order.
                    os.compact_uint32((uint)bags.Count);
                    for (int __i__ = 0, __size__ = bags.Count; __i__ < __size__; __i__++)
                    {
                        os.marshal((MarshalData)bags[__i__]);
                    }
                }
                else
                {
                    // A null list is written as count 0 and decodes as empty.
                    os.compact_uint32(0);
                }
                return true;
            }
            // Unknown names return false without writing.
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
            if (fieldName == "item") { item = (GItem)os.unmarshal(item); return true; }
            if (fieldName == "money") { money = os.unmarshal_long(); return true; }
            // cash is read as int to mirror marshal(int).
            if (fieldName == "cash") { cash = os.unmarshal_int(); return true; }
            if (fieldName == "bags")
            {
                // A count above int.MaxValue casts negative, and new List throws
                // ArgumentOutOfRangeException.
                uint __size100 = os.uncompact_uint32();
                bags = new List<GRoleBagItemChange>((int)__size100);
                for (uint __j100 = 0; __j100 < __size100; ++__j100)
                {
                    // A new record is made for each element; the list stores what unmarshal
                    // returns, cast back.
                    GRoleBagItemChange __v = new GRoleBagItemChange();
                    __v = (GRoleBagItemChange)os.unmarshal(__v);
                    bags.Add(__v);
                }
                return true;
            }
            // An unknown name reads nothing and leaves the fields as they were.
            return false;
        }

        /// <summary>
        /// 返回协议内容
        /// <returns>协议内容</returns>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EquipmentFragmentCompose_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // The nested item is formatted by AppendEx after its label.
            sb.Append(",item:"); ProtocolExtension.AppendEx(sb, (MarshalData)item);
            sb.Append(",money:").Append(money);
            sb.Append(",cash:").Append(cash);
            sb.Append(",bags:");
            if (null != bags)
            {
                sb.Append('[');
                for (int __i__ = 0, __size__ = bags.Count; __i__ < __size__; __i__++)
                {
                    if (__i__ != 0) sb.Append(',');
                    // Each bag change is formatted by AppendEx, with a comma before all but the
                    // first.
                    ProtocolExtension.AppendEx(sb, (MarshalData)bags[__i__]);
                }
                sb.Append(']');
            }
            else sb.Append("null");
            // Closes both opening braces.
            sb.Append("}}");
            return sb;
        }
    }
}
