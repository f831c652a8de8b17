/*
 * Keeps the scalar details of one event together with a list of nested
 * GRoleFactionCrystalTransportPlunderRecord entries, and moves them to and from an OctetsStream by
 * field name. Scalars are written and read singly. The list is encoded as a compact count followed
 * by each element through the stream's marshal call. It is decoded by building a fresh list of
 * that length. AppendTo prints the scalars and then the list in square brackets. Unknown names
 * return false in both directions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GRoleFactionCrystalTransportRecord : MarshalData
    {
        public long sail_time = 0L;
        public long plundering_roleid = 0L;
        public string plundering_rolename = "";
        public long plundering_faction_id = 0L;
        public string plundering_faction_name = "";
        public int plundering_faction_level = 0;
        public int plundering_faction_rank = 0;
        /// <summary>
        /// Public and reassignable, so it can be null. Marshalling then writes a zero count and
        /// printing writes null, while unmarshalling always leaves a new list.
        /// </summary>
        public List<GRoleFactionCrystalTransportPlunderRecord> plunder_records = new List<GRoleFactionCrystalTransportPlunderRecord>();

        public GRoleFactionCrystalTransportRecord ()
        {
        }

        /// <summary>
        /// Constant type code, distinct from the codes of the other records in this document.
        /// </summary>
        public override int GetDataType () { return 130; }
        protected override bool MarshalField (string fieldName, OctetsStream __os__)
        { 
            if (fieldName.Equals("sail_time", StringComparison.Ordinal)) 
            {
                __os__.marshal(sail_time);
                return true;
            }
            else if (fieldName.Equals("plundering_roleid", StringComparison.Ordinal)) 
            {
                __os__.marshal(plundering_roleid);
                return true;
            }
            else if (fieldName.Equals("plundering_rolename", StringComparison.Ordinal)) 
            {
                __os__.marshal(plundering_rolename);
                return true;
            }
            else if (fieldName.Equals("plundering_faction_id", StringComparison.Ordinal)) 
            {
                __os__.marshal(plundering_faction_id);
                return true;
            }
            else if (fieldName.Equals("plundering_faction_name", StringComparison.Ordinal)) 
            {
                __os__.marshal(plundering_faction_name);
                return true;
            }
            else if (fieldName.Equals("plundering_faction_level", StringComparison.Ordinal)) 
            {
                __os__.marshal(plundering_faction_level);
                return true;
            }
            else if (fieldName.Equals("plundering_faction_rank", StringComparison.Ordinal)) 
            {
                __os__.marshal(plundering_faction_rank);
                return true;
            }
            else if (fieldName.Equals("plunder_records", StringComparison.Ordinal)) 
            {
                // The cast to object makes this a plain reference comparison with null.
                if ((object) plunder_records != null)
                {
                    // The count comes first so the reader knows how many elements follow. For two
                    // records this writes the compact form of 2, then both records in list order.
                    __os__.compact_uint32((uint)plunder_records.Count);
                    for (int _i = 0; _i < plunder_records.Count; ++_i) 
                    {
                        __os__.marshal(plunder_records[_i]);
                    }
                }else{
                    // A null list is written exactly like an empty one. After a round trip the
                    // field therefore becomes an empty list, never null.
                    __os__.compact_uint32(0);
                }
                return true;
            }
            // No branch matched the name, so nothing was written.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        { 
            if (fieldName.Equals("sail_time", StringComparison.Ordinal)) 
            {
                sail_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("plundering_roleid", StringComparison.Ordinal)) 
            {
                plundering_roleid = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("plundering_rolename", StringComparison.Ordinal)) 
            {
                plundering_rolename = __os__.unmarshal_String();
                return true;
            }
            else if (fieldName.Equals("plundering_faction_id", StringComparison.Ordinal)) 
            {
                plundering_faction_id = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("plundering_faction_name", StringComparison.Ordinal)) 
            {
                plundering_faction_name = __os__.unmarshal_String();
                return true;
            }
            else if (fieldName.Equals("plundering_faction_level", StringComparison.Ordinal)) 
            {
                plundering_faction_level = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("plundering_faction_rank", StringComparison.Ordinal)) 
            {
                plundering_faction_rank = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("plunder_records", StringComparison.Ordinal)) 
            {
                // Reads the element count that compact_uint32 wrote in MarshalField.
                uint plunder_records_size = __os__.uncompact_uint32();
                // Replaces any existing list instead of adding to it. The count is cast to int for
                // the capacity. A count above int.MaxValue turns negative, and the List
                // constructor throws ArgumentOutOfRangeException.
                plunder_records = new List<GRoleFactionCrystalTransportPlunderRecord>((int)plunder_records_size);
                for (uint _i = 0; _i < plunder_records_size; ++_i) 
                {
                    // A fresh instance is created for each element and handed to the stream. The
                    // object returned by unmarshal is what gets stored, cast back to the element
                    // type. That cast throws InvalidCastException if the object is of another
                    // type.
                    GRoleFactionCrystalTransportPlunderRecord _v = new GRoleFactionCrystalTransportPlunderRecord();
                    _v = (GRoleFactionCrystalTransportPlunderRecord)__os__.unmarshal(_v);
                    plunder_records.Add(_v);
                }
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GRoleFactionCrystalTransportRecord:{");
                sb.Append("sail_time:").Append(sail_time);
                sb.Append(",plundering_roleid:").Append(plundering_roleid);
                sb.Append(",plundering_rolename:").AppendEx(plundering_rolename);
                sb.Append(",plundering_faction_id:").Append(plundering_faction_id);
                sb.Append(",plundering_faction_name:").AppendEx(plundering_faction_name);
                sb.Append(",plundering_faction_level:").Append(plundering_faction_level);
                sb.Append(",plundering_faction_rank:").Append(plundering_faction_rank);
                // The label is written first, then either the bracketed records or the word null.
                sb.Append(",plunder_records:");
                if ((object) plunder_records != null)
                {
                    sb.Append('[');
                    for (int _i = 0; _i < plunder_records.Count; ++_i) 
                    {
                        // The comma goes before every element except the first. A list of two
                        // prints as [first,second], and an empty list prints as [].
                        if (_i != 0) sb.Append(',');
                        // Nested records go through AppendEx rather than a plain Append overload.
                        sb.AppendEx(plunder_records[_i]);
                    }
                    sb.Append(']');
                }else{
                    sb.Append("null");
                }
            sb.Append("}}");
            return sb;
        }
    }
}
