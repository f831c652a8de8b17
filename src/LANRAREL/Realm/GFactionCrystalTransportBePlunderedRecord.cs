/*
 * Holds one entry of seven fields: three longs, two strings and two ints. Each field is written,
 * read or printed by name through an OctetsStream. The longs use marshal(long) and unmarshal_long,
 * the ints marshal(int) and unmarshal_int, and the strings the string overload and
 * unmarshal_String; each pair must stay matched if a field's type changes.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System.Text;

namespace LANRAREL.Realm {
    public class GFactionCrystalTransportBePlunderedRecord : MarshalData {
        /// <summary>
        /// plunder_time, roleid and faction_id are longs, so each takes the long overload on both
        /// the write and the read side.
        /// </summary>
        public long plunder_time = 0;
        public long roleid = 0;
        public string rolename = "";
        public long faction_id = 0;
        public string faction_name = "";
        /// <summary>
        /// faction_level and faction_rank are ints and go through the int overload and
        /// unmarshal_int.
        /// </summary>
        public int faction_level = 0;
        public int faction_rank = 0;

        public GFactionCrystalTransportBePlunderedRecord() {}
        public override int GetDataType() { return 128; }
        protected override bool MarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "plunder_time") {
                __os__.marshal(this.plunder_time);
                return true;
            } else if (fieldName == "roleid") {
                __os__.marshal(this.roleid);
                return true;
            } else if (fieldName == "rolename") {
                __os__.marshal(this.rolename);
                return true;
            } else if (fieldName == "faction_id") {
                __os__.marshal(this.faction_id);
                return true;
            } else if (fieldName == "faction_name") {
                __os__.marshal(this.faction_name);
                return true;
            } else if (fieldName == "faction_level") {
                __os__.marshal(this.faction_level);
                return true;
            } else if (fieldName == "faction_rank") {
                __os__.marshal(this.faction_rank);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads exactly the field MarshalField wrote under the same name; any other name returns
        /// false with no fields changed.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "plunder_time") {
                this.plunder_time = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "roleid") {
                this.roleid = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "rolename") {
                this.rolename = __os__.unmarshal_String();
                return true;
            } else if (fieldName == "faction_id") {
                this.faction_id = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "faction_name") {
                this.faction_name = __os__.unmarshal_String();
                return true;
            } else if (fieldName == "faction_level") {
                this.faction_level = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "faction_rank") {
                this.faction_rank = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Fields print in declaration order, strings through AppendEx and numbers through plain
        /// Append.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb) {
            sb.Append("{GFactionCrystalTransportBePlunderedRecord:{");

            sb.Append("plunder_time:").Append(this.plunder_time);
            sb.Append(",roleid:").Append(this.roleid);
            sb.Append(",rolename:").AppendEx(this.rolename);
            sb.Append(",faction_id:").Append(this.faction_id);
            sb.Append(",faction_name:").AppendEx(this.faction_name);
            sb.Append(",faction_level:").Append(this.faction_level);
            sb.Append(",faction_rank:").Append(this.faction_rank);
            sb.Append("}}");
            return sb;
        }
    }
}
