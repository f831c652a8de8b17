/*
 * Holds a long factionId, a string factionName and an int serverID, and writes, reads or prints
 * each one by name through an OctetsStream. The long and int fields use different marshal
 * overloads, and each must be read back with unmarshal_long or unmarshal_int to match.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System.Text;

namespace LANRAREL.Realm {
    public class GFactionCrossServerFaction : MarshalData {
        public long factionId = 0;
        public string factionName = "";
        /// <summary>
        /// The name literal here is serverID with a capital ID, unlike serverId in
        /// GFactionBattleServerFaction. The literals in all three methods must match it exactly, or
        /// that field is neither written nor read.
        /// </summary>
        public int serverID = 0;

        public GFactionCrossServerFaction() {}
        public override int GetDataType() { return 21301; }
        protected override bool MarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "factionId") {
                __os__.marshal(this.factionId);
                return true;
            } else if (fieldName == "factionName") {
                __os__.marshal(this.factionName);
                return true;
            } else if (fieldName == "serverID") {
                __os__.marshal(this.serverID);
                return true;
            }
            // Unrecognised names return false with nothing written.
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "factionId") {
                this.factionId = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "factionName") {
                this.factionName = __os__.unmarshal_String();
                return true;
            } else if (fieldName == "serverID") {
                this.serverID = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb) {
            sb.Append("{GFactionCrossServerFaction:{");

            sb.Append("factionId:").Append(this.factionId);
            sb.Append(",factionName:").AppendEx(this.factionName);
            sb.Append(",serverID:").Append(this.serverID);
            sb.Append("}}");
            return sb;
        }
    }
}
