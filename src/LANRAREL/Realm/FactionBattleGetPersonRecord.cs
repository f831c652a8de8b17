/*
 * Holds a request message with no fields of its own. Both field hooks reject every name, and
 * AppendTo prints only the type and serial, as in
 * {FactionBattleGetPersonRecord:{type:21326,serial:…}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleGetPersonRecord : Protocol
	{
		public const int PROTOCOL_TYPE = 21326;

		public FactionBattleGetPersonRecord() : base(PROTOCOL_TYPE, 128) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// No field name is handled here, so this type writes nothing to the stream itself.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleGetPersonRecord:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
		return sb;}	} // class FactionBattleGetPersonRecord
} // namespace LANRAREL.Realm
