/*
 * Defines protocol message type 21218, which pairs a nested GCardHistoryInfo called exchangeInfo
 * with an int card_isExchanged_count. The nested object goes through the stream's object marshal
 * and unmarshal, and the count goes through the int overloads. AppendTo prints the object with
 * AppendEx and the count with Append.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CardFriendExchangeNotify : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21218;

		public GCardHistoryInfo exchangeInfo = new GCardHistoryInfo();
		public int card_isExchanged_count = 0;
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardFriendExchangeNotify() : base(PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "exchangeInfo")
			{
				__os__.marshal(exchangeInfo);
				return true;
			}
			else if (fieldName == "card_isExchanged_count")
			{
				__os__.marshal(card_isExchanged_count);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "exchangeInfo")
			{
				// Keeps whatever unmarshal returns for the existing exchangeInfo instance, cast
				// back to GCardHistoryInfo.
				exchangeInfo = (GCardHistoryInfo)__os__.unmarshal(exchangeInfo);
				return true;
			}
			else if (fieldName == "card_isExchanged_count")
			{
				// The count is read as an int, to match the int that MarshalField writes.
				card_isExchanged_count = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardFriendExchangeNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",exchangeInfo:").AppendEx(exchangeInfo);
			sb.Append(",card_isExchanged_count:").Append(card_isExchanged_count);
			sb.Append("}}");
			return sb;
		}
	}
}
