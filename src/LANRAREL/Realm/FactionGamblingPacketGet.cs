/*
 * Carries a long packetId under protocol type 21255, and serializes, restores and prints it by
 * field name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionGamblingPacketGet : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21255;

		/// <summary>
		/// Holds 0 until it is set; UnmarshalField overwrites it with the long read from the
		/// stream.
		/// </summary>
		public long packetId = (long)0; 
		public FactionGamblingPacketGet () : base(PROTOCOL_TYPE, 1024)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "packetId")
			{
				__os__.marshal(packetId);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "packetId")
			{
				// The long read mirrors the long write in MarshalField for the same name.
				packetId = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionGamblingPacketGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",packetId:").Append(packetId);
			sb.Append("}}");
			return sb;
		}
	}
}
