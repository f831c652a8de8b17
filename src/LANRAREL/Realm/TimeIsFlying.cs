/*
 * Carries a single long t through OctetsStream and prints it for logs. Only the name "t" is
 * recognised by either hook.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TimeIsFlying: Protocol 
        {
                public const int PROTOCOL_TYPE = 230;
                /// <summary>
                /// Declared long, so C# selects the 64-bit marshal overload and the value must be
                /// read back with unmarshal_long.
                /// </summary>
                public long t = 0;

                public TimeIsFlying() : base(PROTOCOL_TYPE,128) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // The one-letter name must match the literal in UnmarshalField exactly.
                    if ("t" == fieldName)
                    { __os__.marshal(t);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Reading at int width here instead would misalign every value after t in the
                    // stream.
                    if ("t" == fieldName)
                    { t = __os__.unmarshal_long(); return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TimeIsFlying:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Prints t in decimal, for example t:0 before any value has been set.
                    sb.Append(",t:").Append(t);
                    sb.Append("}}");
                    return sb;
		}
        }
}
