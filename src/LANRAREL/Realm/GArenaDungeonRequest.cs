/*
 * Single-field data record, reporting 202 from GetDataType, holding opponentId as a long. It is
 * marshalled with marshal and read back with unmarshal_long; opponentId 42 prints as
 * {GArenaDungeonRequest:{opponentId:42}}.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class GArenaDungeonRequest : MarshalData
    {
		public long opponentId = 0;
		
		public GArenaDungeonRequest(){}
		
		public override int GetDataType() {
			return 202;
		}
    	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "opponentId") {
				__os__.marshal(opponentId);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "opponentId") {
				opponentId = __os__.unmarshal_long();
				return true;
			}
			// Other names are reported as not handled.
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{GArenaDungeonRequest:{");
			sb.Append("opponentId:").Append(opponentId);
			sb.Append("}}");
			return sb;
		}		
	}
}
