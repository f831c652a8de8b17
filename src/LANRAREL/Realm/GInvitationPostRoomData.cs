/*
 * Describes a room for transport: a long roomId, a byte roomType and four ints, each written to or
 * read from an OctetsStream by exact field name. AppendTo prints all six fields in declaration
 * order. roomType is the only byte field, so it alone must be read with unmarshal_byte to keep the
 * stream aligned.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GInvitationPostRoomData : LANRAREL.Common.MarshalData
	{

		public long roomId = 0;
		/// <summary>
		/// A byte, so only values 0 to 255 fit. AppendTo prints it as a number, not a character.
		/// </summary>
		public byte roomType = 0;
		public int dungeonId = 0;
		public int tripleDungeonFortuneId = 0;
		public int tripleDungeonIndex = 0;
		public int tripleDungeonDifficulty = 0;

		public GInvitationPostRoomData()
		{
		}


		public override int GetDataType()
		{
			return 121;
		}

		/// <summary>
		/// Each branch writes one field and returns true; a name that matches no branch returns
		/// false.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "roomId")
			{
				__os__.marshal(roomId);
				return true;
			}
			if (fieldName == "roomType")
			{
				__os__.marshal(roomType);
				return true;
			}
			if (fieldName == "dungeonId")
			{
				__os__.marshal(dungeonId);
				return true;
			}
			if (fieldName == "tripleDungeonFortuneId")
			{
				__os__.marshal(tripleDungeonFortuneId);
				return true;
			}
			if (fieldName == "tripleDungeonIndex")
			{
				__os__.marshal(tripleDungeonIndex);
				return true;
			}
			if (fieldName == "tripleDungeonDifficulty")
			{
				__os__.marshal(tripleDungeonDifficulty);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The widths read here mirror the ones written: a long, a byte, then four ints.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roomId")
			{
				roomId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "roomType")
			{
				roomType = __os__.unmarshal_byte();
				return true;
			}
			if (fieldName == "dungeonId")
			{
				dungeonId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "tripleDungeonFortuneId")
			{
				tripleDungeonFortuneId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "tripleDungeonIndex")
			{
				tripleDungeonIndex = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "tripleDungeonDifficulty")
			{
				tripleDungeonDifficulty = __os__.unmarshal_int();
				return true;
			}
			return false;			
		}

	
		/// <summary>
		/// Prints the fields in declaration order, separated by commas, inside
		/// {GInvitationPostRoomData:{...}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GInvitationPostRoomData:{") ;
			sb.Append("roomId:").Append(roomId);
			sb.Append(",roomType:").Append(roomType);
			sb.Append(",dungeonId:").Append(dungeonId);
			sb.Append(",tripleDungeonFortuneId:").Append(tripleDungeonFortuneId);
			sb.Append(",tripleDungeonIndex:").Append(tripleDungeonIndex);
			sb.Append(",tripleDungeonDifficulty:").Append(tripleDungeonDifficulty);
			sb.Append("}}");
		
			return sb;
		}
	}
}
