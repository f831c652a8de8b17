/*
 * Defines protocol message type 21210, which has no payload fields. Both field methods return
 * false for any name, and AppendTo prints only the type and serial.
 */
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class CardHistoryInfo : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21210;

		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardHistoryInfo() : base(PROTOCOL_TYPE, 1024) { }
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
			sb.Append("{" + "CardHistoryInfo:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial()); 

			sb.Append("}}");
			return sb;
		}
	}
}
