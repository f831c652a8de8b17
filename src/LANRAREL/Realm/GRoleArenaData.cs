/*
 * Carries two ints, arenaRank and historyArenaRank, across an OctetsStream by name under tag 13.
 * AppendTo gives a text form.
 */
using System;

namespace LANRAREL.Realm
{
    /** @type 13 */
    public class GRoleArenaData: Common.MarshalData
    {
        public int arenaRank = 0;
        /// <summary>
        /// Stored separately from arenaRank. No code here compares them or updates one from the
        /// other.
        /// </summary>
        public int historyArenaRank = 0;

        public GRoleArenaData()
        {
        }

        public override int GetDataType()
        {
            return 13;
        }

        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "arenaRank") { __os__.marshal(this.arenaRank); return true; }
            else if (fieldName == "historyArenaRank") { __os__.marshal(this.historyArenaRank); return true; }
            else return false;
        }

        /// <summary>
        /// Both names read an int. Any other name returns false.
        /// </summary>
        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "arenaRank") { this.arenaRank = __os__.unmarshal_int(); return true; }
            else if (fieldName == "historyArenaRank") { this.historyArenaRank = __os__.unmarshal_int(); return true; }
            else return false;
        }

        /// <summary>
        /// arenaRank 12 and historyArenaRank 4 give
        /// "{GRoleArenaData:{arenaRank:12,historyArenaRank:4}}".
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GRoleArenaData:{");
            sb.Append("arenaRank:").Append(this.arenaRank);
            sb.Append(",historyArenaRank:").Append(this.historyArenaRank);
            sb.Append("}}");
            return sb;
        }
    }
}
