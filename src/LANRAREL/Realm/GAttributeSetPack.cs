/*
 * Data record, reporting 23 from GetDataType, holding an attribute set id and an int value, both
 * marshalled and read as ints by field name. AppendTo prints them in declaration order, so id 3
 * with value 10 gives {GAttributeSetPack:{attribute_set_id:3,value:10}}.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class GAttributeSetPack : MarshalData
    {
		public int attribute_set_id = 0;
		public int value = 0;
		
		public GAttributeSetPack(){}
		
		public override int GetDataType() {
			return 23;
		}
    	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "attribute_set_id") {
				__os__.marshal(attribute_set_id);
				return true;
			}
			else if (fieldName == "value") {
				__os__.marshal(value);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "attribute_set_id") {
				attribute_set_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "value") {
				value = __os__.unmarshal_int();
				return true;
			}
			// A name matching neither field returns false and reads nothing from the stream.
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{GAttributeSetPack:{");
			sb.Append("attribute_set_id:").Append(attribute_set_id);
			sb.Append(",value:").Append(value);
			sb.Append("}}");
			return sb;
		}		
	}
}
