/*
 * Defines protocol message type 21203, which carries a nested GCostOrBonusResult called card and
 * an int card_exchange_count. Each field is handled by its own name branch in MarshalField and
 * UnmarshalField. AppendTo prints both fields after the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CardFriendExchange_Re : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21203;

		public GCostOrBonusResult card = new GCostOrBonusResult();
		public int card_exchange_count = 0;
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardFriendExchange_Re() : base(PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "card")
			{
				__os__.marshal(card);
				return true;
			}
			else if(fieldName == "card_exchange_count")
			{
				__os__.marshal(card_exchange_count);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "card")
			{
				// The nested result is replaced by the object unmarshal returns, cast to
				// GCostOrBonusResult.
				card = (GCostOrBonusResult)__os__.unmarshal(card);
				return true;
			}
			else if(fieldName == "card_exchange_count")
			{
				// Read with unmarshal_int, which matches how the count is written.
				card_exchange_count = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardFriendExchange_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",card:").AppendEx(card);
			sb.Append(",card_exchange_count:").Append(card_exchange_count);
			sb.Append("}}");
			return sb;
		}
	}
}
