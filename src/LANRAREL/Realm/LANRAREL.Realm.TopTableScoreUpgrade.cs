/*
 * Carries two byte rank codes, an id and a long value through an OctetsStream, using the same
 * name-matched dispatch as the other messages here. Each known name writes or reads one field with
 * the stream call for its type and returns true. Unknown names return false.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TopTableScoreUpgrade:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 11304;
		public byte ranktype = 0;
		public byte ranktype2 = 0;
		public long id = 0;
		/// <summary>
		/// Both value and id are longs, so they use the same unmarshal_long read. Only the field
		/// name tells them apart in the stream dispatch.
		/// </summary>
		public long value = 0;
		
		public TopTableScoreUpgrade()
			:base(PROTOCOL_TYPE, 2048)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "ranktype")
				{ __os__.marshal(ranktype); return true; }
			else if (fieldName == "ranktype2")
				{ __os__.marshal(ranktype2); return true; }
			else if (fieldName == "id")
				{ __os__.marshal(id); return true; }
			else if (fieldName == "value")
				{ __os__.marshal(value); return true; }
			else return false;
		}
		
		/// <summary>
		/// This must mirror MarshalField name for name and type for type: byte, byte, long, long.
		/// Otherwise a value written under one name cannot be read back under it.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "ranktype")
				{ ranktype = __os__.unmarshal_byte(); return true; }
			else if (fieldName == "ranktype2")
				{ ranktype2 = __os__.unmarshal_byte(); return true; }
			else if (fieldName == "id")
				{ id = __os__.unmarshal_long(); return true; }
			else if (fieldName == "value")
				{ value = __os__.unmarshal_long(); return true; }
			else return false;
		}
		
		/// <summary>
		/// For ranktype 1, ranktype2 0, id 5 and value 900, the text is
		/// {TopTableScoreUpgrade:{type:…,serial:…,ranktype:1,ranktype2:0,id:5,value:900}}.
		/// </summary>
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TopTableScoreUpgrade:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",ranktype:").Append(ranktype);
			sb.Append(",ranktype2:").Append(ranktype2);
			sb.Append(",id:").Append(id);
			sb.Append(",value:").Append(value);
			sb.Append("}}");
			return sb;
		}
	}
}
