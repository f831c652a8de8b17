/*
 * Holds a request message with no fields. The marshal and unmarshal hooks reject every name, and
 * AppendTo prints only {FactionBattleQuitPanel:{type:21312,serial:…}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleQuitPanel : Protocol
	{
		public const int PROTOCOL_TYPE = 21312;

		public FactionBattleQuitPanel() : base(PROTOCOL_TYPE, 128) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// No name is handled, so this type contributes no bytes of its own when written.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleQuitPanel:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
		return sb;}	} // class FactionBattleQuitPanel
} // namespace LANRAREL.Realm
