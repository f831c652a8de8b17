/*
 * Carries a single int titleInShow, with the same layout as TitleVisible but its own type number,
 * and prints it for logs. Only that exact field name is handled by either hook.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TitleVisible_Re: Protocol 
        {
                public const int PROTOCOL_TYPE = 21356;
                /// <summary>
                /// Zero until it is read or set.
                /// </summary>
                public int titleInShow = 0;

                public TitleVisible_Re() : base(PROTOCOL_TYPE,1024) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // Written at int width. Unknown names skip this branch and return false.
                    if ("titleInShow" == fieldName)
                    { __os__.marshal(titleInShow);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // The read width matches the write, so the value round-trips unchanged.
                    if ("titleInShow" == fieldName)
                    { titleInShow = __os__.unmarshal_int(); return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TitleVisible_Re:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Prints, for example, {TitleVisible_Re:{type:21356,serial:S,titleInShow:0}}.
                    sb.Append(",titleInShow:").Append(titleInShow);
                    sb.Append("}}");
                    return sb;
		}
        }
}
