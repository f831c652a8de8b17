/*
 * Holds an int index, a long roleid and a string rolename, and writes, reads or prints each one by
 * name through an OctetsStream. Each name must be spelled the same way in all three methods for
 * that field to be handled.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System.Text;

namespace LANRAREL.Realm {
    public class GFactionBossCampaignRank : MarshalData {
        public int index = 0;
        public long roleid = 0;
        /// <summary>
        /// A string field: written with the string overload of marshal and read back with
        /// unmarshal_String.
        /// </summary>
        public string rolename = "";

        public GFactionBossCampaignRank() {}
        public override int GetDataType() { return 123; }
        protected override bool MarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "index") {
                __os__.marshal(this.index);
                return true;
            } else if (fieldName == "roleid") {
                __os__.marshal(this.roleid);
                return true;
            } else if (fieldName == "rolename") {
                __os__.marshal(this.rolename);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "index") {
                this.index = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "roleid") {
                this.roleid = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "rolename") {
                this.rolename = __os__.unmarshal_String();
                return true;
            }
            // An unrecognised name leaves the field values unchanged and returns false.
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb) {
            sb.Append("{GFactionBossCampaignRank:{");

            sb.Append("index:").Append(this.index);
            sb.Append(",roleid:").Append(this.roleid);
            sb.Append(",rolename:").AppendEx(this.rolename);
            sb.Append("}}");
            return sb;
        }
    }
}
