/*
 * Reply holding a list of GCostOrBonusResult entries under the single field name reward. The list
 * goes out as a compact unsigned count followed by each element in order. On reading, that count
 * is taken back and that many new elements are unmarshalled and appended. A null list is written
 * as count 0, so after reading the field is an empty list, never null; AppendTo still
 * distinguishes null from empty on the writing side by printing null or [].
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRestaurantEat_Re : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Starts non-null; UnmarshalField replaces the whole list rather than adding to it.
        /// </summary>
        public List<GCostOrBonusResult> reward = new System.Collections.Generic.List<GCostOrBonusResult>();
        public const int PROTOCOL_TYPE = 19771;

        public FactionRestaurantEat_Re() : base(19771, 2048)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "reward")
            {
                // A null list produces the same bytes as an empty one: a single count of 0 and no
                // elements.
                if (reward != null)
                {
                    __os__.compact_uint32((uint)reward.Count);
                    for (int i = 0; i < reward.Count; ++i)
                        __os__.marshal(reward[i]);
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
            if (fieldName == "reward")
            {
                uint siz = __os__.uncompact_uint32();
                // The decoded count only sets the initial capacity; elements are still added one
                // at a time below.
                reward = new System.Collections.Generic.List<GCostOrBonusResult>((int)siz);
                for (uint i = 0; i < siz; ++i)
                {
                    GCostOrBonusResult x = new GCostOrBonusResult();
                    // What gets stored is the cast result of unmarshal, not necessarily the
                    // instance passed in.
                    x = (GCostOrBonusResult)__os__.unmarshal(x);
                    reward.Add(x);
                }

                return true;
            }

            return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRestaurantEat_Re:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",reward:");
            if (reward != null)
            {
                sb.Append("[");
                for (int i = 0; i < reward.Count; ++i)
                {
                    // Puts a comma before every element except the first, so two entries print as
                    // "[a,b]".
                    if (i != 0) sb.Append(",");
                    sb.AppendEx(reward[i]);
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
