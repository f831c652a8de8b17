/*
 * Holds a list of bools named critical and writes it as a compact count followed by one bool per
 * entry. Reading always builds a new list. AppendTo prints the list in brackets; a null list
 * prints as null but is sent as count 0, so it arrives empty.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace LANRAREL.Realm
{
	public class GHeroTrialDungeonWipeResponse : LANRAREL.Common.MarshalData
	{

		/// <summary>
		/// Order matters: the entry at index i is written, and read back, at index i.
		/// </summary>
		public List<bool> critical = new List<bool>();

		public GHeroTrialDungeonWipeResponse()
		{
		}


		public override int GetDataType()
		{
			return 213;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "critical")
			{
				if (critical != null)
				{
					__os__.compact_uint32((uint)critical.Count);
				
		    		for (int __i4__ = 0; 
		    			__i4__ < critical.Count;
		    			++__i4__)
		    		{			
					   bool __e4__ = critical[__i4__];
					   __os__.marshal(__e4__);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "critical")
			{
				// For example, count 2 followed by true, false gives a list that AppendTo prints
				// as [True,False].
				var __sizecritical__ = __os__.uncompact_uint32();
				critical = new List<bool>();
				for (uint __sizecritical__i = 0; 
					__sizecritical__i < __sizecritical__;
					__sizecritical__i = __sizecritical__i + 1)
				{
					bool _elem_ = false;
					_elem_ = __os__.unmarshal_bool();
				
					critical.Add(_elem_);
				}
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GHeroTrialDungeonWipeResponse:{") ;
			sb.Append("critical:");
			if (critical != null)
			{
				sb.Append('[');
		    	for (int __i5__ = 0; 
		    		__i5__ < critical.Count;
		    		++__i5__)
		    	{			
		    		// Puts a comma before every entry except the first; an empty list prints as
		    		// [].
		    		if (__i5__ > 0) sb.Append(',');
		    		sb.Append(critical[__i5__]);
				}
					
				sb.Append("]"); 
			}
			else
			{
				sb.Append("null");
			}
			sb.Append("}}");
		
			return sb;
		}
	}
}
