/*
 * Pairs an int chapter_id with a list of long level_ids and writes each one to an OctetsStream by
 * name. The list is written as a compact count followed by one long per element, and AppendTo
 * prints it in square brackets. Reading the list always builds a new List, so a null list on the
 * sending side arrives as an empty one.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace LANRAREL.Realm
{
	public class GHeroTrialChapter : LANRAREL.Common.MarshalData
	{

		public int chapter_id = 0;
		/// <summary>
		/// Order is preserved: elements are written by index and appended in the order they are
		/// read.
		/// </summary>
		public List<long> level_ids = new List<long>();

		public GHeroTrialChapter()
		{
		}


		public override int GetDataType()
		{
			return 12;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "chapter_id")
			{
				__os__.marshal(chapter_id);
				return true;
			}
			if (fieldName == "level_ids")
			{
				// Null and empty both write count 0, so the reader cannot tell them apart.
				if (level_ids != null)
				{
					__os__.compact_uint32((uint)level_ids.Count);
				
		    		for (int __i2__ = 0; 
		    			__i2__ < level_ids.Count;
		    			++__i2__)
		    		{			
					   long __e2__ = level_ids[__i2__];
					   __os__.marshal(__e2__);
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
			if (fieldName == "chapter_id")
			{
				chapter_id = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "level_ids")
			{
				// The count comes first. For example, a count of 3 followed by 10, 20, 30 gives
				// level_ids [10,20,30].
				var __sizelevel_ids__ = __os__.uncompact_uint32();
				level_ids = new List<long>();
				for (uint __sizelevel_ids__i = 0; 
					__sizelevel_ids__i < __sizelevel_ids__;
					__sizelevel_ids__i = __sizelevel_ids__i + 1)
				{
					long _elem_ = 0;
					_elem_ = __os__.unmarshal_long();
				
					level_ids.Add(_elem_);
				}
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GHeroTrialChapter:{") ;
			sb.Append("chapter_id:").Append(chapter_id);
			sb.Append(",level_ids:");
			if (level_ids != null)
			{
				sb.Append('[');
		    	for (int __i3__ = 0; 
		    		__i3__ < level_ids.Count;
		    		++__i3__)
		    	{			
		    		// Puts a comma before every element except the first; an empty list prints as
		    		// [].
		    		if (__i3__ > 0) sb.Append(',');
		    		sb.Append(level_ids[__i3__]);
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
