/*
 * Carries a list of GRoleFactionApplyRecord entries in a message of type 0x00004D09. MarshalField
 * writes a compact count followed by each record, and UnmarshalField reads the count, then that
 * many records, into a fresh list. AppendTo prints the records in brackets, or prints null when
 * the list is null. The count prefix is the only length information on the wire.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberCancelApply_Re : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004D09;
 
        /// <summary>
        /// Starts empty, so a fresh message sends count 0 and no records.
        /// </summary>
        public List<GRoleFactionApplyRecord> faction_apply_records = new List<GRoleFactionApplyRecord>();

        public FactionMemberCancelApply_Re() : base(0x00004D09, 0)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "faction_apply_records")
            {
                // A null list is treated like an empty one on the wire, so the receiver never sees
                // null.
                if (faction_apply_records != null)
                {
                    __os__.compact_uint32((uint)faction_apply_records.Count);
                    for (int __i__ = 0; __i__ < faction_apply_records.Count; __i__++)
                        __os__.marshal(faction_apply_records[__i__]);
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "faction_apply_records")
            {
                // A count above int.MaxValue becomes negative when cast, and the List constructor
                // then throws ArgumentOutOfRangeException.
                uint faction_apply_recordsSize = __os__.uncompact_uint32();
                // Replaces any list already held instead of appending to it.
                this.faction_apply_records = new List<GRoleFactionApplyRecord>((int)faction_apply_recordsSize);
                for (uint __i__ = 0; __i__ < faction_apply_recordsSize; __i__++)
                {
                    // A blank record is passed to unmarshal and its return value kept.
                    GRoleFactionApplyRecord faction_apply_recordsItem = new GRoleFactionApplyRecord();
                    faction_apply_recordsItem = (GRoleFactionApplyRecord)(__os__.unmarshal(faction_apply_recordsItem));
                    faction_apply_records.Add(faction_apply_recordsItem);
                }
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberCancelApply_Re:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",faction_apply_records:");
        	if (faction_apply_records != null)
        	{
        		sb.Append("[");
        		for (int __i__ = 0; __i__ < faction_apply_records.Count; __i__++)
        		{
        			// Puts a comma only between records. For example, three records print as
        			// [a,b,c].
        			if (__i__ != 0)
        				sb.Append(",");
        			sb.AppendEx(faction_apply_records[__i__]);
                }
        		sb.Append("]");
            }
        	else
        	{
        		sb.Append("null");
        	}
        	sb.Append("}}");
            return sb;
        }
    }
}
