using LANRAREL.Common;
using LANRAREL.IO;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    /// <summary>
    /// 装备打造
    /// </summary>
    public class EquipmentLottery : Protocol
    {
        /// <summary>
        /// Request id 10418; its reply EquipmentLottery_Re uses 10419.
        /// </summary>
        public const int PROTOCOL_TYPE = 10418;

        /// <summary>
        /// A single byte on the wire, so only values 0–255 can be sent. The meaning of each value
        /// is set by the server.
        /// </summary>
        public byte lottery_type = 0;
        /// <summary>
        /// 协议类型构造器
        /// </summary>
        public EquipmentLottery() : base(PROTOCOL_TYPE, 1024)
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
            if (fieldName == "lottery_type") { os.marshal(lottery_type); return true; }
            // Any other field name is left for the base class to report as unknown.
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
            if (fieldName == "lottery_type") { lottery_type = os.unmarshal_byte(); return true; }
            return false;
        }

        /// <summary>
        /// 返回协议内容
        /// <returns>协议内容</returns>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EquipmentLottery:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",lottery_type:").Append(lottery_type);
            sb.Append("}}");
            return sb;
        }
    }
}
