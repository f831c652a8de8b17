/*
 * Protocol type 11211 carries a floor number, a buff id and a hero uuid through an OctetsStream,
 * one field per call. MarshalField and UnmarshalField each match the given name against the same
 * three literals. For any other name they return false without touching the stream. AppendTo
 * renders the type, the serial and the three values.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TowerChooseRewardBuff_Re : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 11211;
		public int floor = 0;
		public int buffid = 0;
		public long herouuid = 0L;

		public TowerChooseRewardBuff_Re() : base(PROTOCOL_TYPE, 4096)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// Names are compared with case-sensitive string equality, so renaming a field means
			// changing the literal in MarshalField, UnmarshalField and AppendTo together.
			if ( fieldName == "floor" ) 
			{
				__os__.marshal(floor); 
				return true; 
			}
			else if ( fieldName == "buffid" ) 
			{
				__os__.marshal(buffid); 
				return true; 
			}
			else if ( fieldName == "herouuid" ) 
			{
				__os__.marshal(herouuid); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "floor" ) 
			{
				floor = __os__.unmarshal_int(); 
				return true; 
			}
			else if ( fieldName == "buffid" ) 
			{
				buffid = __os__.unmarshal_int(); 
				return true; 
			}
			else if ( fieldName == "herouuid" ) 
			{
				// herouuid is a long, so it is read with unmarshal_long to mirror the long
				// overload of marshal used when writing it.
				herouuid = __os__.unmarshal_long(); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TowerChooseRewardBuff_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",floor:").Append(floor);
			sb.Append(",buffid:").Append(buffid);
			sb.Append(",herouuid:").Append(herouuid);
			sb.Append("}}");
			return sb;
		}
	}
}
