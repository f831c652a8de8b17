/*
 * Records one result as before-and-after pairs of credit, dan and star, together with a long time,
 * a win flag and an opponent name. Any single field can be written to or read from an OctetsStream
 * by name. AppendTo prints all nine fields in declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTournamentHistory : MarshalData
    {
        /// <summary>
        /// Each old value sits next to its new counterpart. The class stores both values but never
        /// computes or checks the difference between them.
        /// </summary>
        public int oldCredit = 0;
        public int credit = 0;
        public int oldDan = 0;
        public int dan = 0;
        public int oldStar = 0;
        public int star = 0;
        public long time = (long)0;
        public bool win = false;
        /// <summary>
        /// Starts as an empty string and is replaced by whatever unmarshal_String returns.
        /// </summary>
        public string opponentName = "";
        public GTournamentHistory()
        {
        }

        public override int GetDataType()
        {
            return 153;
        }

        /// <summary>
        /// Nine names are recognised, and each writes only its own field before returning true. The
        /// ints, the long time, the bool win and the string each use the marshal overload for their
        /// type.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "oldCredit")
            {
                __os__.marshal( oldCredit);
                return true;
            }
            if (fieldName == "credit")
            {
                __os__.marshal( credit);
                return true;
            }
            if (fieldName == "oldDan")
            {
                __os__.marshal( oldDan);
                return true;
            }
            if (fieldName == "dan")
            {
                __os__.marshal( dan);
                return true;
            }
            if (fieldName == "oldStar")
            {
                __os__.marshal( oldStar);
                return true;
            }
            if (fieldName == "star")
            {
                __os__.marshal( star);
                return true;
            }
            if (fieldName == "time")
            {
                __os__.marshal( time);
                return true;
            }
            if (fieldName == "win")
            {
                __os__.marshal( win);
                return true;
            }
            if (fieldName == "opponentName")
            {
                __os__.marshal( opponentName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every branch must read with the call that matches its write: int for the six counters,
        /// long for time, bool for win and string for opponentName.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "oldCredit")
            {
                oldCredit = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "credit")
            {
                credit = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "oldDan")
            {
                oldDan = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "dan")
            {
                dan = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "oldStar")
            {
                oldStar = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "star")
            {
                star = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "time")
            {
                time = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "win")
            {
                win = __os__.unmarshal_bool();
                return true;
            }
            if (fieldName == "opponentName")
            {
                opponentName = __os__.unmarshal_String();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            // With oldCredit 10, credit 15, oldDan 1, dan 1, oldStar 2, star 3, time 0 and win
            // true the text starts
            // {GTournamentHistory:{oldCredit:10,credit:15,oldDan:1,dan:1,oldStar:2,star:3,time:0,win:True,opponentName:
            // and ends }}.
            sb.Append("{GTournamentHistory:{");
            sb.Append("oldCredit:").Append(oldCredit);
            sb.Append(",credit:").Append(credit);
            sb.Append(",oldDan:").Append(oldDan);
            sb.Append(",dan:").Append(dan);
            sb.Append(",oldStar:").Append(oldStar);
            sb.Append(",star:").Append(star);
            sb.Append(",time:").Append(time);
            sb.Append(",win:").Append(win);
            // The string goes through ProtocolExtension.AppendEx instead of StringBuilder.Append.
            ProtocolExtension.AppendEx(sb.Append(",opponentName:"), opponentName);
            sb.Append("}}");
            return sb;
        }
    }
}
