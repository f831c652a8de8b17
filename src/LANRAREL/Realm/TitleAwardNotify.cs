/*
 * Carries one GTitle object, written and read as a nested value under the name "title", and
 * printed through AppendEx. Reading passes the current object to unmarshal and keeps the returned
 * one.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TitleAwardNotify: Protocol 
        {
                public const int PROTOCOL_TYPE = 21357;
                /// <summary>
                /// Created non-null so writing and printing work before any read.
                /// </summary>
                public GTitle title = new GTitle();

                public TitleAwardNotify() : base(PROTOCOL_TYPE,1024) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // Uses the object overload of marshal, so GTitle's own code decides the bytes.
                    if ("title" == fieldName)
                    { __os__.marshal(title);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Replaces title with the returned object, cast to GTitle. The cast throws if
                    // the type differs.
                    if ("title" == fieldName)
                    { title = (GTitle)__os__.unmarshal(title);  return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TitleAwardNotify:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // The nested title text comes from AppendEx.
                    sb.Append(",title:");sb.AppendEx(title);
                    sb.Append("}}");
                    return sb;
		}
        }
}
