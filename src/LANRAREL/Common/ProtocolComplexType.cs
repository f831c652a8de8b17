/*
 * Describes a field type: a numeric code, a marshal string, and nested list and map element types.
 */
namespace LANRAREL.Common
{
	public class ProtocolComplexType
	{
		public int type;
		public string marshal;
		public ProtocolComplexType list_elem_type;
		public ProtocolComplexType map_key_type;
		public ProtocolComplexType map_value_type;
	}
}
