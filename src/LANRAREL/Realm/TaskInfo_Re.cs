/*
 * Wraps a single GTaskInfo object, marshalled as a nested object under the name task_info and
 * printed through AppendEx. Reading passes the current instance to unmarshal and keeps whatever
 * comes back.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TaskInfo_Re: Protocol 
        {
                public const int PROTOCOL_TYPE = 18808;
                /// <summary>
                /// Created up front so MarshalField and AppendTo have an object to work on before
                /// any read.
                /// </summary>
                public GTaskInfo task_info = new GTaskInfo();

                public TaskInfo_Re() : base(PROTOCOL_TYPE,2048) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // Uses the object overload of marshal, since GTaskInfo is not a primitive.
                    if ("task_info" == fieldName)
                    { __os__.marshal(task_info);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // The returned object replaces task_info after a cast to GTaskInfo, which
                    // throws if unmarshal returns another type.
                    if ("task_info" == fieldName)
                    { task_info = (GTaskInfo)__os__.unmarshal(task_info);  return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TaskInfo_Re:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Nested content is printed by AppendEx, not by Append.
                    sb.Append(",task_info:");sb.AppendEx(task_info);
                    sb.Append("}}");
                    return sb;
		}
        }
}
