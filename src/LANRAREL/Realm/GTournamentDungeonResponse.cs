/*
 * Carries four int fields: dan, star, credit and serverId. It reads or writes one of them on an
 * OctetsStream for each field name given. AppendTo prints them as
 * {GTournamentDungeonResponse:{...}} text.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTournamentDungeonResponse : MarshalData
    {
        public int dan = 0;
        public int star = 0;
        /// <summary>
        /// An int here, so it is written with marshal(int) and read with unmarshal_int. This
        /// differs from the long credit in GTopTournamentDungeonResponse.
        /// </summary>
        public int credit = 0;
        public int serverId = 0;
        public GTournamentDungeonResponse()
        {
        }

        public override int GetDataType()
        {
            return 216;
        }

        /// <summary>
        /// Returns true for dan, star, credit and serverId, and false for any other name, without
        /// writing.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "dan")
            {
                __os__.marshal( dan);
                return true;
            }
            if (fieldName == "star")
            {
                __os__.marshal( star);
                return true;
            }
            if (fieldName == "credit")
            {
                __os__.marshal( credit);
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
        /// Only the named field changes; the others keep the values they had before the call.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "dan")
            {
                dan = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "star")
            {
                star = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "credit")
            {
                credit = __os__.unmarshal_int();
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
            sb.Append("{GTournamentDungeonResponse:{");
            // With dan 3, star 2, credit 40 and serverId 7 this gives
            // {GTournamentDungeonResponse:{dan:3,star:2,credit:40,serverId:7}}.
            sb.Append("dan:").Append(dan);
            sb.Append(",star:").Append(star);
            sb.Append(",credit:").Append(credit);
            sb.Append(",serverId:").Append(serverId);
            sb.Append("}}");
            return sb;
        }
    }
}
