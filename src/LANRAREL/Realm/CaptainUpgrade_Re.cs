/*
 * Defines protocol message type 10519, whose only field is a nested GCostOrBonusResult called
 * cost. Both directions pass the nested object to the stream, and AppendTo prints it through
 * AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CaptainUpgrade_Re : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 10519;

		public GCostOrBonusResult cost = new GCostOrBonusResult();
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CaptainUpgrade_Re() : base(PROTOCOL_TYPE, 20480) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "cost")
			{
				__os__.marshal(cost);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "cost")
			{
				// Passes the current instance to unmarshal, then stores whatever object comes
				// back, cast to GCostOrBonusResult.
				cost = (GCostOrBonusResult)__os__.unmarshal(cost);
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CaptainUpgrade_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",cost:").AppendEx(cost);
			sb.Append("}}");
			return sb;
		}
	}
}
