/*
 * Records an int itemId and a 64-bit creator and moves each through an OctetsStream by field name.
 * AppendTo gives a text form of both.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomExtraItemMultiBattleData : LANRAREL.Common.MarshalData
	{
		public int itemId = 0;
		/// <summary>
		/// creator is a long, so UnmarshalField reads it with unmarshal_long, while itemId uses
		/// unmarshal_int.
		/// </summary>
		public long creator = 0;
		public GRoomExtraItemMultiBattleData()
		{
		}

		public override int GetDataType() { return 20331; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "itemId")
			{
				__os__.marshal(itemId);
				return true;
			}
			else if (fieldName == "creator")
			{
				__os__.marshal(creator);
				return true;
			}
			// Names other than itemId and creator return false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "itemId")
			{
				itemId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "creator")
			{
				creator = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Defaults render as {GRoomExtraItemMultiBattleData:{itemId:0,creator:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomExtraItemMultiBattleData:{");
			sb.Append("itemId:").Append(itemId);
			sb.Append(",creator:").Append(creator);
			sb.Append("}}");
			return sb;
		}
	}

}
}
