/*
 * Packs the data about finishing a dungeon into a protocol message of type 10602: dungeon id, a
 * status byte, a star count, the time taken, a skip flag, the list of enemy IDs met, a token,
 * battle validation data and optional extra data. MarshalField and UnmarshalField turn one named
 * field at a time into stream writes and reads. The list field is framed as a compact count
 * followed by its items. AppendTo prints every field, rendering the list in brackets. Each name's
 * write and read must agree on type and framing.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class DungeonOver: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10602;

        public System.Int32 dungeonId = 0;
        /// <summary>
        /// Sent as a single byte through marshal(byte) and read back with unmarshal_byte. Widening
        /// it would require changing both sides.
        /// </summary>
        public System.Byte status = 0; // bits对应3个星星，取值为1'失败，0'成功
        public System.Int32 star = 0; // 通关将获得的星星。根据status，3个状态，0为失败，1、2、3为将要获得的星数
        /// <summary>
        /// Sent as a long through marshal and unmarshal_long.
        /// </summary>
        public System.Int64 elapse = 0; // 通关消耗时间，单位秒
        public System.Boolean skip = false; // 跳过过关，即扫荡
        /// <summary>
        /// Goes on the wire as a compact unsigned count followed by one long per ID.
        /// </summary>
        public List<Int64> enemyIdList = new List<Int64>(); // 遭遇敌人ID列表
        public System.Int64 secretToken = 0; // 反外挂token
        public GBattleValidateData battleValidateData = new GBattleValidateData(); // 战斗标识, 用于战报校验
        /// <summary>
        /// Starts null. UnmarshalField replaces it with whatever unmarshal_MarshalData returns.
        /// </summary>
        public global::LANRAREL.Common.MarshalData extraData = null;

        public DungeonOver():base(PROTOCOL_TYPE, 204800) { }

        /// <summary>
        /// Writes only the named field and returns true. An unknown name writes nothing and returns
        /// false. Names are compared case-sensitively against the same literals that UnmarshalField
        /// uses.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "dungeonId") {
                __os__.marshal(dungeonId);
                return true;
            } else if (fieldName == "status") {
                __os__.marshal(status);
                return true;
            } else if (fieldName == "star") {
                __os__.marshal(star);
                return true;
            } else if (fieldName == "elapse") {
                __os__.marshal(elapse);
                return true;
            } else if (fieldName == "skip") {
                __os__.marshal(skip);
                return true;
            } else if (fieldName == "enemyIdList") {
                // A null list is written exactly like an empty one, as count 0, so the reader
                // always ends up with a fresh empty list. For example, [5, 9] is written as
                // compact count 2, then the longs 5 and 9.
                if (enemyIdList != null) {
            	    __os__.compact_uint32((uint)enemyIdList.Count);
                    for (int iter=0; iter<enemyIdList.Count; ++iter)
                    {
                       __os__.marshal(enemyIdList[iter]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            } else if (fieldName == "secretToken") {
                __os__.marshal(secretToken);
                return true;
            } else if (fieldName == "battleValidateData") {
                __os__.marshal(battleValidateData);
                return true;
            } else if (fieldName == "extraData") {
                __os__.marshal(extraData);
                return true;
            } else return false;
        }

        protected override System.Boolean UnmarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "dungeonId") {
                dungeonId = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "status") {
                status = __os__.unmarshal_byte();
                return true;
            } else if (fieldName == "star") {
                star = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "elapse") {
                elapse = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "skip") {
                skip = __os__.unmarshal_bool();
                return true;
            } else if (fieldName == "enemyIdList") {
                // Reads the count first and then exactly that many longs into a new list with that
                // capacity, so any earlier list is replaced rather than extended.
                uint size = __os__.uncompact_uint32();
                enemyIdList = new List<System.Int64>((int)size);
                for (uint i=0; i<size; ++i)
                {
                    Int64 item = (Int64) 0;
                    item = __os__.unmarshal_long();
                    enemyIdList.Add(item);
                }
                return true;
            } else if (fieldName == "secretToken") {
                secretToken = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "battleValidateData") {
                battleValidateData = (GBattleValidateData) __os__.unmarshal(battleValidateData);
                return true;
            } else if (fieldName == "extraData") {
                extraData = __os__.unmarshal_MarshalData();
                return true;
            } else return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb) 
        {
            sb.Append("{DungeonOver:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",dungeonId:"); sb.Append(dungeonId);
            sb.Append(",status:"); sb.Append(status);
            sb.Append(",star:"); sb.Append(star);
            sb.Append(",elapse:"); sb.Append(elapse);
            sb.Append(",skip:"); sb.Append(skip);
            sb.Append(",enemyIdList:");
            // Unlike the wire form, the text separates null from empty: null prints as null, an
            // empty list as [], and [5, 9] as [5,9], with no spaces.
            if (enemyIdList != null) {
                sb.Append('[');
                for (int iter=0; iter<enemyIdList.Count; ++iter)
                {
                    if (iter != 0) sb.Append(',');
                    sb.Append(enemyIdList[iter]);
                }
                sb.Append("]");
            } else {
                sb.Append("null");
            }
            sb.Append(",secretToken:"); sb.Append(secretToken);
            sb.Append(",battleValidateData:").AppendEx(battleValidateData);
            sb.Append(",extraData:").AppendEx(extraData);
            sb.Append("}}");
            return sb;
        }
    }
}
