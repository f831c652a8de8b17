/*
 * Pairs an int serverId with a long factionId and writes, reads or prints either one by name
 * through an OctetsStream. The int/long split must stay in step between the marshal overloads and
 * the unmarshal_int and unmarshal_long calls.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System.Text;

namespace LANRAREL.Realm {
    public class GFactionBattleServerFaction : MarshalData {
        public int serverId = 0;
        public long factionId = 0;

        public GFactionBattleServerFaction() {}
        public override int GetDataType() { return 1150; }
        protected override bool MarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "serverId") {
                __os__.marshal(this.serverId);
                return true;
            } else if (fieldName == "factionId") {
                __os__.marshal(this.factionId);
                return true;
            }
            // Any other name writes nothing and returns false.
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "serverId") {
                this.serverId = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "factionId") {
                this.factionId = __os__.unmarshal_long();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb) {
            sb.Append("{GFactionBattleServerFaction:{");

            sb.Append("serverId:").Append(this.serverId);
            sb.Append(",factionId:").Append(this.factionId);
            sb.Append("}}");
            return sb;
        }
    }
}
