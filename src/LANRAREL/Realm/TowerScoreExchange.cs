/*
 * Protocol type 11206 carries a single int mission_index, written with marshal and read back with
 * unmarshal_int when its name is given. Any other name returns false and leaves the stream as it
 * was. AppendTo prints type, serial and the index.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TowerScoreExchange : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 11206;
		public int mission_index = 0;

		public TowerScoreExchange() : base(PROTOCOL_TYPE, 128)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The literal must equal the field name exactly, since == on strings is
			// case-sensitive.
			if ( fieldName == "mission_index" ) 
			{
				__os__.marshal(mission_index); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "mission_index" ) 
			{
				mission_index = __os__.unmarshal_int(); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TowerScoreExchange:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",mission_index:").Append(mission_index);
			sb.Append("}}");
			return sb;
		}
	}
}
