/*
 * Protocol message of type 21054 carrying two ints, debug_position and roll_color, and a raw
 * Octets buffer named data. The ints use the int overloads of OctetsStream, while data is written
 * with marshal(Octets) and read back with unmarshal_Octets.
 */
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionCrystalTransportBingoRoll : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21054;

		//value
		public int debug_position = 0;
		public int roll_color = 0;
		/// <summary>
		/// Raw byte payload that this class passes through without inspecting it.
		/// </summary>
		public LANRAREL.Common.Octets data = new LANRAREL.Common.Octets();

		public FactionCrystalTransportBingoRoll() : base(PROTOCOL_TYPE, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "debug_position")
			{
				__os__.marshal(debug_position);
				return true;
			}
			if (fieldName == "roll_color")
			{
				__os__.marshal(roll_color);
				return true;
			}
			if (fieldName == "data")
			{
				__os__.marshal(data);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "debug_position")
			{
				debug_position = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "roll_color")
			{
				roll_color = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "data")
			{
				// The buffer is replaced by the decoded one rather than filled in place.
				data = __os__.unmarshal_Octets();
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionCrystalTransportBingoRoll:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",debug_position:").Append(debug_position);
			sb.Append(",roll_color:").Append(roll_color);
			sb.Append(",data:").AppendEx(data);
			sb.Append("}}");
			return sb;
		}

	}

}
