/*
 * Carries an int, faction_donate_award, and a GCostOrBonusResult, item_bonus, under protocol type
 * 19677, one above FactionDonateRefreshAward. Both are serialized and printed by field name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionDonateRefreshAward_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19677;

		public int faction_donate_award = 0; 
		/// <summary>
		/// Starts as a new instance, so a freshly built message already has an object to hand to
		/// marshal and to the unmarshal read.
		/// </summary>
		public GCostOrBonusResult item_bonus = new GCostOrBonusResult(); 
		public FactionDonateRefreshAward_Re () : base(PROTOCOL_TYPE, 0)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "faction_donate_award")
			{
				__os__.marshal(faction_donate_award);
				return true;
			}
			if (fieldName == "item_bonus")
			{
				__os__.marshal(item_bonus);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "faction_donate_award")
			{
				faction_donate_award = __os__.unmarshal_int();
				return true;
			}
			if(fieldName == "item_bonus")
			{
				// The existing item_bonus is handed to unmarshal, and the returned object, cast to
				// GCostOrBonusResult, replaces the field.
				item_bonus = (GCostOrBonusResult)__os__.unmarshal(item_bonus);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionDonateRefreshAward_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",faction_donate_award:").Append(faction_donate_award);
			// The int field uses plain Append, while the nested result goes through AppendEx.
			sb.Append(",item_bonus:").AppendEx(item_bonus);
			sb.Append("}}");
			return sb;
		}
	}
}
