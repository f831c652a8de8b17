/*
 * Carries one long, standardTime, through an OctetsStream by name. AppendTo prints it after the
 * type and serial.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TournamentStandardTimeGet_Re:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21726;
		/// <summary>
		/// Stored as a long and read with unmarshal_long. It is printed as the raw number, with no
		/// conversion.
		/// </summary>
		public long standardTime = 0;
		
		public TournamentStandardTimeGet_Re()
			:base(PROTOCOL_TYPE, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "standardTime")
				{ __os__.marshal(standardTime); return true; }
			else return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// Any name other than standardTime returns false and leaves the field unchanged.
			if (fieldName == "standardTime")
				{ standardTime = __os__.unmarshal_long(); return true; }
			else return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentStandardTimeGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",standardTime:").Append(standardTime);
			sb.Append("}}");
			return sb;
		}
	}
}
