/*
 * Holds a ready flag and a long faction id for protocol type 10015, and moves them to and from an
 * OctetsStream one named field at a time.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionDataIsReady : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 10015;

		public bool ready = false; 
		public long factionId = (long)0; 
		public FactionDataIsReady () : base(PROTOCOL_TYPE, 4096)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "ready")
			{
				__os__.marshal(ready);
				return true;
			}
			if (fieldName == "factionId")
			{
				__os__.marshal(factionId);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads back by the same two names. The bool and the long each use their own typed read to
		/// match the typed writes in MarshalField.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "ready")
			{
				ready = __os__.unmarshal_bool();
				return true;
			}
			if(fieldName == "factionId")
			{
				factionId = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		/// <summary>
		/// With ready false and factionId 42 this yields
		/// {FactionDataIsReady:{type:10015,serial:N,ready:False,factionId:42}}, since StringBuilder
		/// prints a bool as True or False.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionDataIsReady:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",ready:").Append(ready);
			sb.Append(",factionId:").Append(factionId);
			sb.Append("}}");
			return sb;
		}
	}
}
