/*
 * Packs sweep results into a protocol message of type 10605: a flat list of cost results, a list
 * of lists of bonus results and optional extra data. MarshalField frames each list level as a
 * compact count followed by its items, and UnmarshalField reads the same framing back into new
 * lists. AppendTo prints both lists in bracket notation, nesting the brackets for the inner lists.
 * The nesting depth of bonuses must match on the write and read sides, or the counts will be read
 * as objects and vice versa.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class DungeonWipe_Re: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10605;

        public List<GCostOrBonusResult> costs = new List<GCostOrBonusResult>(); // 扫荡N次的开销
        /// <summary>
        /// Two levels deep: each outer entry holds its own list of results. Each level is framed
        /// separately on the wire.
        /// </summary>
        public List<List<GCostOrBonusResult>> bonuses = new List<List<GCostOrBonusResult>>(); // 扫荡N的奖励
        public global::LANRAREL.Common.MarshalData extraData = null;

        public DungeonWipe_Re():base(PROTOCOL_TYPE, 4096) { }

        /// <summary>
        /// Writes only the named field and returns true. Unknown names return false. The literals
        /// costs, bonuses and extraData must match those in UnmarshalField exactly.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "costs") {
                // A null costs list is written as count 0, the same as an empty one.
                if (costs != null) {
            	    __os__.compact_uint32((uint)costs.Count);
                    for (int iter=0; iter<costs.Count; ++iter)
                    {
                       __os__.marshal(costs[iter]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            } else if (fieldName == "bonuses") {
                // First writes the outer count, then for each entry its own count and items. For
                // example, [[a], []] is written as outer count 2, inner count 1, a, inner count 0.
                if (bonuses != null) {
            	    __os__.compact_uint32((uint)bonuses.Count);
                    for (int iter=0; iter<bonuses.Count; ++iter)
                    {
                        // A null inner list is written as count 0, so it comes back as an empty
                        // inner list. A null outer list is likewise sent as an outer count of 0.
                        if (bonuses[iter] != null) {
                    	    __os__.compact_uint32((uint)bonuses[iter].Count);
                            for (int iter2=0; iter2<bonuses[iter].Count; ++iter2)
                            {
                               __os__.marshal(bonuses[iter][iter2]);
                            }
                        } else {
                            __os__.compact_uint32(0);
                        }
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            } else if (fieldName == "extraData") {
                __os__.marshal(extraData);
                return true;
            } else return false;
        }

        protected override System.Boolean UnmarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "costs") {
                // Reads the count, then that many cost results. Each result is built from a fresh
                // instance passed to unmarshal, and the field always ends up holding a new list.
                uint sizeD = __os__.uncompact_uint32();
                costs = new List<GCostOrBonusResult>((int)sizeD);
                for (uint i=0; i<sizeD; ++i)
                {
                    GCostOrBonusResult itemD = new GCostOrBonusResult();
                    itemD = (GCostOrBonusResult) __os__.unmarshal(itemD);
                    costs.Add(itemD);
                }
                return true;
            } else if (fieldName == "bonuses") {
                // Reads the outer count, then for each entry an inner count followed by that many
                // results. Entries are appended in order, so the outer index is preserved. For
                // example, counts 2, 1, 0 rebuild as [[a], []].
                uint sizeB = __os__.uncompact_uint32();
                bonuses = new List<List<GCostOrBonusResult>>((int)sizeB);
                for (uint i=0; i<sizeB; ++i)
                {
                    List<GCostOrBonusResult> itemB = new List<GCostOrBonusResult>();
                    uint sizeA = __os__.uncompact_uint32();
                    itemB = new List<GCostOrBonusResult>((int)sizeA);
                    for (uint j=0; j<sizeA; ++j)
                    {
                        GCostOrBonusResult itemA = new GCostOrBonusResult();
                        itemA = (GCostOrBonusResult) __os__.unmarshal(itemA);
                        itemB.Add(itemA);
                    }
                    bonuses.Add(itemB);
                }
                return true;
            } else if (fieldName == "extraData") {
                extraData = __os__.unmarshal_MarshalData();
                return true;
            } else return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb) 
        {
            sb.Append("{DungeonWipe_Re:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",costs:");
            if (costs != null) {
                sb.Append('[');
                for (int iter=0; iter<costs.Count; ++iter)
                {
                    if (iter != 0) sb.Append(',');
                    sb.AppendEx(costs[iter]);
                }
                sb.Append("]");
            } else {
                sb.Append("null");
            }
            sb.Append(",bonuses:");
            // Text keeps null apart from empty at both levels. With one null inner entry, [[a],
            // null] prints as [[a],null], even though on the wire that entry was written as count
            // 0.
            if (bonuses != null) {
                sb.Append('[');
                for (int iterB=0; iterB<bonuses.Count; ++iterB)
                {
                    if (iterB != 0) sb.Append(',');
                    if (bonuses[iterB] != null) {
                        sb.Append('[');
                        for (int iterA=0; iterA<bonuses[iterB].Count; ++iterA)
                        {
                            if (iterA != 0) sb.Append(',');
                            sb.AppendEx(bonuses[iterB][iterA]);
                        }
                        sb.Append("]");
                    } else {
                        sb.Append("null");
                    }
                }
                sb.Append("]");
            } else {
                sb.Append("null");
            }
            sb.Append(",extraData:").AppendEx(extraData);
            sb.Append("}}");
            return sb;
        }
    }
}
