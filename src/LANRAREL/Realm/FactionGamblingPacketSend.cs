/*
 * Carries a single int quality under protocol type 21253, handled by name in the marshal,
 * unmarshal and print hooks.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionGamblingPacketSend : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21253;

		/// <summary>
		/// Defaults to 0. The same int name, quality, also appears in FactionGamblingPacketGet_Re.
		/// </summary>
		public int quality = 0; 
		public FactionGamblingPacketSend () : base(PROTOCOL_TYPE, 1024)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "quality")
			{
				__os__.marshal(quality);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "quality")
			{
				// Reads the int written under the same name by MarshalField; any other name leaves
				// quality unchanged and returns false.
				quality = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionGamblingPacketSend:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",quality:").Append(quality);
			sb.Append("}}");
			return sb;
		}
	}
}
