/*
 * Carries a faction id, a role id, an int hierarchy and a bool cancel in a message of type
 * 0x00004CFC. Each hook maps a field name to the stream call for its type. Reader and writer must
 * agree on both order and width: long, long, int, bool. AppendTo prints all four fields in
 * declaration order.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberHierarchyOperate : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004CFC;
 
        public long factionid = 0;
        public long roleid = 0;
        /// <summary>
        /// An int, carried and printed as a bare number.
        /// </summary>
        public int hierarchy = 0;
        /// <summary>
        /// Defaults to false, so a fresh message sends false unless it is set.
        /// </summary>
        public bool cancel = false;

        /// <summary>
        /// PROTOCOL_TYPE must match the type passed here. The 32 is handed to the base as is.
        /// </summary>
        public FactionMemberHierarchyOperate() : base(0x00004CFC, 32)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                __os__.marshal(factionid);
                return true;
            }
            if (fieldName == "roleid")
            {
                __os__.marshal(roleid);
                return true;
            }
            if (fieldName == "hierarchy")
            {
                __os__.marshal(hierarchy);
                return true;
            }
            if (fieldName == "cancel")
            {
                // The bool is written with marshal's bool overload, and UnmarshalField reads it
                // back with unmarshal_bool.
                __os__.marshal(cancel);
                return true;
            }
            // Any other name returns false.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                factionid = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "roleid")
            {
                roleid = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "hierarchy")
            {
                hierarchy = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "cancel")
            {
                // Read as a bool to match the write. A width mismatch would misalign any later
                // field.
                cancel = __os__.unmarshal_bool();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberHierarchyOperate:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",factionid:").Append(factionid);
        	sb.Append(",roleid:").Append(roleid);
        	sb.Append(",hierarchy:").Append(hierarchy);
        	// StringBuilder.Append(bool) prints True or False.
        	sb.Append(",cancel:").Append(cancel);
        	sb.Append("}}");
            return sb;
        }
    }
}
