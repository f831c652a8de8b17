/*
 * Returns two lists, plunder records and transport events, in one message. Each list travels as a
 * compact unsigned count followed by that many elements, so MarshalField and UnmarshalField must
 * keep the same layout for each field name. UnmarshalField rebuilds each list from scratch, and
 * AppendTo prints both in bracketed, comma-separated form.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System;
using System.Text;
using System.Collections.Generic;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportPersonalRecordsGet_Re : Protocol
    {
        public List<GRoleFactionCrystalTransportPlunderRecord> records = new List<GRoleFactionCrystalTransportPlunderRecord>();
        public List<GFactionCrystalTransportEvent> events = new List<GFactionCrystalTransportEvent>();

        public FactionCrystalTransportPersonalRecordsGet_Re() : base(PROTOCOL_TYPE, 1024)
        { 
        }

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "records")
            {
                // A null list is written as a count of zero, so the reader gets an empty list back
                // rather than null.
                if(records != null)
                {
                    // The count goes out first in compact form; the loop below then writes exactly
                    // that many elements, keeping count and body in step.
                    __os__.compact_uint32((uint)(records.Count));
                    for(int i=0; i<records.Count; i++)
                    {
                        __os__.marshal(records[i]);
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
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "records")
            {
                // Reads the count and sizes the new list's capacity to it; a count above
                // int.MaxValue turns negative in the cast and the List constructor throws.
                uint __sizeof__ = __os__.uncompact_uint32();
                records = new List<GRoleFactionCrystalTransportPlunderRecord>((int)__sizeof__);
                for(uint i=0; i<__sizeof__; i++)
                {
                    // Each element starts as a fresh instance, so no two entries share one object;
                    // the value unmarshal returns is the one stored.
                    GRoleFactionCrystalTransportPlunderRecord __b__ = new GRoleFactionCrystalTransportPlunderRecord();
                    __b__ = (GRoleFactionCrystalTransportPlunderRecord)__os__.unmarshal((MarshalData)__b__);
                    records.Add(__b__);
                }
                return true;
            }
            else if(fieldName == "events")
            {
                // Same layout as records: count first, then one event per iteration, replacing any
                // earlier list.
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
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportPersonalRecordsGet_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",records:");
            // Example: two records print as records:[a,b], an empty list as records:[], and a null
            // list as records:null; the comma goes only before the second and later items.
            if(records != null)
            {
                sb.Append("[");
                for(int i=0; i<records.Count; i++)
                {
                    if(i != 0) sb.Append(",");
                    sb.AppendEx((MarshalData)records[i]);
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
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21059;
    }
}
