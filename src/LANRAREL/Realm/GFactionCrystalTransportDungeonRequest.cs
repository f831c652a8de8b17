/*
 * Carries a single long, carrierId, and writes, reads or prints it by name through an
 * OctetsStream; every other name returns false from both MarshalField and UnmarshalField.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System.Text;

namespace LANRAREL.Realm {
    public class GFactionCrystalTransportDungeonRequest : MarshalData {
        public long carrierId = 0;

        public GFactionCrystalTransportDungeonRequest() {}
        public override int GetDataType() { return 210; }
        protected override bool MarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "carrierId") {
                __os__.marshal(this.carrierId);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "carrierId") {
                // Reads with unmarshal_long to match the long overload used when the field is
                // written.
                this.carrierId = __os__.unmarshal_long();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb) {
            sb.Append("{GFactionCrystalTransportDungeonRequest:{");

            sb.Append("carrierId:").Append(this.carrierId);
            sb.Append("}}");
            return sb;
        }
    }
}
