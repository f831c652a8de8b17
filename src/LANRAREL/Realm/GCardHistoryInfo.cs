/*
 * Records a long time value, a role name string and three int ids, and writes or reads each one on
 * an OctetsStream by field name, returning false for unknown names. AppendTo prints all five, with
 * the name going through AppendEx and the numbers through Append.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GCardHistoryInfo : MarshalData
    {
        /// <summary>
        /// roleName starts as an empty string rather than null, so a new instance marshals and
        /// prints a string value for it.
        /// </summary>
        public GCardHistoryInfo()
		{
            roleName = "";
		}
        public override int GetDataType() { return 135; }

        /// <summary>
        /// time is a long, written with the long overload and read with unmarshal_long. The three
        /// ids are ints.
        /// </summary>
        public  long time = 0;
        public  string roleName;
        public  int lostCardId = 0;
        public  int receivedCardId = 0;
        public  int serverId = 0;

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "time")
            {
                __os__.marshal(time);
                return true;
            }
            if (fieldName == "roleName")
            {
                __os__.marshal(roleName);
                return true;
            }
            if (fieldName == "lostCardId")
            {
                __os__.marshal(lostCardId);
                return true;
            }
            if (fieldName == "receivedCardId")
            {
                __os__.marshal(receivedCardId);
                return true;
            }
            if (fieldName == "serverId")
            {
                __os__.marshal(serverId);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "time")
            {
                this.time = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "roleName")
            {
                // The name is read with unmarshal_String and replaces whatever value the field
                // held before.
                this.roleName = __os__.unmarshal_String();
                return true;
            }
            if (fieldName == "lostCardId")
            {
                this.lostCardId = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "receivedCardId")
            {
                this.receivedCardId = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "serverId")
            {
                this.serverId = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GCardHistoryInfo:{");
            sb.Append("time:");
            sb.Append(time);
            sb.Append(",roleName:");
            sb.AppendEx(roleName);
            sb.Append(",lostCardId:");
            sb.Append(lostCardId);
            sb.Append(",receivedCardId:");
            sb.Append(receivedCardId);
            sb.Append(",serverId:");
            sb.Append(serverId);
            sb.Append("}}");
            return sb;
        }
	}
}
