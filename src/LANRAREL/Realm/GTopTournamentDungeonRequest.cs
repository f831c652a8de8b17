/*
 * Carries three numbers, an int slotId, a long opponentId and an int serverId. Each is written to
 * or read from an OctetsStream when its name is passed in. AppendTo prints the three fields in
 * declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTopTournamentDungeonRequest : MarshalData
    {
        public int slotId = 0;
        /// <summary>
        /// The only long here; the stream calls for it are marshal(long) and unmarshal_long, unlike
        /// the two int fields.
        /// </summary>
        public long opponentId = (long)0;
        public int serverId = 0;
        public GTopTournamentDungeonRequest()
        {
        }

        public override int GetDataType()
        {
            return 234;
        }

        /// <summary>
        /// Returns true after writing the named field, and false with nothing written for any other
        /// name.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "slotId")
            {
                __os__.marshal( slotId);
                return true;
            }
            if (fieldName == "opponentId")
            {
                __os__.marshal( opponentId);
                return true;
            }
            if (fieldName == "serverId")
            {
                __os__.marshal( serverId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the named field is overwritten. Its read call has to match the width it was written
        /// with.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "slotId")
            {
                slotId = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "opponentId")
            {
                opponentId = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "serverId")
            {
                serverId = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            sb.Append("{GTopTournamentDungeonRequest:{");
            // With slotId 1, opponentId 900 and serverId 3 this gives
            // {GTopTournamentDungeonRequest:{slotId:1,opponentId:900,serverId:3}}.
            sb.Append("slotId:").Append(slotId);
            sb.Append(",opponentId:").Append(opponentId);
            sb.Append(",serverId:").Append(serverId);
            sb.Append("}}");
            return sb;
        }
    }
}
