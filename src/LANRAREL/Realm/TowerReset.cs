/*
 * Protocol type 11204 has an int difficulty and a bool reset flag, each written or read by exact
 * field name through an OctetsStream. Unknown names return false, and AppendTo shows both values
 * after type and serial.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TowerReset : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 11204;
		public int difficulty = 0;
		public bool reset = false;

		public TowerReset() : base(PROTOCOL_TYPE, 128)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "difficulty" ) 
			{
				__os__.marshal(difficulty); 
				return true; 
			}
			else if ( fieldName == "reset" ) 
			{
				__os__.marshal(reset); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "difficulty" ) 
			{
				difficulty = __os__.unmarshal_int(); 
				return true; 
			}
			else if ( fieldName == "reset" ) 
			{
				// Each reader call mirrors the writer's type for the same name: difficulty pairs
				// with unmarshal_int and reset with unmarshal_bool, so changing a field's type
				// means changing both sides.
				reset = __os__.unmarshal_bool(); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TowerReset:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",difficulty:").Append(difficulty);
			sb.Append(",reset:").Append(reset);
			sb.Append("}}");
			return sb;
		}
	}
}
