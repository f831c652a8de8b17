/*
 * Carries one byte rank code plus two long ids through an OctetsStream by field name. MarshalField
 * and UnmarshalField match the same three names, move the field with its typed call and return
 * true. Any other name returns false.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TopTableSelfGet:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 11302;
		/// <summary>
		/// Unlike the list and score messages, this one has a single byte rank code and no second
		/// code.
		/// </summary>
		public byte ranktype = 0;
		public long roleid = 0;
		public long extraid = 0;
		
		public TopTableSelfGet()
			:base(PROTOCOL_TYPE, 128)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "ranktype")
				{ __os__.marshal(ranktype); return true; }
			else if (fieldName == "roleid")
				{ __os__.marshal(roleid); return true; }
			else if (fieldName == "extraid")
				{ __os__.marshal(extraid); return true; }
			else return false;
		}
		
		/// <summary>
		/// ranktype is read as a byte and both ids as longs, matching the writes in MarshalField.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "ranktype")
				{ ranktype = __os__.unmarshal_byte(); return true; }
			else if (fieldName == "roleid")
				{ roleid = __os__.unmarshal_long(); return true; }
			else if (fieldName == "extraid")
				{ extraid = __os__.unmarshal_long(); return true; }
			else return false;
		}
		
		/// <summary>
		/// Builds {TopTableSelfGet:{type:…,serial:…,ranktype:…,roleid:…,extraid:…}} and returns the
		/// same builder.
		/// </summary>
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TopTableSelfGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",ranktype:").Append(ranktype);
			sb.Append(",roleid:").Append(roleid);
			sb.Append(",extraid:").Append(extraid);
			sb.Append("}}");
			return sb;
		}
	}
}
