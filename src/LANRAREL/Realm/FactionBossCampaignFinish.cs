/*
 * Protocol message of type 21013 holding a bool win and an int fund, each moved by string key
 * through OctetsStream using the bool and int overloads respectively.
 */
namespace LANRAREL.Realm
{
	public class FactionBossCampaignFinish : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21013;

		//value
		public bool win = false;
		public int fund = 0;

		public FactionBossCampaignFinish() : base(PROTOCOL_TYPE, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "win")
			{
				__os__.marshal(win);
				return true;
			}
			if (fieldName == "fund")
			{
				__os__.marshal(fund);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "win")
			{
				// Reads with unmarshal_bool, mirroring the bool overload of marshal that
				// MarshalField picks for win.
				win = __os__.unmarshal_bool();
				return true;
			}
			if (fieldName == "fund")
			{
				fund = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBossCampaignFinish:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// StringBuilder.Append(bool) writes True or False, so a won campaign logs as win:True.
			sb.Append(",win:").Append(win);
			sb.Append(",fund:").Append(fund);
			sb.Append("}}");
			return sb;
		}

	}

}
