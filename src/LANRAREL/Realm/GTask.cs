/*
 * Holds a task record: id, status, a long creation time, a list of objective records and nested
 * cycle-task data. The objectives list is encoded as a compact count followed by each element
 * through its MarshalData methods. Nested records go through the same overloads. A null list is
 * written as empty and read back as an empty list. Unknown names return false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GTask : MarshalData
	{
		public int task_id = 0;
		public int task_status = 0;
		public long create_time = (long)0;
		/// <summary>
		/// Always replaced by a new list when decoded, so it is never null after a read.
		/// </summary>
		public List<GTaskObjectiveRecord> objectives = new List<GTaskObjectiveRecord>();
		public GCycleTaskData cycle_task_data = new GCycleTaskData();

		public GTask() {}


		public override int GetDataType()
		{
			return 59;
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "task_id")
			{
				__os__.marshal(task_id);
				return true;
			}
			else if (fieldName == "task_status")
			{
				__os__.marshal(task_status);
				return true;
			}
			else if (fieldName == "create_time")
			{
				__os__.marshal(create_time);
				return true;
			}
			else if (fieldName == "objectives")
			{
				if(objectives != null)
				{
					// The count comes first so the reader knows how many records follow.
					__os__.compact_uint32((uint)objectives.Count);
					int __index__ = 0;
					while (__index__ < objectives.Count)
					{
						__os__.marshal((MarshalData)objectives[__index__]);
						__index__++;
					}
				}
				else
				{
					// Null writes the same bytes as an empty list.
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "cycle_task_data")
			{
				// The cast sends the nested cycle data through the MarshalData overload.
				__os__.marshal((MarshalData)cycle_task_data);
				return true;
			}
			else
				return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "task_id")
			{
				task_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "task_status")
			{
				task_status = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "create_time")
			{
				create_time = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "objectives")
			{
				uint __size__ = __os__.uncompact_uint32();
				// The decoded count also sets the list's initial capacity.
				objectives = new List<GTaskObjectiveRecord>((int)__size__);
				uint __i__ = 0;
				while (__i__ < __size__)
				{
					// Each objective is read into a fresh instance. The object returned by
					// unmarshal is what gets added.
					GTaskObjectiveRecord __v__ = new GTaskObjectiveRecord();
					__v__ = (GTaskObjectiveRecord)__os__.unmarshal(__v__);
					objectives.Add(__v__);
					__i__++;
				}
				return true;
			}
			else if (fieldName == "cycle_task_data")
			{
				// The current instance is passed in and replaced by the returned object.
				cycle_task_data = (GCycleTaskData)__os__.unmarshal(cycle_task_data);
				return true;
			}
			else
				return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GTask:");
			sb.Append("{");
			sb.Append("task_id:").Append(task_id);
			sb.Append(",");
			sb.Append("task_status:").Append(task_status);
			sb.Append(",");
			sb.Append("create_time:").Append(create_time);
			sb.Append(",");
			sb.Append("objectives:");
			if(objectives != null)
			{
				// Objectives print as [a,b,...] with commas only between elements. A null list
				// prints as null.
				sb.Append('[');
				int __index__ = 0;
				while (__index__ < objectives.Count)
				{
					if (__index__ != 0)  sb.Append(',');
					ProtocolExtension.AppendEx(sb, (MarshalData)objectives[__index__]);
					__index__++;
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",");
			ProtocolExtension.AppendEx(sb.Append("cycle_task_data:"), (MarshalData)cycle_task_data);
			sb.Append("}}");
			return sb;
		}
	}
}
