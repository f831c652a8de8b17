/*
 * Holds a message with two byte rank codes, two long ids and an int max, and moves them through an
 * OctetsStream by field name. MarshalField and UnmarshalField each compare the requested name
 * against the five field names. On a match they write or read that one field with the stream call
 * for its C# type and return true. Any other name returns false. AppendTo renders the same five
 * fields after the type and serial.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TopTableList:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 11300;
		public byte ranktype = 0;
		public byte ranktype2 = 0;
		
		public long id = 0;
		public long extra_id = 0;
		public int max = 0;
		
		public TopTableList()
			:base(PROTOCOL_TYPE, 128)
		{
		}
		
		/// <summary>
		/// The names tested here must be spelled exactly as in UnmarshalField, or a field written
		/// under one name cannot be read back under the other.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "ranktype")
				{ __os__.marshal(ranktype); return true; }
			else if (fieldName == "ranktype2")
				{ __os__.marshal(ranktype2); return true; }
			else if (fieldName == "id")
				{ __os__.marshal(id); return true; }
			else if (fieldName == "extra_id")
				{ __os__.marshal(extra_id); return true; }
			else if (fieldName == "max")
				{ __os__.marshal(max); return true; }
			else return false;
		}
		
		/// <summary>
		/// Each read uses the call for the type that MarshalField wrote. The two rank codes are
		/// bytes, both ids are longs and max is an int. A different read type would not give back
		/// the value that was written.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "ranktype")
				{ ranktype = __os__.unmarshal_byte(); return true; }
			else if (fieldName == "ranktype2")
				{ ranktype2 = __os__.unmarshal_byte(); return true; }
			else if (fieldName == "id")
				{ id = __os__.unmarshal_long(); return true; }
			else if (fieldName == "extra_id")
				{ extra_id = __os__.unmarshal_long(); return true; }
			else if (fieldName == "max")
				{ max = __os__.unmarshal_int(); return true; }
			else return false;
		}
		
		/// <summary>
		/// With ranktype 2, id 7 and the rest zero, this appends
		/// {TopTableList:{type:…,serial:…,ranktype:2,ranktype2:0,id:7,extra_id:0,max:0}} and
		/// returns the same builder so calls can chain.
		/// </summary>
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TopTableList:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",ranktype:").Append(ranktype);
			sb.Append(",ranktype2:").Append(ranktype2);
			sb.Append(",id:").Append(id);
			sb.Append(",extra_id:").Append(extra_id);
			sb.Append(",max:").Append(max);
			sb.Append("}}");
			return sb;
		}
	}
}
