/*
 * Represents one message entry with a timestamp, an index, a message id, a role name and a nested
 * GBonus, and serializes any of those five fields to or from an OctetsStream when asked for it by
 * name. Longs and ints use the typed marshal and unmarshal calls, and the string uses
 * unmarshal_String. The bonus is read by passing the current GBonus instance to the stream and
 * keeping the object it returns.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFactionRestaurantMessage : LANRAREL.Common.MarshalData
	{
		public long time = 0L;
		public int index = 0;
		public int messageid = 0;
		public string role_name = "";
		public GBonus bonus = new GBonus();
		public GFactionRestaurantMessage()
		{
		}

		public override int GetDataType() 
		{
			// Constant code 101, distinct from the codes of the other classes here.
			return 101;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "time")
			{
				__os__.marshal(time);
				return true;
			}
		if (fieldName == "index")
			{
				__os__.marshal(index);
				return true;
			}
		if (fieldName == "messageid")
			{
				__os__.marshal(messageid);
				return true;
			}
		if (fieldName == "role_name")
			{
				__os__.marshal(role_name);
				return true;
			}
		if (fieldName == "bonus")
			{
				__os__.marshal(bonus);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "time")
			{
				time = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "index")
			{
				index = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "messageid")
			{
				messageid = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "role_name")
			{
				role_name = __os__.unmarshal_String();
				return true;
			}
		if (fieldName == "bonus")
			{
				bonus = (GBonus)__os__.unmarshal(bonus);
				return true;
			}

			// Any name other than the five above is reported as unhandled.
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// Example output:
			// {GFactionRestaurantMessage:{time:...,index:2,messageid:5,role_name:...,bonus:...}};
			// the string and the bonus are rendered by AppendEx.
			sb.Append("{GFactionRestaurantMessage:{");
			sb.Append("time:").Append(time);
			sb.Append(",index:").Append(index);
			sb.Append(",messageid:").Append(messageid);
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",role_name:"), role_name);
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",bonus:"), bonus);
			sb.Append("}}");
			return sb;
		}

	}

}
