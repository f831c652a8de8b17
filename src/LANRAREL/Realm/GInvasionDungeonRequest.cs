/*
 * Carries a single long, opponentId, which is written to and read from an OctetsStream by field
 * name and printed by AppendTo.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GInvasionDungeonRequest : LANRAREL.Common.MarshalData
	{

		public long opponentId = 0;

		public GInvasionDungeonRequest()
		{
		}


		public override int GetDataType()
		{
			return 222;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "opponentId")
			{
				__os__.marshal(opponentId);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads a long only when the name is opponentId. Reading it as an int instead would
		/// misalign the rest of the stream.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "opponentId")
			{
				opponentId = __os__.unmarshal_long();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GInvasionDungeonRequest:{") ;
			sb.Append("opponentId:").Append(opponentId);
			sb.Append("}}");
		
			return sb;
		}
	}
}
