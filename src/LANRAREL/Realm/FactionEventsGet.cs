/*
 * Wraps one long, version, as protocol type 19660, and serializes, restores and prints it by field
 * name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionEventsGet : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19660;

		/// <summary>
		/// Defaults to 0 until it is set or read from a stream.
		/// </summary>
		public long version = (long)0; 
		public FactionEventsGet () : base(PROTOCOL_TYPE, 64)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				__os__.marshal(version);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "version")
			{
				// Uses the long read to match the long that MarshalField writes under the same
				// name.
				version = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionEventsGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",version:").Append(version);
			sb.Append("}}");
			return sb;
		}
	}
}
