/*
 * Holds three ints, id, idx and status, and writes or reads each one on an OctetsStream by field
 * name, returning false for unknown names. AppendTo renders them in that order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GBountyMission : MarshalData
    {
        public GBountyMission()
		{
		}
        public override int GetDataType() { return 51; }

        public  int id = 0;
        public  int idx = 0;
        public  int status = 0;

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "id")
            {
                __os__.marshal(id);
                return true;
            }
            if (fieldName == "idx")
            {
                __os__.marshal(idx);
                return true;
            }
            if (fieldName == "status")
            {
                __os__.marshal(status);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads with unmarshal_int, matching the int writes in MarshalField. An unmatched name
        /// returns false without touching the stream.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "id")
            {
                this.id = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "idx")
            {
                this.idx = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "status")
            {
                this.status = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        /// <summary>
        /// A mission with id 3, idx 0 and status 1 prints {GBountyMission:{id:3,idx:0,status:1}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GBountyMission:{");
            sb.Append("id:");
            sb.Append(id);
            sb.Append(",idx:");
            sb.Append(idx);
            sb.Append(",status:");
            sb.Append(status);
            sb.Append("}}");
            return sb;
        }
	}
}
