using LANRAREL.Common;
using LANRAREL.IO;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    /// <summary>
    /// 碎片合成装备
    /// </summary>
    public class EquipmentFragmentCompose : Protocol
    {
        /// <summary>
        /// Request id 10404; its reply EquipmentFragmentCompose_Re uses 10405.
        /// </summary>
        public const int PROTOCOL_TYPE = 10404;

        /// <summary>
        /// A 32-bit equipment config id, not an item uuid: it names which equipment to build.
        /// </summary>
        public int equipment_id = 0;
        /// <summary>
        /// 协议类型构造器
        /// </summary>
        public EquipmentFragmentCompose() : base(PROTOCOL_TYPE, 512)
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
            if (fieldName == "equipment_id") { os.marshal(equipment_id); return true; }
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
            if (fieldName == "equipment_id") { equipment_id = os.unmarshal_int(); return true; }
            return false;
        }

        /// <summary>
        /// 返回协议内容
        /// <returns>协议内容</returns>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EquipmentFragmentCompose:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",equipment_id:").Append(equipment_id);
            sb.Append("}}");
            return sb;
        }
    }
}
