/*
 * Carries a GFaction plus a list of GRoleFactionApplyRecord entries in a message of type
 * 0x00004CF5. The hooks handle each field by name: info as a single object, and the list as a
 * compact count followed by its items. The reader relies on the count written in MarshalField to
 * know how many records to read back. AppendTo prints both fields, with the list in brackets or as
 * null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberApply_Re : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004CF5;
 
        public GFaction info = new GFaction();
        public List<GRoleFactionApplyRecord> faction_apply_records = new List<GRoleFactionApplyRecord>();

        /// <summary>
        /// Passes the type and 12800 to the base constructor. PROTOCOL_TYPE must equal the type
        /// passed here.
        /// </summary>
        public FactionMemberApply_Re() : base(0x00004CF5, 12800)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "info")
            {
                __os__.marshal(info);
                return true;
            }
            if (fieldName == "faction_apply_records")
            {
                // A null list is written as count 0, so the receiver gets an empty list back
                // instead of null.
                if (faction_apply_records != null)
                {
                    // The count goes before the items, and UnmarshalField reads it first to size
                    // the loop. For example, three records are sent as a count of 3 followed by
                    // three marshalled records.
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
            if (fieldName == "info")
            {
                // The existing info object is passed in and the cast result stored, so info is
                // correct whether unmarshal fills it in place or returns a new one.
                info = (GFaction)(__os__.unmarshal(info));
                return true;
            }
            if (fieldName == "faction_apply_records")
            {
                // A count above int.MaxValue becomes negative in the cast, and the List
                // constructor then throws ArgumentOutOfRangeException.
                uint faction_apply_recordsSize = __os__.uncompact_uint32();
                // The old list is replaced, not extended.
                this.faction_apply_records = new List<GRoleFactionApplyRecord>((int)faction_apply_recordsSize);
                for (uint __i__ = 0; __i__ < faction_apply_recordsSize; __i__++)
                {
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
        	sb.Append("{FactionMemberApply_Re:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",info:").AppendEx(info);
        	sb.Append(",faction_apply_records:");
        	if (faction_apply_records != null)
        	{
        		sb.Append("[");
        		// Commas separate records only between entries, so one record prints as [r] with
        		// no comma.
        		for (int __i__ = 0; __i__ < faction_apply_records.Count; __i__++)
        		{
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
