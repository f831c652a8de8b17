/*
 * Two empty marker attributes that carry no data or behavior.
 */
using System;

namespace CALTAVIA
{

	public class LeakCheckAttribute : Attribute
	{
        public LeakCheckAttribute()
		{
		}
	}

    public class LeakCheckChildrenAttribute : Attribute
    {
        public LeakCheckChildrenAttribute()
        {
        }
    }
}
