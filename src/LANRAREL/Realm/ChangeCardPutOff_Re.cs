/*
 * Defines message type 11503, which carries no payload of its own: both field hooks decline every
 * name, and AppendTo renders only the type and serial, e.g.
 * {ChangeCardPutOff_Re:{type:11503,serial:7}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class ChangeCardPutOff_Re : Protocol
	{
		/// <summary>
		/// Matches the number passed to the base constructor; the two are written separately, so a
		/// change to one must be made to the other.
		/// </summary>
		public const int PROTOCOL_TYPE = 11503;

		public ChangeCardPutOff_Re() : base(11503, 2048) {}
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
			sb.Append("{ChangeCardPutOff_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
