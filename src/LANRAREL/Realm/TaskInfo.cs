/*
 * Declares no fields of its own, so both field hooks return false for every name, and AppendTo
 * prints only the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TaskInfo: Protocol 
        {
                public const int PROTOCOL_TYPE = 18807;

                public TaskInfo() : base(PROTOCOL_TYPE,2048) { }

                /// <summary>
                /// No name is known here, so every call reports its field as unhandled and writes
                /// nothing.
                /// </summary>
                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {

                    return false;
                }
                /// <summary>
                /// Same as MarshalField: nothing is read, and the return is always false.
                /// </summary>
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {

                    return false;
                }
		/// <summary>
		/// Output is {TaskInfo:{type:18807,serial:S}}, where S is the value returned by GetSerial.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TaskInfo:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    sb.Append("}}");
                    return sb;
		}
        }
}
