/*
 * Moves two int ids and a long close_time between this object and an OctetsStream, and prints them
 * as text for logs. MarshalField and UnmarshalField each handle one field name per call and return
 * true only for the three names below. The order of fields in the stream is therefore set by
 * whatever calls them, not here.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TaskChangeBody_Re: Protocol 
        {
                /// <summary>
                /// Passed to the base constructor with a second constant; AppendTo prints it back
                /// through GetProtocolType.
                /// </summary>
                public const int PROTOCOL_TYPE = 11505;
                public int change_npc_id = 0;
                public int change_card_id = 0;
                /// <summary>
                /// Declared long, so C# picks the 64-bit marshal overload when writing, and
                /// UnmarshalField must read it with unmarshal_long to match.
                /// </summary>
                public long close_time = 0;

                public TaskChangeBody_Re() : base(PROTOCOL_TYPE,2048) { }

                /// <summary>
                /// Each branch writes one field with the marshal overload chosen by that field's C#
                /// type. An unknown name writes nothing and returns false.
                /// </summary>
                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    if ("change_npc_id" == fieldName)
                    { __os__.marshal(change_npc_id);  return true; }
					if ("change_card_id" == fieldName)
                    { __os__.marshal(change_card_id);  return true; }
					if ("close_time" == fieldName)
                    { __os__.marshal(close_time);  return true; }

                    return false;
                }
                /// <summary>
                /// Mirrors MarshalField. Every name must be read at the width it was written with:
                /// int for the two ids, long for close_time. Otherwise every later value in the
                /// stream is misread.
                /// </summary>
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    if ("change_npc_id" == fieldName)
                    { change_npc_id = __os__.unmarshal_int(); return true; }
					if ("change_card_id" == fieldName)
                    { change_card_id = __os__.unmarshal_int(); return true; }
					if ("close_time" == fieldName)
                    { close_time = __os__.unmarshal_long(); return true; }

                    return false;
                }
		/// <summary>
		/// Produces text such as
		/// {TaskChangeBody_Re:{type:11505,serial:S,change_npc_id:3,change_card_id:9,close_time:0}}
		/// and returns the same builder so calls can chain.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TaskChangeBody_Re:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    sb.Append(",change_npc_id:").Append(change_npc_id);
					sb.Append(",change_card_id:").Append(change_card_id);
					sb.Append(",close_time:").Append(close_time);
                    sb.Append("}}");
                    return sb;
		}
        }
}
