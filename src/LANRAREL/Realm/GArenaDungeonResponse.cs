/*
 * Single-field data record, reporting 203 from GetDataType, carrying opponentRank as an int that
 * is read with unmarshal_int. A rank of 7 prints as {GArenaDungeonResponse:{opponentRank:7}}.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class GArenaDungeonResponse : MarshalData
    {
		public int opponentRank = 0;
		
		public GArenaDungeonResponse(){}
		
		public override int GetDataType() {
			return 203;
		}
    	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "opponentRank") {
				__os__.marshal(opponentRank);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "opponentRank") {
				opponentRank = __os__.unmarshal_int();
				return true;
			}
			// Returns false for any name other than opponentRank, and the stream is not touched in
			// that case.
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{GArenaDungeonResponse:{");
			sb.Append("opponentRank:").Append(opponentRank);
			sb.Append("}}");
			return sb;
		}		
	}
}
