/*
 * Protocol message of type 19665 carrying a GFaction and a GCostOrBonusResult named cost. Both are
 * nested objects moved whole through OctetsStream marshal and unmarshal under their string keys,
 * and AppendTo prints each through AppendEx.
 */
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionCreate_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19665;

		//value
		public GFaction info = new GFaction();
		public GCostOrBonusResult cost = new GCostOrBonusResult();

		/// <summary>
		/// Passes 0 as the second base argument, where the request passes 2048 and most other
		/// messages here pass 1024.
		/// </summary>
		public FactionCreate_Re() : base(PROTOCOL_TYPE, 0)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "info")
			{
				__os__.marshal(info);
				return true;
			}
			if (fieldName == "cost")
			{
				__os__.marshal(cost);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "info")
			{
				// The decoded object is cast to GFaction and reassigned, so info may be a
				// different instance after decoding.
				info = (GFaction) __os__.unmarshal(info);
				return true;
			}
			if (fieldName == "cost")
			{
				cost = (GCostOrBonusResult) __os__.unmarshal(cost);
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionCreate_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",info:").AppendEx(info);
			sb.Append(",cost:").AppendEx(cost);
			sb.Append("}}");
			return sb;
		}

	}

}
