/*
 * Plain data record, not a protocol message, holding a long room id, a long faction id and an int
 * monster id. It encodes and decodes these fields by string key like the protocol classes and
 * reports data type 127.
 */
namespace LANRAREL.Realm
{
	public class FactionBossRoom : LANRAREL.Common.MarshalData
	{
		public long roomId = 0L;
		public long factionId = 0L;
		public int monsterId = 0;

		public FactionBossRoom()
		{
		}
		/// <summary>
		/// Returns the fixed tag 127 for every instance of this record type.
		/// </summary>
		public override int GetDataType()
		{
			return 127;
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roomId")
			{
				__os__.marshal(roomId);
				return true;
			}
			if (fieldName == "factionId")
			{
				__os__.marshal(factionId);
				return true;
			}
			if (fieldName == "monsterId")
			{
				__os__.marshal(monsterId);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roomId")
			{
				roomId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "factionId")
			{
				factionId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "monsterId")
			{
				monsterId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			// Because this is MarshalData rather than Protocol, the text carries no type or
			// serial, only the three fields.
			sb.Append("{FactionBossRoom:{");
			sb.Append("roomId:").Append(roomId);
			sb.Append(",factionId:").Append(factionId);
			sb.Append(",monsterId:").Append(monsterId);
			sb.Append("}}");
			return sb;
		}

	}

}
