/*
 * Sends protocol type 10402 naming an int slot position and a 64-bit equipment uuid. Each field is
 * written with the overload for its type and read with the matching unmarshal_ call; an unknown
 * name returns false.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    /// <summary>
    /// 移出装备栏中的装备
    /// </summary>
    public class EquipmentPutOff : Protocol
    {
        public const int PROTOCOL_TYPE = 10402;

        /// <summary>
        /// pos is an int and uuid an Int64, so they encode differently.
        /// </summary>
        public int pos = 0;
        public Int64 uuid = 0;

        /// <summary>
        /// 协议类型构造器
        /// </summary>
        public EquipmentPutOff() : base(PROTOCOL_TYPE, 512)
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
            if (fieldName == "pos") { os.marshal(pos); return true; }
            // Written with the long overload; UnmarshalField reads it back with unmarshal_long.
            if (fieldName == "uuid") { os.marshal(uuid); return true; }
            // False for any name other than pos or uuid.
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
            if (fieldName == "pos") { pos = os.unmarshal_int(); return true; }
            // Reading uuid as long mirrors the write.
            if (fieldName == "uuid") { uuid = os.unmarshal_long(); return true; }
            return false;
        }

        /// <summary>
        /// 返回协议内容
        /// <returns>协议内容</returns>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EquipmentPutOff:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",pos:").Append(pos);
            // The output ends ,pos:…,uuid:…}}, with the values as plain numbers.
            sb.Append(",uuid:").Append(uuid);
            sb.Append("}}");
            return sb;
        }
    }
}
