/*
 * Protocol type 10438 has one int treasure_id. MarshalField writes it and UnmarshalField reads it
 * with unmarshal_int when the name matches. Both return false for any other name without using the
 * stream. AppendTo prints type, serial and the id.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasureCompose : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 10438;
		public int treasure_id = 0;

		public TreasureCompose() : base(PROTOCOL_TYPE, 512)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "treasure_id" ) 
			{
				__os__.marshal(treasure_id); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The reader must use unmarshal_int because the writer used the int overload of
			// marshal for the same field.
			if ( fieldName == "treasure_id" ) 
			{
				treasure_id = __os__.unmarshal_int(); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasureCompose:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",treasure_id:").Append(treasure_id);
			sb.Append("}}");
			return sb;
		}
	}
}
