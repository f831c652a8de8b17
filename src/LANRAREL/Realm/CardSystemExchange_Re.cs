/*
 * Defines protocol message type 21201, which carries an int exchangeCount and a nested
 * GCostOrBonusResult called bonus. The int uses the int overloads of the stream. The nested object
 * uses the object marshal and unmarshal, with the returned object cast back and stored. AppendTo
 * prints the count with Append and bonus with AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CardSystemExchange_Re : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21201;

		public int exchangeCount = 0;
		public GCostOrBonusResult bonus = new GCostOrBonusResult();
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardSystemExchange_Re() : base(PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "exchangeCount")
			{
				__os__.marshal(exchangeCount);
				return true;
			}
			else if (fieldName == "bonus")
			{
				__os__.marshal(bonus);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "exchangeCount")
			{
				// The read for each field must match its write: an int for exchangeCount and an
				// object for bonus.
				exchangeCount = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "bonus")
			{
				// Replaces bonus with the object unmarshal returns for the current instance.
				bonus = (GCostOrBonusResult)__os__.unmarshal(bonus);
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardSystemExchange_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",exchangeCount:").Append(exchangeCount);
			sb.Append(",bonus:").AppendEx(bonus);
			sb.Append("}}");
			return sb;
		}
	}
}
