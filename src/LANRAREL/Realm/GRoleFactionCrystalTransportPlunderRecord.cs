/*
 * Stores one entry of nine scalar values and converts it to and from an OctetsStream by field
 * name. MarshalField and UnmarshalField are each a chain of exact ordinal name tests. The matching
 * branch writes or reads that one value and returns true. A name outside the nine returns false
 * without touching the stream. GRoleFactionCrystalTransportRecord keeps a list of these and passes
 * each one to the stream's marshal and unmarshal calls, so this type's layout is read inside that
 * record's own.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GRoleFactionCrystalTransportPlunderRecord : MarshalData
    {
        public bool win = false;
        public long departure_time = 0L;
        public long plunder_time = 0L;
        public long faction_id = 0L;
        /// <summary>
        /// Starts as an empty string rather than null. UnmarshalField replaces it with whatever
        /// unmarshal_String returns.
        /// </summary>
        public string faction_name = "";
        public int faction_level = 0;
        public int faction_rank = 0;
        public int color1 = 0;
        public int color2 = 0;

        public GRoleFactionCrystalTransportPlunderRecord ()
        {
        }

        /// <summary>
        /// Constant type code, distinct from the codes of the other records in this document.
        /// </summary>
        public override int GetDataType () { return 129; }
        protected override bool MarshalField (string fieldName, OctetsStream __os__)
        { 
            // The name comparison is ordinal, so it is case-sensitive. "Win" matches no branch,
            // and the method returns false.
            if (fieldName.Equals("win", StringComparison.Ordinal)) 
            {
                // The OctetsStream.marshal overload is chosen by the field's static type (bool,
                // long, string or int). Changing a field's type therefore changes which overload
                // writes it, and UnmarshalField must switch to the matching reader.
                __os__.marshal(win);
                return true;
            }
            else if (fieldName.Equals("departure_time", StringComparison.Ordinal)) 
            {
                __os__.marshal(departure_time);
                return true;
            }
            else if (fieldName.Equals("plunder_time", StringComparison.Ordinal)) 
            {
                __os__.marshal(plunder_time);
                return true;
            }
            else if (fieldName.Equals("faction_id", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_id);
                return true;
            }
            else if (fieldName.Equals("faction_name", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_name);
                return true;
            }
            else if (fieldName.Equals("faction_level", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_level);
                return true;
            }
            else if (fieldName.Equals("faction_rank", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_rank);
                return true;
            }
            else if (fieldName.Equals("color1", StringComparison.Ordinal)) 
            {
                __os__.marshal(color1);
                return true;
            }
            else if (fieldName.Equals("color2", StringComparison.Ordinal)) 
            {
                __os__.marshal(color2);
                return true;
            }
            // Reached only when no branch matched. False signals that this record has no field by
            // that name and that nothing was written.
            return false;
        }

        /// <summary>
        /// Mirrors MarshalField. Each branch reads with the reader for the field's type
        /// (unmarshal_bool, unmarshal_long, unmarshal_String or unmarshal_int) and overwrites the
        /// field. The value in the stream must therefore have been written by the matching marshal
        /// overload.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        { 
            if (fieldName.Equals("win", StringComparison.Ordinal)) 
            {
                win = __os__.unmarshal_bool();
                return true;
            }
            else if (fieldName.Equals("departure_time", StringComparison.Ordinal)) 
            {
                departure_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("plunder_time", StringComparison.Ordinal)) 
            {
                plunder_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("faction_id", StringComparison.Ordinal)) 
            {
                faction_id = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("faction_name", StringComparison.Ordinal)) 
            {
                faction_name = __os__.unmarshal_String();
                return true;
            }
            else if (fieldName.Equals("faction_level", StringComparison.Ordinal)) 
            {
                faction_level = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_rank", StringComparison.Ordinal)) 
            {
                faction_rank = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("color1", StringComparison.Ordinal)) 
            {
                color1 = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("color2", StringComparison.Ordinal)) 
            {
                color2 = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GRoleFactionCrystalTransportPlunderRecord:{");
                // StringBuilder.Append(bool) writes True or False, so a true win prints as
                // win:True.
                sb.Append("win:").Append(win);
                sb.Append(",departure_time:").Append(departure_time);
                sb.Append(",plunder_time:").Append(plunder_time);
                sb.Append(",faction_id:").Append(faction_id);
                // The name goes through AppendEx, while the numeric fields use the plain Append
                // overloads.
                sb.Append(",faction_name:").AppendEx(faction_name);
                sb.Append(",faction_level:").Append(faction_level);
                sb.Append(",faction_rank:").Append(faction_rank);
                sb.Append(",color1:").Append(color1);
                sb.Append(",color2:").Append(color2);
            sb.Append("}}");
            return sb;
        }
    }
}
