/*
 * Data record, reporting 56 from GetDataType, pairing a nested GRoleInfo with an int rank. info is
 * marshalled as nested MarshalData and rank as an int, each under its field name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GArenaOpponent : MarshalData
    {
		public GRoleInfo info = new GRoleInfo();
		public int rank = 0;
		
		public GArenaOpponent(){}
		
		public override int GetDataType() {
			return 56;
		}
    	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "info") {
				__os__.marshal((MarshalData)info);
				return true;
			}
			else if (fieldName == "rank") {
				__os__.marshal(rank);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "info") {
				// The current info object is passed to unmarshal, and the returned value, cast to
				// GRoleInfo, replaces the field.
				info = (GRoleInfo)__os__.unmarshal((MarshalData)info);
				return true;
			}
			else if (fieldName == "rank") {
				rank = __os__.unmarshal_int();
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{GArenaOpponent:{");
			sb.Append("info:").AppendEx(info);
			sb.Append(",rank:").Append(rank);
			sb.Append("}}");
			return sb;
		}		
	}
}
