/*
 * Defines message type 20006 with no payload: both field hooks decline every name, and AppendTo
 * writes only the type and serial, e.g. {ChargeFirstAwardGet:{type:20006,serial:3}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class ChargeFirstAwardGet : Protocol
	{
		/// <summary>
		/// Matches the type number given to the base constructor.
		/// </summary>
		public const int PROTOCOL_TYPE = 20006;

		public ChargeFirstAwardGet() : base(20006, 1024) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{ChargeFirstAwardGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
