/*
 * Defines protocol message type 21207, which holds one nested GCostOrBonusResult called card. The
 * object goes to and from the stream as a unit under the name "card", and AppendTo prints it with
 * AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CardBack_Re : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21207;

		public GCostOrBonusResult card = new GCostOrBonusResult();
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardBack_Re() : base(PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "card")
			{
				__os__.marshal(card);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "card")
			{
				// Stores the object that unmarshal returns, cast to GCostOrBonusResult, in place
				// of the instance that was passed in.
				card = (GCostOrBonusResult)__os__.unmarshal(card);
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardBack_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",card:").AppendEx(card);
			sb.Append("}}");
			return sb;
		}
	}
}
