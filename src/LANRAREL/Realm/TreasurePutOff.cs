/*
 * Protocol type 10432 has an int pos and a long uuid, each written or read by exact field name
 * through an OctetsStream. Names it does not know return false. AppendTo prints both values after
 * type and serial.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasurePutOff : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 10432;
		public int pos = 0;
		public long uuid = 0L;

		public TreasurePutOff() : base(PROTOCOL_TYPE, 512)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "pos" ) 
			{
				__os__.marshal(pos); 
				return true; 
			}
			else if ( fieldName == "uuid" ) 
			{
				__os__.marshal(uuid); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "pos" ) 
			{
				pos = __os__.unmarshal_int(); 
				return true; 
			}
			else if ( fieldName == "uuid" ) 
			{
				// uuid is a long, so it pairs with unmarshal_long here and with the long overload
				// of marshal when writing; pos pairs with the int versions.
				uuid = __os__.unmarshal_long(); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasurePutOff:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",pos:").Append(pos);
			sb.Append(",uuid:").Append(uuid);
			sb.Append("}}");
			return sb;
		}
	}
}
