/*
 * Delivers three lists (carriers, events and rank entries), plus a single GRank named my, a 64-bit
 * time value and a role name. Each list is framed as a compact unsigned count followed by its
 * elements, and a null list is framed as count zero; scalar and nested fields are written
 * directly. UnmarshalField rebuilds each list at the size read from the stream, and AppendTo
 * prints every field in declaration order, giving null lists as the word null.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System;
using System.Text;
using System.Collections.Generic;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportWindowOpen_Re : Protocol
    {
        public List<GFactionCrystalTransportCarrier> carriers = new List<GFactionCrystalTransportCarrier>();
        public List<GFactionCrystalTransportEvent> events = new List<GFactionCrystalTransportEvent>();
        /// <summary>
        /// Single rank record, not a list; marshalled whole with no count prefix, unlike rank_list
        /// below.
        /// </summary>
        public GRank my = new GRank();
        public List<GRank> rank_list = new List<GRank>();
        /// <summary>
        /// Plain Int64 with default 0; the code neither converts nor checks it as a time.
        /// </summary>
        public Int64 last_special_color_carrier_departure_time = 0;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public String last_special_color_carrier_rolename = "";

        public FactionCrystalTransportWindowOpen_Re() : base(PROTOCOL_TYPE, 1024)
        { 
        }

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            // Each branch handles exactly one field name; the order in which names are requested
            // is set by the caller, not here.
            if(fieldName == "carriers")
            {
                // Null and empty lists produce the same bytes, a count of zero, so a reader cannot
                // tell them apart.
                if(carriers != null)
                {
                    // Example: three carriers write the count 3 in compact form, then carriers[0],
                    // [1] and [2] in order.
                    __os__.compact_uint32((uint)(carriers.Count));
                    for(int i=0; i<carriers.Count; i++)
                    {
                        __os__.marshal(carriers[i]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if(fieldName == "events")
            {
                if(events != null)
                {
                    __os__.compact_uint32((uint)(events.Count));
                    for(int i=0; i<events.Count; i++)
                    {
                        __os__.marshal(events[i]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if(fieldName == "my")
            {
                // my has no null branch like the lists; it is passed to marshal as is.
                __os__.marshal(my);
                return true;
            }
            else if(fieldName == "rank_list")
            {
                // Same count-then-elements framing as carriers and events.
                if(rank_list != null)
                {
                    __os__.compact_uint32((uint)(rank_list.Count));
                    for(int i=0; i<rank_list.Count; i++)
                    {
                        __os__.marshal(rank_list[i]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if(fieldName == "last_special_color_carrier_departure_time")
            {
                __os__.marshal(last_special_color_carrier_departure_time);
                return true;
            }
            else if(fieldName == "last_special_color_carrier_rolename")
            {
                __os__.marshal(last_special_color_carrier_rolename);
                return true;
            }
            // Unknown names fall through to false.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "carriers")
            {
                // The count read here sizes the list's capacity; a value above int.MaxValue
                // becomes negative in the cast and the List constructor throws.
                uint __sizeof__ = __os__.uncompact_uint32();
                carriers = new List<GFactionCrystalTransportCarrier>((int)__sizeof__);
                for(uint i=0; i<__sizeof__; i++)
                {
                    // A new element object for each iteration keeps entries independent; the
                    // stored value is the one unmarshal returns.
                    GFactionCrystalTransportCarrier __b__ = new GFactionCrystalTransportCarrier();
                    __b__ = (GFactionCrystalTransportCarrier)__os__.unmarshal((MarshalData)__b__);
                    carriers.Add(__b__);
                }
                return true;
            }
            else if(fieldName == "events")
            {
                uint __sizeof__ = __os__.uncompact_uint32();
                events = new List<GFactionCrystalTransportEvent>((int)__sizeof__);
                for(uint i=0; i<__sizeof__; i++)
                {
                    GFactionCrystalTransportEvent __b__ = new GFactionCrystalTransportEvent();
                    __b__ = (GFactionCrystalTransportEvent)__os__.unmarshal((MarshalData)__b__);
                    events.Add(__b__);
                }
                return true;
            }
            else if(fieldName == "my")
            {
                // Reads my as a single nested record, matching the count-free write.
                my = (GRank)__os__.unmarshal((MarshalData)my);
                return true;
            }
            else if(fieldName == "rank_list")
            {
                uint __sizeof__ = __os__.uncompact_uint32();
                rank_list = new List<GRank>((int)__sizeof__);
                for(uint i=0; i<__sizeof__; i++)
                {
                    GRank __b__ = new GRank();
                    __b__ = (GRank)__os__.unmarshal((MarshalData)__b__);
                    rank_list.Add(__b__);
                }
                return true;
            }
            else if(fieldName == "last_special_color_carrier_departure_time")
            {
                // Read with unmarshal_long to match the Int64 write.
                last_special_color_carrier_departure_time = __os__.unmarshal_long();
                return true;
            }
            else if(fieldName == "last_special_color_carrier_rolename")
            {
                // The name is replaced by the result of unmarshal_String.
                last_special_color_carrier_rolename = __os__.unmarshal_String();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportWindowOpen_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",carriers:");
            // Each list prints as [a,b,...] with commas only between items, [] when empty and null
            // when the field is null; two events, for example, give events:[e0,e1].
            if(carriers != null)
            {
                sb.Append("[");
                for(int i=0; i<carriers.Count; i++)
                {
                    if(i != 0) sb.Append(",");
                    sb.AppendEx((MarshalData)carriers[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",events:");
            if(events != null)
            {
                sb.Append("[");
                for(int i=0; i<events.Count; i++)
                {
                    if(i != 0) sb.Append(",");
                    sb.AppendEx((MarshalData)events[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            // my is printed without a null check, unlike the three lists.
            sb.Append(",my:").AppendEx((MarshalData)my);
            sb.Append(",rank_list:");
            if(rank_list != null)
            {
                sb.Append("[");
                for(int i=0; i<rank_list.Count; i++)
                {
                    if(i != 0) sb.Append(",");
                    sb.AppendEx((MarshalData)rank_list[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",last_special_color_carrier_departure_time:").Append(last_special_color_carrier_departure_time);
            // The name goes through AppendEx rather than Append, unlike the time value on the line
            // above.
            sb.Append(",last_special_color_carrier_rolename:").AppendEx(last_special_color_carrier_rolename);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21051;
    }
}
