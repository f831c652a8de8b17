/*
 * Protocol type 11106 carries one long treasure_uuid. It is written with the long overload of
 * marshal and read with unmarshal_long when its name is passed. Every other name returns false
 * with the stream untouched. AppendTo prints type, serial and the uuid.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasureReborn : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 11106;
		public long treasure_uuid = 0L;

		public TreasureReborn() : base(PROTOCOL_TYPE, 512)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The literal must equal the field name exactly, because == on strings is ordinal and
			// case-sensitive.
			if ( fieldName == "treasure_uuid" ) 
			{
				__os__.marshal(treasure_uuid); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "treasure_uuid" ) 
			{
				treasure_uuid = __os__.unmarshal_long(); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasureReborn:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",treasure_uuid:").Append(treasure_uuid);
			sb.Append("}}");
			return sb;
		}
	}
}
