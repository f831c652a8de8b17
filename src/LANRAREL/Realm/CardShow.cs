/*
 * Defines protocol message type 21204, which carries three fields: an int cardScheduleId, a long
 * card_uuid and an int positionId. MarshalField and UnmarshalField each match on the field name
 * and pick the overload or reader for that field's type. AppendTo prints all three fields in the
 * order they are declared.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class CardShow : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21204;

		public int cardScheduleId = 0;
		public long card_uuid = 0;
		public int positionId = 0;
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardShow() : base(PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "cardScheduleId")
			{
				__os__.marshal(cardScheduleId);
				return true;
			}
			else if (fieldName == "card_uuid")
			{
				// card_uuid is the only long field here, and the read branch below uses
				// unmarshal_long to match it.
				__os__.marshal(card_uuid);
				return true;
			}
			else if (fieldName == "positionId")
			{
				__os__.marshal(positionId);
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
			else if (fieldName == "card_uuid")
			{
				card_uuid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "positionId")
			{
				positionId = __os__.unmarshal_int();
				return true;
			}
			// Unknown names return false, and the stream is left as it was.
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardShow:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",cardScheduleId:").Append(cardScheduleId);
			sb.Append(",card_uuid:").Append(card_uuid);
			sb.Append(",positionId:").Append(positionId);
			sb.Append("}}");
			return sb;
		}
	}
}
