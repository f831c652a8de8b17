/*
 * Holds a reply message with no fields. Both field hooks return false for every name, and AppendTo
 * prints only {FactionBattleQuitPanel_Re:{type:21313,serial:…}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleQuitPanel_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 21313;

		public FactionBattleQuitPanel_Re() : base(PROTOCOL_TYPE, 128) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// Nothing is read here, so decoding this type consumes no body bytes of its own.
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleQuitPanel_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
		return sb;}	} // class FactionBattleQuitPanel_Re
} // namespace LANRAREL.Realm
