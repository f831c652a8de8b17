/*
 * Stores finish_count, father_task_id and a list of task ids, and moves one of those fields to or
 * from an OctetsStream per call, chosen by field name. Unknown names return false. AppendTo prints
 * the two ints and then the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GCycleTaskData : MarshalData 
{
	public int finish_count;
	public int father_task_id;
	/// <summary>
	/// Starts empty, and UnmarshalField always replaces it with a new list, so it is non-null after
	/// construction and after a read.
	/// </summary>
	public List<int > born_task_ids = new List<int>();

	public GCycleTaskData()
	{
		this.finish_count = 0;
		this.father_task_id = 0;

	}

	public override int  GetDataType()
	{
		return 60;
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "finish_count") {
			__os__.marshal(this.finish_count);
			return true;
		}
		if (fieldName == "father_task_id") {
			__os__.marshal(this.father_task_id);
			return true;
		}
		// Written as a compact count and then each id as an int; null is sent as count 0. Ids
		// [4,8] become count 2, then 4, then 8.
		if (fieldName == "born_task_ids") {
		    if (this.born_task_ids != null) {
		        __os__.compact_uint32((uint)this.born_task_ids.Count);
		        for (int n = 0; n < this.born_task_ids.Count; ++n) {
					__os__.marshal(this.born_task_ids[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "finish_count") {
			this.finish_count = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "father_task_id") {
			this.father_task_id = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "born_task_ids") {
		    uint __size = __os__.uncompact_uint32();
		    this.born_task_ids = new List<int>();
		    for (uint n = 0; n < __size; ++n) {
				int element = default(int);
				element = __os__.unmarshal_int();
				this.born_task_ids.Add(element);
		    }
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GCycleTaskData:{");
		sb.Append("finish_count:").Append(this.finish_count);
		sb.Append(",father_task_id:").Append(this.father_task_id);
		sb.Append(",born_task_ids:");
		if (this.born_task_ids != null) {
			sb.Append('[');
			for (int n = 0; n < this.born_task_ids.Count; ++n) {
				// The comma goes only between ids, giving [4,8], or [] when the list is empty.
				if (n > 0) sb.Append(',');
				sb.Append(this.born_task_ids[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}

};
}
