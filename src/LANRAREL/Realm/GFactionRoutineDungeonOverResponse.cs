/*
 * Carries a single int, rewardValue, which is written to and read from an OctetsStream under that
 * field name; any other name is reported as unhandled.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFactionRoutineDungeonOverResponse : LANRAREL.Common.MarshalData
	{
		public int rewardValue = 0;
		public GFactionRoutineDungeonOverResponse()
		{
		}

		public override int GetDataType() 
		{
			return 219;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rewardValue")
			{
				__os__.marshal(rewardValue);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rewardValue")
			{
				rewardValue = __os__.unmarshal_int();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// Prints as {GFactionRoutineDungeonOverResponse:{rewardValue:250}} for a value of 250.
			sb.Append("{GFactionRoutineDungeonOverResponse:{");
			sb.Append("rewardValue:").Append(rewardValue);
			sb.Append("}}");
			return sb;
		}

	}

}
