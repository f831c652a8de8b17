/*
 * Carries one int dungeon_id through OctetsStream under that field name and prints it for logs.
 * Any other name leaves the stream untouched and returns false.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TeamDungeonObtainFirstPassReward: Protocol 
        {
                public const int PROTOCOL_TYPE = 20402;
                /// <summary>
                /// Defaults to 0 when nothing has set it.
                /// </summary>
                public int dungeon_id = 0;

                public TeamDungeonObtainFirstPassReward() : base(PROTOCOL_TYPE,10240) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // Writes the id with the int overload of marshal.
                    if ("dungeon_id" == fieldName)
                    { __os__.marshal(dungeon_id);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Reads it back with unmarshal_int, matching the write above.
                    if ("dungeon_id" == fieldName)
                    { dungeon_id = __os__.unmarshal_int(); return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TeamDungeonObtainFirstPassReward:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Yields, for example,
                    // {TeamDungeonObtainFirstPassReward:{type:20402,serial:S,dungeon_id:7}}.
                    sb.Append(",dungeon_id:").Append(dungeon_id);
                    sb.Append("}}");
                    return sb;
		}
        }
}
