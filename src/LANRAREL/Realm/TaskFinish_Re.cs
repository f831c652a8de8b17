/*
 * Packs a result code, a list of GTask objects and one GCostOrBonusResult, and reads and writes
 * each by field name through OctetsStream. The list uses a count followed by its elements, while
 * item_bonus is marshalled as a single nested object. AppendTo prints all three fields in
 * declaration order for logs. Names other than the three below are returned as unhandled.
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
	public class TaskFinish_Re: Protocol 
        {
                public const int PROTOCOL_TYPE = 18803;
                public int retcode = 0;
                public List<GTask> tasks = new List<GTask>();
                /// <summary>
                /// Starts non-null because UnmarshalField passes this current instance into
                /// unmarshal.
                /// </summary>
                public GCostOrBonusResult item_bonus = new GCostOrBonusResult();

                public TaskFinish_Re() : base(PROTOCOL_TYPE,2048) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // Plain int, written at the same width that unmarshal_int reads back.
                    if ("retcode" == fieldName)
                    { __os__.marshal(retcode);  return true; }
					if ("tasks" == fieldName)
                    { if(tasks !=null){__os__.compact_uint32((uint)tasks.Count);for(int __i=0;__i<tasks.Count;__i++){__os__.marshal(tasks[__i]);}}else{__os__.compact_uint32(0);}  return true; }
					if ("item_bonus" == fieldName)
                    { __os__.marshal(item_bonus);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    if ("retcode" == fieldName)
                    { retcode = __os__.unmarshal_int(); return true; }
					if ("tasks" == fieldName)
                    { uint __n=__os__.uncompact_uint32();tasks=new List<GTask>((int)__n);for(uint __i=0;__i<__n;__i++){GTask __v=new GTask();__v=(GTask)__os__.unmarshal(__v);tasks.Add(__v);}  return true; }
					if ("item_bonus" == fieldName)
                    { item_bonus = (GCostOrBonusResult)__os__.unmarshal(item_bonus);  return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TaskFinish_Re:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    sb.Append(",retcode:").Append(retcode);
					// Prints retcode, then the tasks in brackets, then item_bonus, for example
					// retcode:0,tasks:[],item_bonus:... with item_bonus shown through AppendEx.
					sb.Append(",tasks:");if(tasks !=null){sb.Append('[');for(int __i=0;__i<tasks.Count;__i++){if(__i!=0)sb.Append(',');sb.AppendEx(tasks[__i]);}sb.Append("]");}else{sb.Append("null");}
					sb.Append(",item_bonus:");sb.AppendEx(item_bonus);
                    sb.Append("}}");
                    return sb;
		}
        }
}
