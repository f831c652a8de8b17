/*
 * Carries a single int, team_dungeon_new_pass, written and read at int width under that exact
 * field name, and printed for logs. The names are matched with ordinal string equality, so any
 * change in spelling or case makes a hook return false.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TeamDungeonNewPassNotify: Protocol 
        {
                public const int PROTOCOL_TYPE = 20404;
                /// <summary>
                /// Zero until a read or the caller sets it.
                /// </summary>
                public int team_dungeon_new_pass = 0;

                public TeamDungeonNewPassNotify() : base(PROTOCOL_TYPE,10240) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // The literal must match the one in UnmarshalField, or the field is written
                    // but never read back.
                    if ("team_dungeon_new_pass" == fieldName)
                    { __os__.marshal(team_dungeon_new_pass);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Read back as an int, matching the write width above.
                    if ("team_dungeon_new_pass" == fieldName)
                    { team_dungeon_new_pass = __os__.unmarshal_int(); return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TeamDungeonNewPassNotify:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Prints, for example, team_dungeon_new_pass:0 when nothing was read.
                    sb.Append(",team_dungeon_new_pass:").Append(team_dungeon_new_pass);
                    sb.Append("}}");
                    return sb;
		}
        }
}
