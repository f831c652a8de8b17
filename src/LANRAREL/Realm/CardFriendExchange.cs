/*
 * Defines protocol message type 21202, which carries eight fields. Six of them are ints:
 * cardScheduleId, exchangeId, serverId, position, isChangedCardScheduleId and card_id. The other
 * two, card_uuid and roleId, are longs. MarshalField and UnmarshalField map each name to one field
 * and return false for any name they don't know. AppendTo prints all eight fields in the order
 * they are declared.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class CardFriendExchange : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21202;

		public int cardScheduleId = 0;
		public int exchangeId = 0;
		/// <summary>
		/// card_uuid and roleId are longs, so they must be read with unmarshal_long. The other six
		/// fields use unmarshal_int.
		/// </summary>
		public long card_uuid = 0;
		public long roleId = 0;
		public int serverId = 0;
		public int position = 0;
		/// <summary>
		/// This is held as an int, not a bool, and goes on the wire as an int.
		/// </summary>
		public int isChangedCardScheduleId = 0;
	    public int card_id = 0;
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardFriendExchange() : base(PROTOCOL_TYPE, 1024) { }
		/// <summary>
		/// Adding a field means adding a branch here, a matching branch in UnmarshalField, and a
		/// line in AppendTo. Otherwise the field is silently left out.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "cardScheduleId")
			{
				__os__.marshal(cardScheduleId);
				return true;
			}
			else if (fieldName == "exchangeId")
			{
				__os__.marshal(exchangeId);
				return true;
			}
			else if (fieldName == "card_uuid")
			{
				__os__.marshal(card_uuid);
				return true;
			}
			else if (fieldName == "roleId")
			{
				__os__.marshal(roleId);
				return true;
			}
			else if (fieldName == "serverId")
			{
				__os__.marshal(serverId);
				return true;
			}
			else if (fieldName == "position")
			{
				__os__.marshal(position);
				return true;
			}
			else if (fieldName == "isChangedCardScheduleId")
			{
				__os__.marshal(isChangedCardScheduleId);
				return true;
			}
			else if (fieldName == "card_id")
			{
				__os__.marshal(card_id);
				return true;
			}            
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "cardScheduleId")
			{
				cardScheduleId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "exchangeId")
			{
				exchangeId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "card_uuid")
			{
				// Reads a long, matching the long overload that marshal picks for card_uuid.
				card_uuid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "roleId")
			{
				roleId = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "serverId")
			{
				serverId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "position")
			{
				position = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "isChangedCardScheduleId")
			{
				isChangedCardScheduleId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "card_id")
			{
				card_id = __os__.unmarshal_int();
				return true;
			}            
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardFriendExchange:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",cardScheduleId:").Append(cardScheduleId);
			sb.Append(",exchangeId:").Append(exchangeId);
			sb.Append(",card_uuid:").Append(card_uuid);
			sb.Append(",roleId:").Append(roleId);
			sb.Append(",serverId:").Append(serverId);
			sb.Append(",position:").Append(position);
			sb.Append(",isChangedCardScheduleId:").Append(isChangedCardScheduleId);
			// card_id is the last field printed, before the closing braces.
			sb.Append(",card_id:").Append(card_id); 

			sb.Append("}}");
			return sb;
		}
	}
}
