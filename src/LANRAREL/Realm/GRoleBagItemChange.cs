/*
 * Carries an int type and a list of GItem through an OctetsStream by name under tag 31. The list
 * uses the same count-then-items layout as GRoleBag.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    /** @type 31 */
    public class GRoleBagItemChange: Common.MarshalData
    {
        public int type = 0;
        /// <summary>
        /// A null list marshals as count 0 and unmarshals as an empty list.
        /// </summary>
        public List<GItem> gItems = new List<GItem>();

        public GRoleBagItemChange()
        {
        }

        public override int GetDataType()
        {
            return 31;
        }

        protected override bool MarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "type") { __os__.marshal(this.type); return true; }
            else if (fieldName == "gItems") { if (null != this.gItems) { __os__.compact_uint32((uint)this.gItems.Count); for (int i = 0; i < this.gItems.Count; i++) { __os__.marshal(this.gItems[i]); } } else { __os__.compact_uint32((uint)0); } return true; }
            else return false;
        }

        /// <summary>
        /// The gItems branch discards the old list and fills a new one with as many GItem objects
        /// as the count read. A count of 0 yields an empty list.
        /// </summary>
        protected override bool UnmarshalField(System.String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "type") { this.type = __os__.unmarshal_int(); return true; }
            else if (fieldName == "gItems") { uint n = __os__.uncompact_uint32(); this.gItems = new List<GItem>((int)n); for (uint i = 0; i < n; i++) { GItem m = new GItem(); m = (GItem)__os__.unmarshal(m); this.gItems.Add(m); } return true; }
            else return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GRoleBagItemChange:{");
            sb.Append("type:").Append(this.type);
            // Prints "null" for a null list and bracketed items otherwise. Two items give "[x,y]",
            // with x and y each written by AppendEx.
            sb.Append(",gItems:");
            if (null != this.gItems)
            {
                sb.Append("[");
                for (int i = 0; i < this.gItems.Count; i++)
                {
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
