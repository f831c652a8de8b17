/*
 * Pairs a nested GRoleInfo object with four int fields: serverId, dan, star and credit. Each one
 * can be moved to or from an OctetsStream by its field name, one per call. AppendTo prints the
 * nested object first and then the four numbers.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTournamentOpponent : MarshalData
    {
        /// <summary>
        /// Starts non-null so UnmarshalField has an existing instance to pass to the stream.
        /// </summary>
        public GRoleInfo info = new GRoleInfo();
        public int serverId = 0;
        public int dan = 0;
        public int star = 0;
        public int credit = 0;
        public GTournamentOpponent()
        {
        }

        public override int GetDataType()
        {
            return 152;
        }

        /// <summary>
        /// Returns true after writing one of the five named fields, and false for any other name.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "info")
            {
                __os__.marshal( info);
                return true;
            }
            if (fieldName == "serverId")
            {
                __os__.marshal( serverId);
                return true;
            }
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
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "info")
            {
                // The current info is handed to unmarshal, and the returned object, cast to
                // GRoleInfo, replaces it.
                info = (GRoleInfo)__os__.unmarshal( info);
                return true;
            }
            if (fieldName == "serverId")
            {
                serverId = __os__.unmarshal_int();
                return true;
            }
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
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            sb.Append("{GTournamentOpponent:{");
            // Because info is the first field, its label has no leading comma. The nested object
            // is rendered by ProtocolExtension.AppendEx.
            ProtocolExtension.AppendEx(sb.Append("info:"), info);
            sb.Append(",serverId:").Append(serverId);
            sb.Append(",dan:").Append(dan);
            sb.Append(",star:").Append(star);
            sb.Append(",credit:").Append(credit);
            sb.Append("}}");
            return sb;
        }
    }
}
