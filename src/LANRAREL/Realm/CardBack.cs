/*
 * Defines protocol message type 21206, which carries a single int positionId. It is written with
 * marshal and read back with unmarshal_int under the name "positionId". AppendTo prints it after
 * the type and serial.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class CardBack : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21206;

		public int positionId = 0;
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardBack() : base(PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "positionId")
			{
				// Any name other than "positionId" gets false, and nothing is written.
				__os__.marshal(positionId);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "positionId")
			{
				positionId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardBack:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",positionId:").Append(positionId);
			sb.Append("}}");
			return sb;
		}
	}
}
