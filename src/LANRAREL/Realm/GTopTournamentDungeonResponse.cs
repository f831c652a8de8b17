/*
 * Carries a long credit and four int fields: zoneId, rank, zoneRank and slotId. It exchanges any
 * one of them with an OctetsStream by field name, one per call. AppendTo writes all five into a
 * StringBuilder in declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTopTournamentDungeonResponse : MarshalData
    {
        /// <summary>
        /// A long here, whereas GTournamentDungeonResponse declares its credit as an int. The two
        /// classes use different stream calls for fields with the same name.
        /// </summary>
        public long credit = (long)0;
        public int zoneId = 0;
        public int rank = 0;
        public int zoneRank = 0;
        public int slotId = 0;
        public GTopTournamentDungeonResponse()
        {
        }

        public override int GetDataType()
        {
            return 235;
        }

        /// <summary>
        /// Writes only the named field and returns true. Unknown names return false and leave the
        /// stream unchanged.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "credit")
            {
                __os__.marshal( credit);
                return true;
            }
            if (fieldName == "zoneId")
            {
                __os__.marshal( zoneId);
                return true;
            }
            if (fieldName == "rank")
            {
                __os__.marshal( rank);
                return true;
            }
            if (fieldName == "zoneRank")
            {
                __os__.marshal( zoneRank);
                return true;
            }
            if (fieldName == "slotId")
            {
                __os__.marshal( slotId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each read matches its write: unmarshal_long for credit and unmarshal_int for the other
        /// four fields.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "credit")
            {
                credit = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "zoneId")
            {
                zoneId = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "rank")
            {
                rank = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "zoneRank")
            {
                zoneRank = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "slotId")
            {
                slotId = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            // With credit 1500, zoneId 2, rank 10, zoneRank 4 and slotId 1 the text is
            // {GTopTournamentDungeonResponse:{credit:1500,zoneId:2,rank:10,zoneRank:4,slotId:1}}.
            sb.Append("{GTopTournamentDungeonResponse:{");
            sb.Append("credit:").Append(credit);
            sb.Append(",zoneId:").Append(zoneId);
            sb.Append(",rank:").Append(rank);
            sb.Append(",zoneRank:").Append(zoneRank);
            sb.Append(",slotId:").Append(slotId);
            sb.Append("}}");
            return sb;
        }
    }
}
