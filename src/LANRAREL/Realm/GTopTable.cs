/*
 * Holds the settings of one table together with its list of GRank entries. Each field can be moved
 * to or from an OctetsStream by name, one field per call, with the list sent as a compact count
 * followed by its elements. The dirty flag is marshalled like any other field. AppendTo renders
 * every field, including the list, as one line of text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTopTable : MarshalData
    {
        public int tableId = 0;
        /// <summary>
        /// A single byte: it is written with the byte overload of marshal and read back with
        /// unmarshal_byte, so it cannot exceed 255.
        /// </summary>
        public byte tableType = (byte)0;
        public long bonusTime = (long)0;
        public long lastRefreshTime = (long)0;
        public string name = "";
        /// <summary>
        /// May be null when marshalled. After unmarshalling it is always a new list, empty if the
        /// count read was 0.
        /// </summary>
        public List<GRank> ranks = new List<GRank>();
        public bool dirty = false;
        public GTopTable()
        {
        }

        public override int GetDataType()
        {
            return 106;
        }

        /// <summary>
        /// Returns true for the seven names below and false for any other. Only the named field is
        /// written.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "tableId")
            {
                __os__.marshal( tableId);
                return true;
            }
            if (fieldName == "tableType")
            {
                __os__.marshal( tableType);
                return true;
            }
            if (fieldName == "bonusTime")
            {
                __os__.marshal( bonusTime);
                return true;
            }
            if (fieldName == "lastRefreshTime")
            {
                __os__.marshal( lastRefreshTime);
                return true;
            }
            if (fieldName == "name")
            {
                __os__.marshal( name);
                return true;
            }
            if (fieldName == "ranks")
            {
                // A null ranks list and an empty one both produce the count 0. With three ranks,
                // the count 3 is written first, followed by each GRank in list order.
                if( ranks != null)
                {
                    __os__.compact_uint32( (uint)ranks.Count);
                    for( int i__=0; i__<ranks.Count; i__++)
                    {
                        __os__.marshal( ranks[i__]);
                    }
                }
                else
                {
                    __os__.compact_uint32((uint)0);
                }
                return true;
            }
            if (fieldName == "dirty")
            {
                __os__.marshal( dirty);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads must mirror the writes for the same name; for ranks that means a compact count
        /// followed by that many GRank values.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "tableId")
            {
                tableId = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "tableType")
            {
                tableType = __os__.unmarshal_byte();
                return true;
            }
            if (fieldName == "bonusTime")
            {
                bonusTime = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "lastRefreshTime")
            {
                lastRefreshTime = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "name")
            {
                // Read with unmarshal_String, which is the counterpart of the string marshal used
                // for name.
                name = __os__.unmarshal_String();
                return true;
            }
            if (fieldName == "ranks")
            {
                uint ___ranks__sz__ = __os__.uncompact_uint32();
                // The old list is thrown away even when the count is 0.
                ranks = new List<GRank>();
                for(uint ___i__=0; ___i__<___ranks__sz__; ___i__++)
                {
                    // A new GRank is passed to unmarshal for each element, and the returned object
                    // is stored.
                    GRank ___ranks__x__ = new GRank();
                    ___ranks__x__ = (GRank)__os__.unmarshal(___ranks__x__);
                    ranks.Add( ___ranks__x__);
                }
                return true;
            }
            if (fieldName == "dirty")
            {
                dirty = __os__.unmarshal_bool();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            sb.Append("{GTopTable:{");
            sb.Append("tableId:").Append(tableId);
            // The byte is appended as a decimal number, for example tableType 2 prints as
            // tableType:2.
            sb.Append(",tableType:").Append(tableType);
            sb.Append(",bonusTime:").Append(bonusTime);
            sb.Append(",lastRefreshTime:").Append(lastRefreshTime);
            ProtocolExtension.AppendEx(sb.Append(",name:"), name);
            sb.Append(",ranks:");
            // A null list prints as null, while an empty one prints as []. Elements are separated
            // by commas with no trailing comma.
            if (ranks != null)
            {
                sb.Append('[');
                for (int i__=0; i__<ranks.Count; i__++)
                {
                    if( i__ != 0) sb.Append(',');
                    ProtocolExtension.AppendEx( sb, ranks[i__]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",dirty:").Append(dirty);
            sb.Append("}}");
            return sb;
        }
    }
}
