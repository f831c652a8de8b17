/*
 * Reply carrying a list of GFactionRestaurantSeat entries and a long version, each handled under
 * its own field name. The seats list is written as a compact unsigned count followed by the
 * elements, and read back by rebuilding a new list of that many elements. A null list is sent as
 * count 0 and comes back as an empty list. AppendTo prints the seats, as null or in brackets,
 * followed by the version.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRestaurantSeatsGet_Re : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Starts non-null; every unmarshal replaces it with a new list.
        /// </summary>
        public List<GFactionRestaurantSeat> seats = new System.Collections.Generic.List<GFactionRestaurantSeat>();
        public long version = 0;
        public const int PROTOCOL_TYPE = 19763;

        public FactionRestaurantSeatsGet_Re() : base(19763, 2048)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "seats")
            {
                // A null list is written as zero elements, the same bytes as an empty list.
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
            else if (fieldName == "version")
            {
                __os__.marshal(version);
                return true;
            }

            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "seats")
            {
                // The count read here must be the one the compact_uint32 write produced, or the
                // elements that follow are decoded from the wrong bytes.
                uint siz = __os__.uncompact_uint32();
                // The count only sets the initial capacity; seats are added in the order they
                // appear in the stream.
                seats = new System.Collections.Generic.List<GFactionRestaurantSeat>((int)siz);
                for (uint i = 0; i < siz; ++i)
                {
                    GFactionRestaurantSeat x = new GFactionRestaurantSeat();
                    // What gets stored is the cast result of unmarshal, not necessarily the
                    // instance just created.
                    x = (GFactionRestaurantSeat)__os__.unmarshal(x);
                    seats.Add(x);
                }

                return true;
            }
            else if (fieldName == "version")
            {
                // Matches the long written for version in MarshalField.
                version = __os__.unmarshal_long();
                return true;
            }

            return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRestaurantSeatsGet_Re:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",seats:");
            if (seats != null)
            {
                sb.Append("[");
                for (int i = 0; i < seats.Count; ++i)
                {
                    // Puts a comma only between elements, so a single seat prints as "[a]" with no
                    // separator.
                    if (i != 0) sb.Append(",");
                    sb.AppendEx(seats[i]);
                }

                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }

            sb.Append(",version:").Append(version);
            return sb.Append("}}");
        }
    }

}
