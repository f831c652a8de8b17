/*
 * Reply carrying a list of GFactionRestaurantMessage entries and a long version, each handled
 * under its own field name. The messages list is written as a compact unsigned count followed by
 * the elements, and read back by rebuilding a new list of that many elements. A null list is sent
 * as count 0 and arrives as an empty list. AppendTo prints the list first, as null or a bracketed
 * comma-separated run, then the version.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRestaurantMessagesGet_Re : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Starts non-null; every unmarshal replaces it with a new list.
        /// </summary>
        public List<GFactionRestaurantMessage> messages = new System.Collections.Generic.List<GFactionRestaurantMessage>();
        public long version = 0;
        public const int PROTOCOL_TYPE = 19761;

        public FactionRestaurantMessagesGet_Re() : base(19761, 2048)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "messages")
            {
                // A null list is written as a count of 0, the same bytes as an empty list, so null
                // does not survive the round trip.
                if (messages != null)
                {
                    __os__.compact_uint32((uint)messages.Count);
                    for (int i = 0; i < messages.Count; ++i)
                        __os__.marshal(messages[i]);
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
            if (fieldName == "messages")
            {
                // The count read here must be the one the compact_uint32 write produced, or the
                // elements that follow are decoded from the wrong bytes.
                uint siz = __os__.uncompact_uint32();
                // The count only sizes the initial capacity; elements are added one by one in
                // stream order.
                messages = new System.Collections.Generic.List<GFactionRestaurantMessage>((int)siz);
                for (uint i = 0; i < siz; ++i)
                {
                    GFactionRestaurantMessage x = new GFactionRestaurantMessage();
                    // What gets stored is the cast result of unmarshal rather than necessarily the
                    // instance created on the line above.
                    x = (GFactionRestaurantMessage)__os__.unmarshal(x);
                    messages.Add(x);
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
            sb.Append("{FactionRestaurantMessagesGet_Re:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",messages:");
            if (messages != null)
            {
                sb.Append("[");
                for (int i = 0; i < messages.Count; ++i)
                {
                    // Adds a comma before each element after the first, so three messages print as
                    // "[a,b,c]".
                    if (i != 0) sb.Append(",");
                    sb.AppendEx(messages[i]);
                }

                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }

            // Version is printed after the list; for version 7 the text ends ",version:7}}".
            sb.Append(",version:").Append(version);
            return sb.Append("}}");
        }
    }

}
