/*
 * Data record, reporting 236 from GetDataType, carrying augiteId as an int and a vip flag as a
 * bool. MarshalField and UnmarshalField handle each one by name.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class GAugiteDungeonRequest : MarshalData
    {
		public int augiteId = 0;
		public bool vip = false;
		
		public GAugiteDungeonRequest(){}
		
		public override int GetDataType() {
			return 236;
		}
    	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "augiteId") {
				__os__.marshal(augiteId);
				return true;
			}
			else if (fieldName == "vip") {
				__os__.marshal(vip);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "augiteId") {
				augiteId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "vip") {
				vip = __os__.unmarshal_bool();
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{GAugiteDungeonRequest:{");
			sb.Append("augiteId:").Append(augiteId);
			// The bool is appended with StringBuilder.Append, so augiteId 4 with vip set prints
			// {GAugiteDungeonRequest:{augiteId:4,vip:True}}.
			sb.Append(",vip:").Append(vip);
			sb.Append("}}");
			return sb;
		}		
	}
}
