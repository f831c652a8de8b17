/*
 * Carries a single int, idx, under protocol type 19676. Marshal, unmarshal and the text form each
 * handle just that one field.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionDonateRefreshAward : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19676;

		public int idx = 0; 
		public FactionDonateRefreshAward () : base(PROTOCOL_TYPE, 32)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "idx")
			{
				__os__.marshal(idx);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// Any other field name leaves idx untouched and returns false.
			if(fieldName == "idx")
			{
				idx = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionDonateRefreshAward:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// For idx 3 the body reads ,idx:3 between the serial and the closing braces.
			sb.Append(",idx:").Append(idx);
			sb.Append("}}");
			return sb;
		}
	}
}
