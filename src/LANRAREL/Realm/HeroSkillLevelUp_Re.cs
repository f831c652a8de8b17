/*
 * Holds a reply of type 10503 with a list of int levels and a GCostOrBonusResult. The list is
 * marshalled as a compact count then one int per entry, and unmarshalled by reading the count and
 * then that many ints. The result goes through the stream's object marshal and unmarshal. AppendTo
 * prints the list in brackets, followed by the result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroSkillLevelUp_Re : Protocol
    {
    
        public const int PROTOCOL_TYPE = 10503;

    
        public List<int> result_level;
        public GCostOrBonusResult cost_result;
        /// <summary>
        /// The list starts empty and the result starts as a default instance. The first base
        /// argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroSkillLevelUp_Re()
            : base(10503, 1024)
        {this.result_level = new List<int>(); this.cost_result = new GCostOrBonusResult(); }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("result_level" == fieldName)
            {
                // A null list is written as count 0 and so comes back as an empty list.
                if (result_level != null)
                {
                    // For levels [4,5,6] this writes 3, then 4, 5 and 6.
                    __os__.compact_uint32((UInt32)(result_level.Count));
                    for (int c = 0; c < result_level.Count; c++)
                    {
                        int d = result_level[c];
                        __os__.marshal(d);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
            return true; }



            if ("cost_result" == fieldName)
            { __os__.marshal(cost_result); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("result_level" == fieldName)
            {
                UInt32 b = __os__.uncompact_uint32();
                // The count sizes the new list. A count above int.MaxValue goes negative in the
                // cast, and the List constructor throws.
                result_level = new List<int>((int)b);
                for (UInt32 c = 0; c < b; c++)
                {
                    int d = 0;
                    d = __os__.unmarshal_int();
                    result_level.Add(d);
                }
            return true; }



            // The returned object, cast back to GCostOrBonusResult, replaces cost_result.
            if ("cost_result" == fieldName)
            { cost_result = (GCostOrBonusResult)__os__.unmarshal(cost_result); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroSkillLevelUp_Re:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",result_level:");
            if (result_level != null)
            {
                sb.Append('[');
                for (int b = 0; b < result_level.Count; b++)
                {
                    // A comma precedes every element after the first, so [4,5,6] prints as written
                    // and an empty list prints [].
                    if (b != 0) sb.Append(',');
                    sb.Append(result_level[b]);
                }
                sb.Append(']');
            }
            else
            {
                sb.Append("null");
            }


            sb.Append(",cost_result:").AppendEx((MarshalData)cost_result);
            return sb.Append("}}");
        }
    

    }
}
