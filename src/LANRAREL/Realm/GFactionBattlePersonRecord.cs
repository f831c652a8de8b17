/*
 * Holds one record of two longs, two bools, two strings and a nested
 * GFactionBattleDataFortPosition, and writes, reads or prints any of them by name through an
 * OctetsStream. Scalars and strings use typed marshal and unmarshal_ calls. The nested object uses
 * the stream's general marshal and unmarshal calls, and its text comes from AppendEx.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System.Text;

namespace LANRAREL.Realm {
    public class GFactionBattlePersonRecord : MarshalData {
        public long time = 0;
        public bool isAttack = false;
        public bool win = false;
        public long opponentId = 0;
        public string opponentName = "";
        public string opponentFactionName = "";
        /// <summary>
        /// Starts as a fresh instance rather than null; UnmarshalField hands this instance to the
        /// stream's unmarshal call.
        /// </summary>
        public GFactionBattleDataFortPosition fortPosition = new GFactionBattleDataFortPosition();

        public GFactionBattlePersonRecord() {}
        public override int GetDataType() { return 150; }
        protected override bool MarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "time") {
                // time and opponentId are longs, so the long overload of marshal runs and
                // UnmarshalField must read them back with unmarshal_long.
                __os__.marshal(this.time);
                return true;
            } else if (fieldName == "isAttack") {
                __os__.marshal(this.isAttack);
                return true;
            } else if (fieldName == "win") {
                __os__.marshal(this.win);
                return true;
            } else if (fieldName == "opponentId") {
                __os__.marshal(this.opponentId);
                return true;
            } else if (fieldName == "opponentName") {
                __os__.marshal(this.opponentName);
                return true;
            } else if (fieldName == "opponentFactionName") {
                __os__.marshal(this.opponentFactionName);
                return true;
            } else if (fieldName == "fortPosition") {
                __os__.marshal(this.fortPosition);
                return true;
            }
            // Unknown names write nothing and return false.
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "time") {
                this.time = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "isAttack") {
                this.isAttack = __os__.unmarshal_bool();
                return true;
            } else if (fieldName == "win") {
                this.win = __os__.unmarshal_bool();
                return true;
            } else if (fieldName == "opponentId") {
                this.opponentId = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "opponentName") {
                this.opponentName = __os__.unmarshal_String();
                return true;
            } else if (fieldName == "opponentFactionName") {
                this.opponentFactionName = __os__.unmarshal_String();
                return true;
            } else if (fieldName == "fortPosition") {
                // The current fortPosition is passed to unmarshal, and the object it returns is
                // cast and stored back in the field; a returned object of another type makes the
                // cast throw InvalidCastException.
                this.fortPosition = (GFactionBattleDataFortPosition)__os__.unmarshal(this.fortPosition);
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb) {
            sb.Append("{GFactionBattlePersonRecord:{");

            sb.Append("time:").Append(this.time);
            sb.Append(",isAttack:").Append(this.isAttack);
            sb.Append(",win:").Append(this.win);
            sb.Append(",opponentId:").Append(this.opponentId);
            // The two strings and fortPosition go through AppendEx, while the numbers and bools
            // use plain Append.
            sb.Append(",opponentName:").AppendEx(this.opponentName);
            sb.Append(",opponentFactionName:").AppendEx(this.opponentFactionName);
            sb.Append(",fortPosition:").AppendEx(this.fortPosition);
            sb.Append("}}");
            return sb;
        }
    }
}
