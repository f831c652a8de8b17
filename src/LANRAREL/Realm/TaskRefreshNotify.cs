/*
 * Holds a single GTaskInfo under the name task_info, with the same layout as TaskInfo_Re but its
 * own type number. It writes and reads the object as one nested value and prints it through
 * AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TaskRefreshNotify: Protocol 
        {
                public const int PROTOCOL_TYPE = 18806;
                /// <summary>
                /// Non-null from construction, because reading hands this instance to unmarshal.
                /// </summary>
                public GTaskInfo task_info = new GTaskInfo();

                public TaskRefreshNotify() : base(PROTOCOL_TYPE,2048) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // Writes the whole nested object in one call. Its inner layout is decided by
                    // GTaskInfo, not here.
                    if ("task_info" == fieldName)
                    { __os__.marshal(task_info);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Stores the object returned by unmarshal, cast back to GTaskInfo.
                    if ("task_info" == fieldName)
                    { task_info = (GTaskInfo)__os__.unmarshal(task_info);  return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TaskRefreshNotify:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Prints as ...serial:S,task_info: followed by whatever AppendEx writes for
                    // the object.
                    sb.Append(",task_info:");sb.AppendEx(task_info);
                    sb.Append("}}");
                    return sb;
		}
        }
}
