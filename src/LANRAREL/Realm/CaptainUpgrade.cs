/*
 * Defines protocol message type 10518, which carries a long captain_uuid and an int grade.
 * MarshalField and UnmarshalField each match on the field name and use the overload or reader for
 * that field's type. AppendTo prints both values after the type and serial.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class CaptainUpgrade : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 10518;

		public long captain_uuid = 0;
		public int grade = 0;
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CaptainUpgrade() : base(PROTOCOL_TYPE, 128) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// Returns true for each of the two known names and false for anything else.
			if (fieldName == "captain_uuid")
			{
				__os__.marshal(captain_uuid);
				return true;
			}
			else if (fieldName == "grade")
			{
				__os__.marshal(grade);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "captain_uuid")
			{
				// Each reader here must match the type that MarshalField writes: a long for
				// captain_uuid and an int for grade.
				captain_uuid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "grade")
			{
				grade = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CaptainUpgrade:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",captain_uuid:").Append(captain_uuid);
			sb.Append(",grade:").Append(grade);
			sb.Append("}}");
			return sb;
		}
	}
}
