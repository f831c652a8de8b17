/*
 * Orders AttributeType values by their underlying integer, through one shared singleton comparer.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class AttributeTypeComparer : Singleton<AttributeTypeComparer>, IComparer<AttributeType>
	{
		public int Compare (AttributeType x, AttributeType y)
		{
			return (int)x - (int)y;
		}
	}
}
