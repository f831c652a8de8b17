/*
 * Defines protocol message type 11502, which has no payload fields. Both field methods return
 * false for every name, and AppendTo prints only the type and serial.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class ChangeCardPutOff : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 11502;

		/**
		* Constructor to create a new bean with default colume values.
		*/
		public ChangeCardPutOff() : base(PROTOCOL_TYPE, 2048) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "ChangeCardPutOff:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial()); 

			sb.Append("}}");
			return sb;
		}
	}
}
