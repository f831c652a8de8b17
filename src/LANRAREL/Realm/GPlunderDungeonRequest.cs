/*
 * Carries an int treasure id and a long opponent id through an OctetsStream by field name under
 * tag 208. AppendTo gives a plain text form.
 */
using System;

namespace LANRAREL.Realm
{
    /** @type 208 */
    public class GPlunderDungeonRequest: Common.MarshalData
    {
        /// <summary>
        /// Written as an int while opponentId is a long, so UnmarshalField reads them with
        /// unmarshal_int and unmarshal_long respectively.
        /// </summary>
        public int treasureId = 0;
        public long opponentId = 0;

        public GPlunderDungeonRequest()
        {
        }

        public override int GetDataType()
        {
            return 208;
        }

        /// <summary>
        /// Returns true only for "treasureId" or "opponentId", writing that one value.
        /// </summary>
        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "treasureId") { __os__.marshal(this.treasureId); return true; }
            else if (fieldName == "opponentId") { __os__.marshal(this.opponentId); return true; }
            else return false;
        }

        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "treasureId") { this.treasureId = __os__.unmarshal_int(); return true; }
            else if (fieldName == "opponentId") { this.opponentId = __os__.unmarshal_long(); return true; }
            else return false;
        }

        /// <summary>
        /// treasureId 4 and opponentId 1001 print as
        /// "{GPlunderDungeonRequest:{treasureId:4,opponentId:1001}}".
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GPlunderDungeonRequest:{");
            sb.Append("treasureId:").Append(this.treasureId);
            sb.Append(",opponentId:").Append(this.opponentId);
            sb.Append("}}");
            return sb;
        }
    }
}
