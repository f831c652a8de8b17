/*
 * Protocol type 10443 has one field, a GCostOrBonusResult named result. It is marshalled and
 * unmarshalled when that name is requested, with false for any other name. AppendTo shows it
 * nested after type and serial.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasureQuickCompose_Re : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 10443;
		public GCostOrBonusResult result = new GCostOrBonusResult();

		public TreasureQuickCompose_Re() : base(PROTOCOL_TYPE, 20480)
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
				// The current instance is passed to unmarshal, and the cast back to
				// GCostOrBonusResult throws InvalidCastException if unmarshal returns another
				// type.
				result = (GCostOrBonusResult)(__os__.unmarshal(result)); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasureQuickCompose_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",result:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, result);
			sb.Append("}}");
			return sb;
		}
	}
}
