/*
 * Carries two int totals, a long fund and two GCostOrBonusResult objects in a message of type
 * 0x00004D07. The hooks write and read each field by name: ints and the long at their own widths,
 * the two objects by passing the current instance to the stream. AppendTo prints all five fields
 * in declaration order.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberDonate_Re : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004D07;
 
        public int total_donate_value = 0;
        public int total_donator_count = 0;
        /// <summary>
        /// A long, unlike the two int totals. Reader and writer must both keep this width.
        /// </summary>
        public long fund = 0;
        /// <summary>
        /// Both result objects start non-null, so a fresh message marshals and prints without extra
        /// setup.
        /// </summary>
        public GCostOrBonusResult award = new GCostOrBonusResult();
        public GCostOrBonusResult cost = new GCostOrBonusResult();

        public FactionMemberDonate_Re() : base(0x00004D07, 0)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // Each name writes one field and returns true. Unknown names reach the final return
            // false.
            if (fieldName == "total_donate_value")
            {
                __os__.marshal(total_donate_value);
                return true;
            }
            if (fieldName == "total_donator_count")
            {
                __os__.marshal(total_donator_count);
                return true;
            }
            if (fieldName == "fund")
            {
                __os__.marshal(fund);
                return true;
            }
            if (fieldName == "award")
            {
                __os__.marshal(award);
                return true;
            }
            if (fieldName == "cost")
            {
                __os__.marshal(cost);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "total_donate_value")
            {
                // Each read matches its write: unmarshal_int for the two totals and unmarshal_long
                // for fund.
                total_donate_value = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "total_donator_count")
            {
                total_donator_count = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "fund")
            {
                fund = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "award")
            {
                // The existing award and cost objects are passed in and the returned objects
                // stored back, whichever way unmarshal builds them.
                award = (GCostOrBonusResult)(__os__.unmarshal(award));
                return true;
            }
            if (fieldName == "cost")
            {
                cost = (GCostOrBonusResult)(__os__.unmarshal(cost));
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberDonate_Re:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",total_donate_value:").Append(total_donate_value);
        	sb.Append(",total_donator_count:").Append(total_donator_count);
        	sb.Append(",fund:").Append(fund);
        	// The two result objects print through AppendEx, while the numbers use Append.
        	sb.Append(",award:").AppendEx(award);
        	sb.Append(",cost:").AppendEx(cost);
        	sb.Append("}}");
            return sb;
        }
    }
}
