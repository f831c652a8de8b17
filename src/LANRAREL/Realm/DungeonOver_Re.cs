/*
 * Packs the outcome of finishing a dungeon into a protocol message of type 10603: dungeon id,
 * status byte, star count, a list of bonus results, a message string and optional extra data.
 * MarshalField and UnmarshalField each handle one named field. The bonus list is framed as a
 * compact count followed by each GCostOrBonusResult in order. AppendTo mirrors the same fields as
 * bracketed text. Both serialization methods must keep matching types for each name.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    // 服务器匹配得到的战报比例和客户端上报的战报比例不一致时，返回validateMessage
    public class DungeonOver_Re: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10603;

        public System.Int32 dungeonId = 0;
        public System.Byte status = 0; // bits对应3个星星，取值为1'失败，0'成功
        public System.Int32 star = 0; // 通关星数 0~3
        public List<GCostOrBonusResult> bonuses = new List<GCostOrBonusResult>(); // 通关奖励结果
        /// <summary>
        /// Starts as an empty string. It is written through marshal(string) and read back with
        /// unmarshal_String.
        /// </summary>
        public System.String validateMessage = ""; // 服务器校验过程中发现异常
        public global::LANRAREL.Common.MarshalData extraData = null;

        public DungeonOver_Re():base(PROTOCOL_TYPE, 4096) { }

        /// <summary>
        /// Writes the field whose name matches and returns true; any other name returns false
        /// without writing. The string literals must stay identical to those in UnmarshalField.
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
            } else if (fieldName == "bonuses") {
                // A null list is written as count 0, the same as an empty one. A list of three
                // results becomes compact count 3 followed by the three objects in index order.
                if (bonuses != null) {
            	    __os__.compact_uint32((uint)bonuses.Count);
                    for (int iter=0; iter<bonuses.Count; ++iter)
                    {
                       __os__.marshal(bonuses[iter]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            } else if (fieldName == "validateMessage") {
                __os__.marshal(validateMessage);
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
            } else if (fieldName == "bonuses") {
                // Reads the count, then builds each element by handing a fresh GCostOrBonusResult
                // to unmarshal and adding the cast result. The field always ends up holding a new
                // list, empty when the count is 0.
                uint size = __os__.uncompact_uint32();
                bonuses = new List<GCostOrBonusResult>((int)size);
                for (uint i=0; i<size; ++i)
                {
                    GCostOrBonusResult item = new GCostOrBonusResult();
                    item = (GCostOrBonusResult) __os__.unmarshal(item);
                    bonuses.Add(item);
                }
                return true;
            } else if (fieldName == "validateMessage") {
                validateMessage = __os__.unmarshal_String();
                return true;
            } else if (fieldName == "extraData") {
                extraData = __os__.unmarshal_MarshalData();
                return true;
            } else return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb) 
        {
            sb.Append("{DungeonOver_Re:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",dungeonId:"); sb.Append(dungeonId);
            sb.Append(",status:"); sb.Append(status);
            sb.Append(",star:"); sb.Append(star);
            sb.Append(",bonuses:");
            // Prints null for a null list and [] for an empty one. Elements are separated by
            // commas and rendered through AppendEx.
            if (bonuses != null) {
                sb.Append('[');
                for (int iter=0; iter<bonuses.Count; ++iter)
                {
                    if (iter != 0) sb.Append(',');
                    sb.AppendEx(bonuses[iter]);
                }
                sb.Append("]");
            } else {
                sb.Append("null");
            }
            sb.Append(",validateMessage:").AppendEx(validateMessage);
            sb.Append(",extraData:").AppendEx(extraData);
            sb.Append("}}");
            return sb;
        }
    }
}
