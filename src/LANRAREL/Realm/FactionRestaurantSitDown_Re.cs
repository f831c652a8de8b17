/*
 * Reply carrying a list of GFactionRestaurantSeat entries under the single field name seats. The
 * list is written as a compact unsigned count followed by each element, and read back by creating
 * that many new elements and appending them in order. A null list is written as count 0, so after
 * reading the field is an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRestaurantSitDown_Re : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Starts non-null; UnmarshalField replaces it wholesale.
        /// </summary>
        public List<GFactionRestaurantSeat> seats = new System.Collections.Generic.List<GFactionRestaurantSeat>();
        public const int PROTOCOL_TYPE = 19765;

        public FactionRestaurantSitDown_Re() : base(19765, 2048)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "seats")
            {
                // A null list produces the same bytes as an empty one: a single count of 0 and no
                // elements.
                if (seats != null)
                {
                    __os__.compact_uint32((uint)seats.Count);
                    for (int i = 0; i < seats.Count; ++i)
                        __os__.marshal(seats[i]);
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
            if (fieldName == "seats")
            {
                uint siz = __os__.uncompact_uint32();
                // The decoded count only sets the initial capacity; seats are still added one at a
                // time.
                seats = new System.Collections.Generic.List<GFactionRestaurantSeat>((int)siz);
                for (uint i = 0; i < siz; ++i)
                {
                    GFactionRestaurantSeat x = new GFactionRestaurantSeat();
                    // What gets stored is the cast result of unmarshal rather than necessarily the
                    // instance passed in.
                    x = (GFactionRestaurantSeat)__os__.unmarshal(x);
                    seats.Add(x);
                }

                return true;
            }

            return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRestaurantSitDown_Re:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",seats:");
            // On the writing side, null prints as "null" and an empty list as "[]"; after a round
            // trip only "[]" is possible.
            if (seats != null)
            {
                sb.Append("[");
                for (int i = 0; i < seats.Count; ++i)
                {
                    if (i != 0) sb.Append(",");
                    sb.AppendEx(seats[i]);
                }

                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }

            return sb.Append("}}");
        }
    }

}
