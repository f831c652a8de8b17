/*
 * Pairs an attribute-set id with an integer value.
 */
namespace CALTAVIA
{
	public class DataAttrSet
	{
		public int attrSetId;
		public int	value;
	}
}
