/*
 * Carries a server id and a name for each of two sides, loser and winner, plus a long time. Any
 * one field is marshalled or unmarshalled on an OctetsStream per call by name. AppendTo renders
 * all five, passing the names through ProtocolExtension.AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTournamentMessage : MarshalData
    {
        public int loserServerId = 0;
        /// <summary>
        /// Starts as an empty string, and UnmarshalField replaces it with the value read by
        /// unmarshal_String.
        /// </summary>
        public string loserName = "";
        public int winnerServerId = 0;
        public string winnerName = "";
        public long time = (long)0;
        public GTournamentMessage()
        {
        }

        public override int GetDataType()
        {
            return 1701;
        }

        /// <summary>
        /// Returns true for each of the five names after writing that one field. Any other name
        /// returns false without writing.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "loserServerId")
            {
                __os__.marshal( loserServerId);
                return true;
            }
            if (fieldName == "loserName")
            {
                __os__.marshal( loserName);
                return true;
            }
            if (fieldName == "winnerServerId")
            {
                __os__.marshal( winnerServerId);
                return true;
            }
            if (fieldName == "winnerName")
            {
                __os__.marshal( winnerName);
                return true;
            }
            if (fieldName == "time")
            {
                __os__.marshal( time);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The server ids use unmarshal_int, the names unmarshal_String and time unmarshal_long,
        /// matching the marshal overloads used for each.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "loserServerId")
            {
                loserServerId = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "loserName")
            {
                loserName = __os__.unmarshal_String();
                return true;
            }
            if (fieldName == "winnerServerId")
            {
                winnerServerId = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "winnerName")
            {
                winnerName = __os__.unmarshal_String();
                return true;
            }
            if (fieldName == "time")
            {
                time = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            // Numbers are appended directly, while both names are appended with
            // ProtocolExtension.AppendEx after their labels.
            sb.Append("{GTournamentMessage:{");
            sb.Append("loserServerId:").Append(loserServerId);
            ProtocolExtension.AppendEx(sb.Append(",loserName:"), loserName);
            sb.Append(",winnerServerId:").Append(winnerServerId);
            ProtocolExtension.AppendEx(sb.Append(",winnerName:"), winnerName);
            sb.Append(",time:").Append(time);
            sb.Append("}}");
            return sb;
        }
    }
}
