/*
 * Holds a request message that carries one region byte. MarshalField and UnmarshalField handle
 * only the name "regionIndex" and return false for any other name, and AppendTo prints it after
 * the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleGetRegionPanelData : Protocol
	{
		public const int PROTOCOL_TYPE = 21305;
		/// <summary>
		/// A byte, so only values 0 to 255 can be sent.
		/// </summary>
		public byte regionIndex = 0;

		public FactionBattleGetRegionPanelData() : base(PROTOCOL_TYPE, 128) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "regionIndex")
			{
				// This write and the unmarshal_byte read must stay the same width. Changing the
				// field's type means changing both calls.
				__os__.marshal(regionIndex);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "regionIndex")
			{
				regionIndex = __os__.unmarshal_byte();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleGetRegionPanelData:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",regionIndex:").Append(regionIndex);
			sb.Append("}}");
		return sb;}	} // class FactionBattleGetRegionPanelData
} // namespace LANRAREL.Realm
