/*
 * Packs a sweep request into a protocol message of type 10604: dungeon id, play type, fighting
 * power, spirit, repeat count and optional extra data. MarshalField and UnmarshalField convert one
 * named field at a time into stream writes and reads, and AppendTo prints the same fields as text.
 * Every field is a plain integer except the extra data, so each read must use the same width as
 * its write: int for the four Int32 fields, long for fightPower.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    // 扫荡，必须是已打过的，且必须是3星级的
    // playType 玩法类型 强制为活动副本类型，不需填dungeonId
    public class DungeonWipe: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10604;

        public System.Int32 dungeonId = 0;
        public System.Int32 playType = 0; // 玩法类型 HonorPlayType.hpt，强制为活动副本类型
        /// <summary>
        /// The only Int64 among the numbers here. It goes through marshal(long) and unmarshal_long,
        /// while the other numbers use the int forms.
        /// </summary>
        public System.Int64 fightPower = 0; // 角色战斗力
        public System.Int32 spirit = 0; // 角色精力值
        public System.Int32 count = 0; // 扫荡次数
        /// <summary>
        /// Starts null. UnmarshalField replaces it with whatever unmarshal_MarshalData returns.
        /// </summary>
        public global::LANRAREL.Common.MarshalData extraData = null;

        public DungeonWipe():base(PROTOCOL_TYPE, 2048) { }

        /// <summary>
        /// Writes only the field whose name matches and returns true. Unknown names return false
        /// and write nothing. Matching is case-sensitive against literals shared with
        /// UnmarshalField.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "dungeonId") {
                __os__.marshal(dungeonId);
                return true;
            } else if (fieldName == "playType") {
                __os__.marshal(playType);
                return true;
            } else if (fieldName == "fightPower") {
                __os__.marshal(fightPower);
                return true;
            } else if (fieldName == "spirit") {
                __os__.marshal(spirit);
                return true;
            } else if (fieldName == "count") {
                __os__.marshal(count);
                return true;
            } else if (fieldName == "extraData") {
                __os__.marshal(extraData);
                return true;
            } else return false;
        }

        /// <summary>
        /// Reads each named field back with the width its writer used, then returns true. Unknown
        /// names return false and leave the fields unchanged.
        /// </summary>
        protected override System.Boolean UnmarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "dungeonId") {
                dungeonId = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "playType") {
                playType = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "fightPower") {
                fightPower = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "spirit") {
                spirit = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "count") {
                count = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "extraData") {
                extraData = __os__.unmarshal_MarshalData();
                return true;
            } else return false;
        }

        /// <summary>
        /// Produces text such as
        /// {DungeonWipe:{type:10604,serial:…,dungeonId:…,count:…,extraData:…}} and returns the same
        /// builder.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb) 
        {
            sb.Append("{DungeonWipe:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",dungeonId:"); sb.Append(dungeonId);
            sb.Append(",playType:"); sb.Append(playType);
            sb.Append(",fightPower:"); sb.Append(fightPower);
            sb.Append(",spirit:"); sb.Append(spirit);
            sb.Append(",count:"); sb.Append(count);
            sb.Append(",extraData:").AppendEx(extraData);
            sb.Append("}}");
            return sb;
        }
    }
}
