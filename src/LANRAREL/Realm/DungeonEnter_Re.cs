/*
 * Packs the data sent on entering a dungeon into a protocol message of type 10601: the skip flag,
 * dungeon, cost result, two role records, a long response number and optional extra data.
 * MarshalField and UnmarshalField each map one field-name string to a single write or read on the
 * OctetsStream. AppendTo renders the same fields as bracketed text. For any given name, the write
 * branch and the read branch must use the same type, or every field after it is read out of step.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class DungeonEnter_Re: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10601;

        public System.Boolean skipable = false; // 是否可选关
        public GDungeon dungeon = new GDungeon(); // 副本信息
        public GCostOrBonusResult cost = new GCostOrBonusResult(); // 副本开销和奖励返还
        public GRoleInfo opponent = new GRoleInfo(); // 对手信息
        public GRoleInfo hiree = new GRoleInfo(); // 雇用者信息
        public System.Int64 secretResponse = 0; // 反外挂response序列号
        /// <summary>
        /// Starts null, unlike the object fields above, which are created up front. UnmarshalField
        /// replaces it with whatever unmarshal_MarshalData returns.
        /// </summary>
        public global::LANRAREL.Common.MarshalData extraData = null;

        public DungeonEnter_Re():base(PROTOCOL_TYPE, 1024000) { }

        /// <summary>
        /// Writes only the field whose name matches and returns true. An unknown name writes
        /// nothing and returns false. Matching uses case-sensitive string equality, so renaming a
        /// C# field without changing its literal here and in UnmarshalField stops that field from
        /// being handled.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "skipable") {
                __os__.marshal(skipable);
                return true;
            } else if (fieldName == "dungeon") {
                __os__.marshal(dungeon);
                return true;
            } else if (fieldName == "cost") {
                __os__.marshal(cost);
                return true;
            } else if (fieldName == "opponent") {
                __os__.marshal(opponent);
                return true;
            } else if (fieldName == "hiree") {
                __os__.marshal(hiree);
                return true;
            } else if (fieldName == "secretResponse") {
                __os__.marshal(secretResponse);
                return true;
            } else if (fieldName == "extraData") {
                __os__.marshal(extraData);
                return true;
            } else return false;
        }

        /// <summary>
        /// Mirror of MarshalField. Each branch reads back the type its writer wrote: for example,
        /// secretResponse goes out through marshal(long) and returns through unmarshal_long. Object
        /// fields hand their current instance to unmarshal and store the cast result.
        /// </summary>
        protected override System.Boolean UnmarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "skipable") {
                skipable = __os__.unmarshal_bool();
                return true;
            } else if (fieldName == "dungeon") {
                dungeon = (GDungeon) __os__.unmarshal(dungeon);
                return true;
            } else if (fieldName == "cost") {
                cost = (GCostOrBonusResult) __os__.unmarshal(cost);
                return true;
            } else if (fieldName == "opponent") {
                opponent = (GRoleInfo) __os__.unmarshal(opponent);
                return true;
            } else if (fieldName == "hiree") {
                hiree = (GRoleInfo) __os__.unmarshal(hiree);
                return true;
            } else if (fieldName == "secretResponse") {
                secretResponse = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "extraData") {
                extraData = __os__.unmarshal_MarshalData();
                return true;
            } else return false;
        }

        /// <summary>
        /// Produces text such as {DungeonEnter_Re:{type:10601,serial:…,skipable:False,…}} and
        /// returns the same builder so calls can chain. StringBuilder prints the bool as False or
        /// True, and the object fields go through AppendEx.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb) 
        {
            sb.Append("{DungeonEnter_Re:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",skipable:"); sb.Append(skipable);
            sb.Append(",dungeon:").AppendEx(dungeon);
            sb.Append(",cost:").AppendEx(cost);
            sb.Append(",opponent:").AppendEx(opponent);
            sb.Append(",hiree:").AppendEx(hiree);
            sb.Append(",secretResponse:"); sb.Append(secretResponse);
            sb.Append(",extraData:").AppendEx(extraData);
            sb.Append("}}");
            return sb;
        }
    }
}
