/*
 * Data record, reporting 32 from GetDataType, describing one move between bags: source and target
 * bag ids as ints, and source and target uuids as longs. Each of the four fields is written and
 * read by name. AppendTo lists them in declaration order.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class GBagSortItem : MarshalData
    {
		public int frombagid = 0;
		public int tobagid = 0;
		/// <summary>
		/// The uuids are longs and use unmarshal_long on read, while the bag ids use unmarshal_int.
		/// Changing a field's type here needs the matching read changed too, or the stream will be
		/// misread.
		/// </summary>
		public long from_uuid = 0;
		public long to_uuid = 0;
		
		public GBagSortItem(){}
		
		public override int GetDataType() {
			return 32;
		}
    	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "frombagid") {
				__os__.marshal(frombagid);
				return true;
			}
			else if (fieldName == "tobagid") {
				__os__.marshal(tobagid);
				return true;
			}
			else if (fieldName == "from_uuid") {
				__os__.marshal(from_uuid);
				return true;
			}
			else if (fieldName == "to_uuid") {
				__os__.marshal(to_uuid);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "frombagid") {
				frombagid = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "tobagid") {
				tobagid = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "from_uuid") {
				from_uuid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "to_uuid") {
				to_uuid = __os__.unmarshal_long();
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{GBagSortItem:{");
			sb.Append("frombagid:").Append(frombagid);
			sb.Append(",tobagid:").Append(tobagid);
			sb.Append(",from_uuid:").Append(from_uuid);
			sb.Append(",to_uuid:").Append(to_uuid);
			sb.Append("}}");
			return sb;
		}		
	}
}
