/*
 * Sends protocol type 10420 carrying one 64-bit equipment uuid and two boolean flags. Each field
 * is marshalled through the overload matching its type and read back with the matching unmarshal_
 * call; an unknown field name returns false. AppendTo prints the three values after the type and
 * serial.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    /// <summary>
    /// 炼化装备
    /// </summary>
    public class EquipmentAlchemize : Protocol
    {
        public const int PROTOCOL_TYPE = 10420;

        public Int64 uuid = 0;
        public bool addition = false;
        public bool protect = false;
        /// <summary>
        /// 协议类型构造器
        /// </summary>
        public EquipmentAlchemize() : base(PROTOCOL_TYPE, 512)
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
            if (fieldName == "uuid") { os.marshal(uuid); return true; }
            // The bools use marshal(bool) here and unmarshal_bool on read; the two sides must stay
            // in step.
            if (fieldName == "addition") { os.marshal(addition); return true; }
            if (fieldName == "protect") { os.marshal(protect); return true; }
            // Reached only when the name matches none of the three fields.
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
            if (fieldName == "uuid") { uuid = os.unmarshal_long(); return true; }
            if (fieldName == "addition") { addition = os.unmarshal_bool(); return true; }
            // uuid is read with unmarshal_long to match the long overload used in MarshalField.
            if (fieldName == "protect") { protect = os.unmarshal_bool(); return true; }
            return false;
        }

        /// <summary>
        /// 返回协议内容
        /// <returns>协议内容</returns>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EquipmentAlchemize:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",uuid:").Append(uuid);
            // StringBuilder.Append(bool) writes True or False, capitalized.
            sb.Append(",addition:").Append(addition);
            sb.Append(",protect:").Append(protect);
            sb.Append("}}");
            return sb;
        }
    }
}
