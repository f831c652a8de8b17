/*
 * Holds a type, an unlock count, an online time, a last slot and a list of GItem, and serializes
 * them by name over an OctetsStream under tag 10. The list goes out as a compact count followed by
 * each item. It comes back by reading that count and unmarshalling that many fresh GItem objects.
 * AppendTo prints the list in square brackets.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    /** @type 10 */
    public class GRoleBag: Common.MarshalData
    {
        public int type = 0;
        public int unlockcount = 0;
        public long online_time = 0;
        public int lastslot = 0;
        /// <summary>
        /// If set to null, MarshalField writes a count of 0, so after a round trip it returns as an
        /// empty list, not null.
        /// </summary>
        public List<GItem> gItems = new List<GItem>();

        public GRoleBag()
        {
        }

        public override int GetDataType()
        {
            return 10;
        }

        /// <summary>
        /// For gItems holding three items, the stream gets compact_uint32(3) and then the three
        /// GItem values in list order. Every other name writes a single value.
        /// </summary>
        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "type") { __os__.marshal(this.type); return true; }
            else if (fieldName == "unlockcount") { __os__.marshal(this.unlockcount); return true; }
            else if (fieldName == "online_time") { __os__.marshal(this.online_time); return true; }
            else if (fieldName == "lastslot") { __os__.marshal(this.lastslot); return true; }
            else if (fieldName == "gItems") { if (null != this.gItems) { __os__.compact_uint32((uint)this.gItems.Count); for (int i = 0; i < this.gItems.Count; i++) { __os__.marshal(this.gItems[i]); } } else { __os__.compact_uint32((uint)0); } return true; }
            else return false;
        }

        /// <summary>
        /// For gItems, reads the count n, builds a new list with capacity n and unmarshals n new
        /// GItem objects into it, replacing the old list. A count above int.MaxValue cannot become
        /// a valid capacity, so constructing the list throws before any item is read.
        /// </summary>
        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "type") { this.type = __os__.unmarshal_int(); return true; }
            else if (fieldName == "unlockcount") { this.unlockcount = __os__.unmarshal_int(); return true; }
            else if (fieldName == "online_time") { this.online_time = __os__.unmarshal_long(); return true; }
            else if (fieldName == "lastslot") { this.lastslot = __os__.unmarshal_int(); return true; }
            else if (fieldName == "gItems") { uint n = __os__.uncompact_uint32(); this.gItems = new List<GItem>((int)n); for (uint i = 0; i < n; i++) { GItem m = new GItem(); m = (GItem)__os__.unmarshal(m); this.gItems.Add(m); } return true; }
            else return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GRoleBag:{");
            sb.Append("type:").Append(this.type);
            sb.Append(",unlockcount:").Append(this.unlockcount);
            sb.Append(",online_time:").Append(this.online_time);
            sb.Append(",lastslot:").Append(this.lastslot);
            // A null list prints "null" and an empty one "[]". The two are told apart here even
            // though both marshal as count 0.
            sb.Append(",gItems:");
            if (null != this.gItems)
            {
                sb.Append("[");
                for (int i = 0; i < this.gItems.Count; i++)
                {
                    // A comma goes before every item but the first, so three items print as
                    // "[a,b,c]".
                    if (i != 0) sb.Append(",");
                    sb.AppendEx(this.gItems[i]);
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
