/*
 * Carries reply type 11105 holding one nested GCostOrBonusResult. The record is written through
 * the MarshalData overload. It is read by passing the current instance to os.unmarshal and storing
 * the returned value, cast back. AppendTo formats the record with ProtocolExtension.AppendEx.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    /// <summary>
    /// 装备批量分解
    /// </summary>
    public class EquipmentDecompose_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 11105;

        /// <summary>
        /// Starts non-null, so UnmarshalField has an instance to hand to os.unmarshal.
        /// </summary>
        public GCostOrBonusResult costOrBonusResult = new GCostOrBonusResult(); // 分解成功的结果
        /// <summary>
        /// 协议类型构造器
        /// </summary>
        public EquipmentDecompose_Re() : base(PROTOCOL_TYPE, 2048)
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
            if (fieldName == "costOrBonusResult") { os.marshal((MarshalData)costOrBonusResult); return true; }
            // False for any name other than costOrBonusResult.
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
            if (fieldName == "costOrBonusResult") { costOrBonusResult = (GCostOrBonusResult)os.unmarshal(costOrBonusResult); return true; }
            // False for an unknown name; the existing record is kept.
            return false;
        }

        /// <summary>
        /// 返回协议内容
        /// <returns>协议内容</returns>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EquipmentDecompose_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // The nested record's text comes from AppendEx; only the field label is written here.
            sb.Append(",costOrBonusResult:"); ProtocolExtension.AppendEx(sb, (MarshalData)costOrBonusResult);
            sb.Append("}}");
            return sb;
        }
    }
}
