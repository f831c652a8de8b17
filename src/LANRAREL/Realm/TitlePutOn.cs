/*
 * Carries one int titleId under the name "titleId", with the same layout as TitlePutOff but its
 * own type number, and prints it for logs.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TitlePutOn: Protocol 
        {
                public const int PROTOCOL_TYPE = 21351;
                /// <summary>
                /// Zero until it is set or read from a stream.
                /// </summary>
                public int titleId = 0;

                public TitlePutOn() : base(PROTOCOL_TYPE,1024) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // Writes titleId with the int overload. Other names are left to the caller.
                    if ("titleId" == fieldName)
                    { __os__.marshal(titleId);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Reads the int back at the width it was written with.
                    if ("titleId" == fieldName)
                    { titleId = __os__.unmarshal_int(); return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TitlePutOn:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Prints, for example, {TitlePutOn:{type:21351,serial:S,titleId:12}}.
                    sb.Append(",titleId:").Append(titleId);
                    sb.Append("}}");
                    return sb;
		}
        }
}
