/*
 * Carries a list of GTask objects, written as a compact count followed by each task marshalled as
 * a nested object, and prints them for logs. Only the name "tasks" is handled by either hook. On
 * reading, each element is built fresh, and whatever unmarshal returns is the object stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TaskComplete_Re: Protocol 
        {
                public const int PROTOCOL_TYPE = 18805;
                public List<GTask> tasks = new List<GTask>();

                public TaskComplete_Re() : base(PROTOCOL_TYPE,2048) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // A null list goes out as count 0. Elements are written in list order through
                    // the object overload of marshal.
                    if ("tasks" == fieldName)
                    { if(tasks !=null){__os__.compact_uint32((uint)tasks.Count);for(int __i=0;__i<tasks.Count;__i++){__os__.marshal(tasks[__i]);}}else{__os__.compact_uint32(0);}  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Each element starts as a new GTask handed to unmarshal, and the returned
                    // object, cast to GTask, is what gets added. The list is rebuilt on every
                    // read.
                    if ("tasks" == fieldName)
                    { uint __n=__os__.uncompact_uint32();tasks=new List<GTask>((int)__n);for(uint __i=0;__i<__n;__i++){GTask __v=new GTask();__v=(GTask)__os__.unmarshal(__v);tasks.Add(__v);}  return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TaskComplete_Re:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Elements go through AppendEx rather than Append and are joined by commas
                    // inside brackets. A null list prints as null.
                    sb.Append(",tasks:");if(tasks !=null){sb.Append('[');for(int __i=0;__i<tasks.Count;__i++){if(__i!=0)sb.Append(',');sb.AppendEx(tasks[__i]);}sb.Append("]");}else{sb.Append("null");}
                    sb.Append("}}");
                    return sb;
		}
        }
}
