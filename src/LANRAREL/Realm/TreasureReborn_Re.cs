/*
 * Protocol type 11107 holds a single GCostOrBonusResult, costOrBonusResult. It is written and read
 * through the stream's object overloads when its exact name is given, and other names return
 * false. AppendTo nests it through ProtocolExtension.AppendEx.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasureReborn_Re : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 11107;
		public GCostOrBonusResult costOrBonusResult = new GCostOrBonusResult();

		public TreasureReborn_Re() : base(PROTOCOL_TYPE, 2048)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "costOrBonusResult" ) 
			{
				__os__.marshal(costOrBonusResult); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "costOrBonusResult" ) 
			{
				// The current instance is passed in and the cast return value is stored back;
				// InvalidCastException is thrown if the stream yields another type.
				costOrBonusResult = (GCostOrBonusResult)(__os__.unmarshal(costOrBonusResult)); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasureReborn_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",costOrBonusResult:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, costOrBonusResult);
			sb.Append("}}");
			return sb;
		}
	}
}
