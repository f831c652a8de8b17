/*
 * Pairs a long role id with a nested GPosition and serializes the two by name over an OctetsStream
 * under tag 63. AppendTo gives a text form of both.
 */
using System;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    /** @type 63 */
    public class GPlayerPosition: Common.MarshalData
    {
        public long roleId = 0;
        /// <summary>
        /// Never null after construction. On unmarshal it is replaced by the object the stream
        /// returns, cast to GPosition.
        /// </summary>
        public GPosition position = new GPosition();

        public GPlayerPosition()
        {
        }

        public override int GetDataType()
        {
            return 63;
        }

        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleId") { __os__.marshal(this.roleId); return true; }
            else if (fieldName == "position") { __os__.marshal(this.position); return true; }
            else return false;
        }

        /// <summary>
        /// Returns false for any name other than "roleId" and "position", leaving both fields as
        /// they were.
        /// </summary>
        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "roleId") { this.roleId = __os__.unmarshal_long(); return true; }
            else if (fieldName == "position") { this.position = (GPosition)__os__.unmarshal(this.position); return true; }
            else return false;
        }

        /// <summary>
        /// For example, roleId 9 gives "{GPlayerPosition:{roleId:9,position:" followed by the
        /// AppendEx text of the GPosition and then "}}".
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GPlayerPosition:{");
            sb.Append("roleId:").Append(this.roleId);
            sb.Append(",position:").AppendEx(this.position);
            sb.Append("}}");
            return sb;
        }
    }
}
