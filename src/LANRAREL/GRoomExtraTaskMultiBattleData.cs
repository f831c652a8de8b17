/*
 * Records an int taskId and a 64-bit creator and moves each through an OctetsStream by field name.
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
	public class GRoomExtraTaskMultiBattleData : LANRAREL.Common.MarshalData
	{
		public int taskId = 0;
		/// <summary>
		/// creator is a long, so UnmarshalField reads it with unmarshal_long, while taskId uses
		/// unmarshal_int.
		/// </summary>
		public long creator = 0;
		public GRoomExtraTaskMultiBattleData()
		{
		}

		public override int GetDataType() { return 20334; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "taskId")
			{
				__os__.marshal(taskId);
				return true;
			}
			else if (fieldName == "creator")
			{
				__os__.marshal(creator);
				return true;
			}
			// Names other than taskId and creator return false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "taskId")
			{
				taskId = __os__.unmarshal_int();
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
		/// Defaults render as {GRoomExtraTaskMultiBattleData:{taskId:0,creator:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomExtraTaskMultiBattleData:{");
			sb.Append("taskId:").Append(taskId);
			sb.Append(",creator:").Append(creator);
			sb.Append("}}");
			return sb;
		}
	}

}
}
