/*
 * Holds an entry made of scalars, two nested objects (GSimpleRoleInfo and
 * GFactionCrystalTransportTeam) and a list of GFactionCrystalTransportBePlunderedRecord. Any one
 * of these can be written, read or printed by name through an OctetsStream. The nested objects go
 * through the stream's general marshal and unmarshal calls. The list is a compact count followed
 * by its records, and reading it replaces the list with a newly built one.
 */
using System;
using LANRAREL.Common;
using LANRAREL.IO;
using System.Collections.Generic;
using System.Text;

namespace LANRAREL.Realm {
    public class GFactionCrystalTransportCarrier : MarshalData {
        public long carrier_id = 0;
        public int status = 0;
        public long departure_time = 0;
        /// <summary>
        /// Both nested objects start as fresh instances, not null, and UnmarshalField passes each
        /// current instance to the stream's unmarshal call.
        /// </summary>
        public GSimpleRoleInfo plunderer = new GSimpleRoleInfo();
        public GFactionCrystalTransportTeam team = new GFactionCrystalTransportTeam();
        /// <summary>
        /// Starts empty; a null list is still written as count 0 and printed as null.
        /// </summary>
        public List<GFactionCrystalTransportBePlunderedRecord> records = new List<GFactionCrystalTransportBePlunderedRecord>();
        public long special_color_departure_time = 0;

        public GFactionCrystalTransportCarrier() {}
        public override int GetDataType() { return 134; }
        protected override bool MarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "carrier_id") {
                __os__.marshal(this.carrier_id);
                return true;
            } else if (fieldName == "status") {
                __os__.marshal(this.status);
                return true;
            } else if (fieldName == "departure_time") {
                __os__.marshal(this.departure_time);
                return true;
            } else if (fieldName == "plunderer") {
                __os__.marshal(this.plunderer);
                return true;
            } else if (fieldName == "team") {
                __os__.marshal(this.team);
                return true;
            } else if (fieldName == "records") {
                // A null or empty records list both write count 0 and both read back as an empty
                // list.
                if (this.records != null) {
                    __os__.compact_uint32((uint)(this.records.Count));
                    for (int i = 0; i < (this.records.Count); i++) {
                        __os__.marshal(this.records[i]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            } else if (fieldName == "special_color_departure_time") {
                __os__.marshal(this.special_color_departure_time);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "carrier_id") {
                this.carrier_id = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "status") {
                this.status = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "departure_time") {
                this.departure_time = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "plunderer") {
                // The object returned by unmarshal is cast and stored back in the field; a result
                // of another type makes the cast throw InvalidCastException.
                this.plunderer = (GSimpleRoleInfo)__os__.unmarshal(this.plunderer);
                return true;
            } else if (fieldName == "team") {
                this.team = (GFactionCrystalTransportTeam)__os__.unmarshal(this.team);
                return true;
            } else if (fieldName == "records") {
                uint records_size = __os__.uncompact_uint32();
                // The count is cast to int for the capacity, so a value above int.MaxValue becomes
                // negative and the List constructor throws ArgumentOutOfRangeException.
                this.records = new List<GFactionCrystalTransportBePlunderedRecord>((int)records_size);
                for (uint records_i = 0; records_i < records_size; ++records_i) {
                    // Each record gets its own new instance, which is then filled through the
                    // stream and appended in stream order.
                    GFactionCrystalTransportBePlunderedRecord records_v = new GFactionCrystalTransportBePlunderedRecord();
                    records_v = (GFactionCrystalTransportBePlunderedRecord)__os__.unmarshal(records_v);
                    this.records.Add(records_v);
                }
                return true;
            } else if (fieldName == "special_color_departure_time") {
                this.special_color_departure_time = __os__.unmarshal_long();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb) {
            sb.Append("{GFactionCrystalTransportCarrier:{");

            sb.Append("carrier_id:").Append(this.carrier_id);
            sb.Append(",status:").Append(this.status);
            sb.Append(",departure_time:").Append(this.departure_time);
            sb.Append(",plunderer:").AppendEx(this.plunderer);
            sb.Append(",team:").AppendEx(this.team);
            sb.Append(",records:");
            if (this.records != null) {
                sb.Append("[");
                for (int i = 0; i < (this.records.Count); i++) {
                    if (i != 0) sb.Append(",");
                    sb.AppendEx(this.records[i]);
                }
                sb.Append("]");
            } else {
                sb.Append("null");
            }
            // special_color_departure_time is printed last, after the list, in its declaration
            // order.
            sb.Append(",special_color_departure_time:").Append(this.special_color_departure_time);
            sb.Append("}}");
            return sb;
        }
    }
}
