/*
 * Holds a hire counter, a list of 64-bit member values, a quit time, a dungeon counter and a list
 * of nested GRoleFactionTech records. These five fields are converted to and from an OctetsStream
 * one named field at a time. Scalars use the typed marshal overloads and readers. Both lists are
 * framed as a compact count followed by their elements: longs for one list, and nested records
 * through the stream's marshal and unmarshal calls for the other. AppendTo prints all five fields,
 * with each list in brackets or shown as null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GRoleFactionIndispensableData : MarshalData
    {
        /// <summary>
        /// Stored independently of faction_hired_members.Count. Nothing in this class keeps the two
        /// equal.
        /// </summary>
        public int faction_hire_member_count = 0;
        /// <summary>
        /// Each element is a long and is written with the long overload. A list [10,20] becomes a
        /// compact 2 followed by two long writes.
        /// </summary>
        public List<long> faction_hired_members = new List<long>();
        /// <summary>
        /// Separate from the field of the same name in GRoleFactionData. Nothing here copies
        /// between them.
        /// </summary>
        public long last_faction_quit_time = 0L;
        public int faction_routine_dungeon_fatal_count = 0;
        /// <summary>
        /// Camel-case name. The literal "factionTechs" in each method must match it exactly.
        /// </summary>
        public List<GRoleFactionTech> factionTechs = new List<GRoleFactionTech>();

        public GRoleFactionIndispensableData ()
        {
        }

        /// <summary>
        /// Constant type code, distinct from the codes of the other records in this document.
        /// </summary>
        public override int GetDataType () { return 15; }
        protected override bool MarshalField (string fieldName, OctetsStream __os__)
        { 
            if (fieldName.Equals("faction_hire_member_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_hire_member_count);
                return true;
            }
            else if (fieldName.Equals("faction_hired_members", StringComparison.Ordinal)) 
            {
                if ((object) faction_hired_members != null)
                {
                    __os__.compact_uint32((uint)faction_hired_members.Count);
                    for (int _i = 0; _i < faction_hired_members.Count; ++_i) 
                    {
                        __os__.marshal(faction_hired_members[_i]);
                    }
                }else{
                    // A null list writes the same single 0 as an empty one, so it reads back as an
                    // empty list.
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if (fieldName.Equals("last_faction_quit_time", StringComparison.Ordinal)) 
            {
                __os__.marshal(last_faction_quit_time);
                return true;
            }
            else if (fieldName.Equals("faction_routine_dungeon_fatal_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_routine_dungeon_fatal_count);
                return true;
            }
            else if (fieldName.Equals("factionTechs", StringComparison.Ordinal)) 
            {
                if ((object) factionTechs != null)
                {
                    __os__.compact_uint32((uint)factionTechs.Count);
                    for (int _i = 0; _i < factionTechs.Count; ++_i) 
                    {
                        // Nested records go through the stream's marshal call rather than one of
                        // the scalar overloads.
                        __os__.marshal(factionTechs[_i]);
                    }
                }else{
                    __os__.compact_uint32(0);
                }
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        { 
            if (fieldName.Equals("faction_hire_member_count", StringComparison.Ordinal)) 
            {
                faction_hire_member_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_hired_members", StringComparison.Ordinal)) 
            {
                uint faction_hired_members_size = __os__.uncompact_uint32();
                // Builds a new list sized by the count and drops the earlier contents. A count
                // above int.MaxValue becomes a negative capacity and throws
                // ArgumentOutOfRangeException.
                faction_hired_members = new List<long>((int)faction_hired_members_size);
                for (uint _i = 0; _i < faction_hired_members_size; ++_i) 
                {
                    long _v = 0L;
                    _v = __os__.unmarshal_long();
                    faction_hired_members.Add(_v);
                }
                return true;
            }
            else if (fieldName.Equals("last_faction_quit_time", StringComparison.Ordinal)) 
            {
                last_faction_quit_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("faction_routine_dungeon_fatal_count", StringComparison.Ordinal)) 
            {
                faction_routine_dungeon_fatal_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("factionTechs", StringComparison.Ordinal)) 
            {
                uint factionTechs_size = __os__.uncompact_uint32();
                factionTechs = new List<GRoleFactionTech>((int)factionTechs_size);
                for (uint _i = 0; _i < factionTechs_size; ++_i) 
                {
                    // A new GRoleFactionTech is passed in, and the returned object, cast back, is
                    // what gets stored. A result of another type throws InvalidCastException.
                    GRoleFactionTech _v = new GRoleFactionTech();
                    _v = (GRoleFactionTech)__os__.unmarshal(_v);
                    factionTechs.Add(_v);
                }
                return true;
            }
            // Any other name returns false, and nothing is read.
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GRoleFactionIndispensableData:{");
                sb.Append("faction_hire_member_count:").Append(faction_hire_member_count);
                sb.Append(",faction_hired_members:");
                if ((object) faction_hired_members != null)
                {
                    sb.Append('[');
                    for (int _i = 0; _i < faction_hired_members.Count; ++_i) 
                    {
                        if (_i != 0) sb.Append(',');
                        // Member values print as plain numbers, so [10,20] appears as [10,20].
                        sb.Append(faction_hired_members[_i]);
                    }
                    sb.Append(']');
                }else{
                    sb.Append("null");
                }
                sb.Append(",last_faction_quit_time:").Append(last_faction_quit_time);
                sb.Append(",faction_routine_dungeon_fatal_count:").Append(faction_routine_dungeon_fatal_count);
                sb.Append(",factionTechs:");
                if ((object) factionTechs != null)
                {
                    sb.Append('[');
                    for (int _i = 0; _i < factionTechs.Count; ++_i) 
                    {
                        if (_i != 0) sb.Append(',');
                        // Tech records go through AppendEx, like the nested records in
                        // GRoleFactionCrystalTransportRecord.
                        sb.AppendEx(factionTechs[_i]);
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
