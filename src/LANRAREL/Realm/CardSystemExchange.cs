/*
 * Defines protocol message type 21200, which carries one int cardScheduleId. It is written with
 * marshal and read back with unmarshal_int under the name "cardScheduleId", and AppendTo prints it
 * after the type and serial.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class CardSystemExchange : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21200;

		public int cardScheduleId = 0;
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardSystemExchange() : base(PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "cardScheduleId")
			{
				// Every name other than "cardScheduleId" gets false.
				__os__.marshal(cardScheduleId);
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
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardSystemExchange:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",cardScheduleId:").Append(cardScheduleId);
			sb.Append("}}");
			return sb;
		}
	}
}
