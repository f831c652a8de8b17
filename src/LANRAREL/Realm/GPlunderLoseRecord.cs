/*
 * Stores a uuid, a battle end time, an item id and an opponent name, and moves each by name
 * through an OctetsStream under tag 69. Marshal and unmarshal branches pair up by the same four
 * names. AppendTo lists the four in declaration order.
 */
using System;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    /** @type 69 */
    public class GPlunderLoseRecord: Common.MarshalData
    {
        public long uuid = 0;
        /// <summary>
        /// Kept as a long on the stream. Nothing here fixes its unit or reference point.
        /// </summary>
        public long battle_end_time = 0;
        public int itemid = 0;
        /// <summary>
        /// Defaults to an empty string, not null. It is the only field AppendTo passes to AppendEx.
        /// </summary>
        public String opponent_name = "";

        public GPlunderLoseRecord()
        {
        }

        public override int GetDataType()
        {
            return 69;
        }

        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "uuid") { __os__.marshal(this.uuid); return true; }
            else if (fieldName == "battle_end_time") { __os__.marshal(this.battle_end_time); return true; }
            else if (fieldName == "itemid") { __os__.marshal(this.itemid); return true; }
            else if (fieldName == "opponent_name") { __os__.marshal(this.opponent_name); return true; }
            else return false;
        }

        /// <summary>
        /// Reads long, long, int and String for the four names in turn. Anything else returns false
        /// and leaves the record unchanged.
        /// </summary>
        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "uuid") { this.uuid = __os__.unmarshal_long(); return true; }
            else if (fieldName == "battle_end_time") { this.battle_end_time = __os__.unmarshal_long(); return true; }
            else if (fieldName == "itemid") { this.itemid = __os__.unmarshal_int(); return true; }
            else if (fieldName == "opponent_name") { this.opponent_name = __os__.unmarshal_String(); return true; }
            else return false;
        }

        /// <summary>
        /// uuid 1, battle_end_time 2 and itemid 3 give
        /// "{GPlunderLoseRecord:{uuid:1,battle_end_time:2,itemid:3,opponent_name:" followed by the
        /// AppendEx text of the name and "}}".
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GPlunderLoseRecord:{");
            sb.Append("uuid:").Append(this.uuid);
            sb.Append(",battle_end_time:").Append(this.battle_end_time);
            sb.Append(",itemid:").Append(this.itemid);
            sb.Append(",opponent_name:").AppendEx(this.opponent_name);
            sb.Append("}}");
            return sb;
        }
    }
}
