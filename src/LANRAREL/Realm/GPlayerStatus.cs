/*
 * Pairs a long role id with an int status and moves them by name through an OctetsStream under tag
 * 65. Neither field is a nested object.
 */
using System;

namespace LANRAREL.Realm
{
    /** @type 65 */
    public class GPlayerStatus: Common.MarshalData
    {
        public long roleId = 0;
        /// <summary>
        /// Written and read as a plain int. This code gives no meaning to particular values.
        /// </summary>
        public int status = 0;

        public GPlayerStatus()
        {
        }

        public override int GetDataType()
        {
            return 65;
        }

        /// <summary>
        /// Only "roleId" and "status" match, by exact, case-sensitive comparison. Anything else
        /// returns false with nothing written.
        /// </summary>
        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleId") { __os__.marshal(this.roleId); return true; }
            else if (fieldName == "status") { __os__.marshal(this.status); return true; }
            else return false;
        }

        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleId") { this.roleId = __os__.unmarshal_long(); return true; }
            else if (fieldName == "status") { this.status = __os__.unmarshal_int(); return true; }
            else return false;
        }

        /// <summary>
        /// With roleId 3 and status 1 the output is "{GPlayerStatus:{roleId:3,status:1}}".
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GPlayerStatus:{");
            sb.Append("roleId:").Append(this.roleId);
            sb.Append(",status:").Append(this.status);
            sb.Append("}}");
            return sb;
        }
    }
}
