/*
 * Carries a single int, farmAreaId, which it writes to or reads from an OctetsStream under that
 * name; other names return false.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFarmDungeonRequest : LANRAREL.Common.MarshalData
	{
		public int farmAreaId = 0;
		public GFarmDungeonRequest()
		{
		}

		public override int GetDataType() 
		{
			return 209;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "farmAreaId")
			{
				__os__.marshal(farmAreaId);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "farmAreaId")
			{
				farmAreaId = __os__.unmarshal_int();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// Prints as {GFarmDungeonRequest:{farmAreaId:3}} for area 3.
			sb.Append("{GFarmDungeonRequest:{");
			sb.Append("farmAreaId:").Append(farmAreaId);
			sb.Append("}}");
			return sb;
		}

	}

}
