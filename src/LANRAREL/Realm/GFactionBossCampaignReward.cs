/*
 * Holds two byte fields, a long, a string and an int, and writes, reads or prints each one by name
 * through an OctetsStream. The byte fields use the byte overload of marshal and unmarshal_byte, so
 * their width on the stream follows the C# type, and the types on both sides must change together.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System.Text;

namespace LANRAREL.Realm {
    public class GFactionBossCampaignReward : MarshalData {
        /// <summary>
        /// chapter_id and index are bytes, so they hold only 0 to 255; a larger number cannot be
        /// assigned without an explicit cast, and such a cast keeps only the low 8 bits (for
        /// example, 300 becomes 44).
        /// </summary>
        public byte chapter_id = 0;
        public byte index = 0;
        public long roleid = 0;
        public string rolename = "";
        public int reward = 0;

        public GFactionBossCampaignReward() {}
        /// <summary>
        /// Returns the constant 124, which differs from every other type beside it.
        /// </summary>
        public override int GetDataType() { return 124; }
        protected override bool MarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "chapter_id") {
                __os__.marshal(this.chapter_id);
                return true;
            } else if (fieldName == "index") {
                __os__.marshal(this.index);
                return true;
            } else if (fieldName == "roleid") {
                __os__.marshal(this.roleid);
                return true;
            } else if (fieldName == "rolename") {
                __os__.marshal(this.rolename);
                return true;
            } else if (fieldName == "reward") {
                __os__.marshal(this.reward);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "chapter_id") {
                // Reads a byte to match the byte written by MarshalField; reading an int here
                // would not pair with that write.
                this.chapter_id = __os__.unmarshal_byte();
                return true;
            } else if (fieldName == "index") {
                this.index = __os__.unmarshal_byte();
                return true;
            } else if (fieldName == "roleid") {
                this.roleid = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "rolename") {
                this.rolename = __os__.unmarshal_String();
                return true;
            } else if (fieldName == "reward") {
                this.reward = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb) {
            sb.Append("{GFactionBossCampaignReward:{");

            sb.Append("chapter_id:").Append(this.chapter_id);
            sb.Append(",index:").Append(this.index);
            sb.Append(",roleid:").Append(this.roleid);
            sb.Append(",rolename:").AppendEx(this.rolename);
            // reward is a plain int appended as its decimal text.
            sb.Append(",reward:").Append(this.reward);
            sb.Append("}}");
            return sb;
        }
    }
}
