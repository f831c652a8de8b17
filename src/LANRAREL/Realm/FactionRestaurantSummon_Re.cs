/*
 * Reply holding a list of GCostOrBonusResult entries under the field name costs. It uses the same
 * count-then-elements layout as FactionRestaurantEat_Re's reward list: a compact unsigned count,
 * then each element in order. A null list is written as count 0 and is read back as an empty list.
 * AppendTo prints null or a bracketed, comma-separated list.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRestaurantSummon_Re : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Starts non-null; UnmarshalField replaces the whole list.
        /// </summary>
        public List<GCostOrBonusResult> costs = new System.Collections.Generic.List<GCostOrBonusResult>();
        public const int PROTOCOL_TYPE = 19769;

        public FactionRestaurantSummon_Re() : base(19769, 2048)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "costs")
            {
                // Null and empty lists produce identical bytes, a lone count of 0.
                if (costs != null)
                {
                    __os__.compact_uint32((uint)costs.Count);
                    for (int i = 0; i < costs.Count; ++i)
                        __os__.marshal(costs[i]);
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
            if (fieldName == "costs")
            {
                uint siz = __os__.uncompact_uint32();
                // The decoded count only sizes the initial capacity; entries are added one by one.
                costs = new System.Collections.Generic.List<GCostOrBonusResult>((int)siz);
                for (uint i = 0; i < siz; ++i)
                {
                    GCostOrBonusResult x = new GCostOrBonusResult();
                    // What gets stored is the cast result of unmarshal rather than necessarily the
                    // instance created above.
                    x = (GCostOrBonusResult)__os__.unmarshal(x);
                    costs.Add(x);
                }

                return true;
            }

            return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRestaurantSummon_Re:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",costs:");
            if (costs != null)
            {
                sb.Append("[");
                for (int i = 0; i < costs.Count; ++i)
                {
                    // Adds a comma before every entry but the first, so two costs print as
                    // "[a,b]".
                    if (i != 0) sb.Append(",");
                    sb.AppendEx(costs[i]);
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
