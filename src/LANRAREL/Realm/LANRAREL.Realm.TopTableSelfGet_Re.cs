/*
 * Carries an int version and a single GRank through an OctetsStream by field name, with no list.
 * Each known name moves one field and returns true. Any other name returns false.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class TopTableSelfGet_Re:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 11303;
		public int version = 0;
		/// <summary>
		/// Starts non-null so marshalling a new instance has a GRank to write.
		/// </summary>
		public GRank my = new GRank();
		
		public TopTableSelfGet_Re()
			:base(PROTOCOL_TYPE, 40960000)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "version")
				{ __os__.marshal(version); return true; }
			else if (fieldName == "my")
				{ __os__.marshal(my); return true; }
			else return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "version")
				{ version = __os__.unmarshal_int(); return true; }
			else if (fieldName == "my")
				{ my = (GRank)__os__.unmarshal(my); return true; }
			else return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TopTableSelfGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",version:").Append(version);
			sb.Append(",my:").AppendEx(my);
			sb.Append("}}");
			return sb;
		}
	}
}
