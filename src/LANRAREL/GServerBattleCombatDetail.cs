/*
 * Records one combat entry as a 64-bit time, a name string and an int brokenWear, each serialized
 * by field name through an OctetsStream, with AppendTo giving a text form.
 */
using System;
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GServerBattleCombatDetail : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// time is a long and is read back with unmarshal_long.
		/// </summary>
		public long time = 0;
		/// <summary>
		/// Starts as an empty string and is written with the string overload of marshal.
		/// </summary>
		public String name = "";
		public int brokenWear = 0;
		public GServerBattleCombatDetail()
		{
		}

		public override int GetDataType() { return 22514; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "time")
			{
				__os__.marshal(time);
				return true;
			}
			else if (fieldName == "name")
			{
				__os__.marshal(name);
				return true;
			}
			else if (fieldName == "brokenWear")
			{
				__os__.marshal(brokenWear);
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
			else if (fieldName == "name")
			{
				// unmarshal_String replaces the whole name with the decoded value.
				name = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "brokenWear")
			{
				brokenWear = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GServerBattleCombatDetail:{");
			sb.Append("time:").Append(time);
			// The string goes through AppendEx, while the numeric fields use plain Append.
			sb.Append(",name:").AppendEx(name);
			sb.Append(",brokenWear:").Append(brokenWear);
			sb.Append("}}");
			return sb;
		}
	}

}
}
