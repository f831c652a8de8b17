/*
 * Sends protocol type 11104 listing the 64-bit uuids of the equipment to break down in one batch.
 * Its single field uses the count-prefixed layout: a compact uint32 count, then each uuid through
 * the long overload. A null list is sent as an empty one, and UnmarshalField rebuilds a new list
 * from the stream.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System;
using System.Collections.Generic;
using System.Text;

namespace LANRAREL.Realm
{
    /// <summary>
    /// 装备批量分解
    /// </summary>
    public class EquipmentDecompose : Protocol
    {
        public const int PROTOCOL_TYPE = 11104;

        /// <summary>
        /// Starts non-null, so an unfilled request marshals as count 0.
        /// </summary>
        public List<long> equipment_uuids = new List<long>();// 装备列表
        /// <summary>
        /// 协议类型构造器
        /// </summary>
        public EquipmentDecompose() : base(PROTOCOL_TYPE, 512)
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
            if (fieldName == "equipment_uuids")
            {

                // A null list is written as count 0, so the receiver sees an empty batch, not
                // null.
                if (null != equipment_uuids)
                {
                    // For example, [101,102] is written as count 2, then 101 and 102.
                    os.compact_uint32((uint)equipment_uuids.Count);
                    for (int __i__ = 0, __size__ = equipment_uuids.Count; __i__ < __size__; __i__++)
                    {
                        os.marshal(equipment_uuids[__i__]);
                    }
                }
                else
                {
                    os.compact_uint32(0);
                }
                return true;
            }
            // Returns false for any other name and writes nothing.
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
            if (fieldName == "equipment_uuids")
            {
                // A count above int.MaxValue casts to a negative capacity, which the List
                // constructor rejects with ArgumentOutOfRangeException.
                uint __size = os.uncompact_uint32();
                equipment_uuids = new List<long>((int)__size);
                for (uint __j = 0; __j < __size; ++__j)
                {
                    long __v = 0;
                    // Read as long to mirror marshal(long) on the write side; reading int here
                    // would misalign every later value.
                    __v = os.unmarshal_long();
                    equipment_uuids.Add(__v);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 返回协议内容
        /// <returns>协议内容</returns>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EquipmentDecompose:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",equipment_uuids:");
            // Unlike marshalling, null prints as null here rather than as an empty list.
            if (null != equipment_uuids)
            {
                sb.Append('[');
                for (int __i__ = 0, __size__ = equipment_uuids.Count; __i__ < __size__; __i__++)
                {
                    if (__i__ != 0) sb.Append(',');
                    // For [101,102] the text ends ,equipment_uuids:[101,102]}}.
                    sb.Append(equipment_uuids[__i__]);
                }
                sb.Append(']');
            }
            else sb.Append("null");
            sb.Append("}}");
            return sb;
        }
    }
}
