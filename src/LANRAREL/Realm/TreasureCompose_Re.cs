/*
 * Protocol type 10439 holds only a nested GCostOrBonusResult named result. It is written with
 * marshal and read with unmarshal when that name is given, and other names return false. AppendTo
 * renders it through ProtocolExtension.AppendEx.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasureCompose_Re : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 10439;
		public GCostOrBonusResult result = new GCostOrBonusResult();

		public TreasureCompose_Re() : base(PROTOCOL_TYPE, 20480)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "result" ) 
			{
				__os__.marshal(result); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "result" ) 
			{
				// The current result is passed in and the cast return value replaces it; any other
				// returned type throws InvalidCastException.
				result = (GCostOrBonusResult)(__os__.unmarshal(result)); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasureCompose_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",result:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, result);
			sb.Append("}}");
			return sb;
		}
	}
}
