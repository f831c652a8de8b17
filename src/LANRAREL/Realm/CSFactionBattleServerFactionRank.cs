/*
 * Data record, not a protocol message, that pairs a factionName string with an int rank.
 * GetDataType returns a fixed identifier, and the two field methods serialize each field by name.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CSFactionBattleServerFactionRank : MarshalData
	{
		public string factionName = "";
		public int rank = 0;
		public CSFactionBattleServerFactionRank()
		{
			
		}
		
		/// <summary>
		/// Returns a constant identifier for this record type; it does not depend on any field
		/// value.
		/// </summary>
		public override int GetDataType() 
		{
			return 2243;
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "factionName")
			{
				__os__.marshal(factionName);
				return true;
			}

			if (fieldName == "rank")
			{
				__os__.marshal(rank);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "factionName")
			{
				factionName = __os__.unmarshal_String();
				return true;
			}

			if (fieldName == "rank")
			{
				rank = __os__.unmarshal_int();
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{CSFactionBattleServerFactionRank:{");	
			// Unlike the protocol classes, this output has no type or serial. factionName goes
			// through AppendEx, while rank is appended directly.
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append("factionName:"), factionName);
			sb.Append(",rank:").Append(rank);

			sb.Append("}}");			
			return sb;
		}		
	}
}
