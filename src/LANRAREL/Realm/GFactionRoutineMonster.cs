/*
 * Describes one monster by an int id with two long hit-point values, and marshals or unmarshals
 * each of the three fields on an OctetsStream by name.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFactionRoutineMonster : LANRAREL.Common.MarshalData
	{
		public int id = 0;
		/// <summary>
		/// remain_hp and max_hp are independent fields; nothing here ties one to the other.
		/// </summary>
		public long remain_hp = 0L;
		public long max_hp = 0L;
		public GFactionRoutineMonster()
		{
		}

		public override int GetDataType() 
		{
			return 154;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "id")
			{
				__os__.marshal(id);
				return true;
			}
		if (fieldName == "remain_hp")
			{
				__os__.marshal(remain_hp);
				return true;
			}
		if (fieldName == "max_hp")
			{
				__os__.marshal(max_hp);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "id")
			{
				id = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "remain_hp")
			{
				remain_hp = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "max_hp")
			{
				max_hp = __os__.unmarshal_long();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// With id 7, remain_hp 40 and max_hp 100, this prints
			// {GFactionRoutineMonster:{id:7,remain_hp:40,max_hp:100}}.
			sb.Append("{GFactionRoutineMonster:{");
			sb.Append("id:").Append(id);
			sb.Append(",remain_hp:").Append(remain_hp);
			sb.Append(",max_hp:").Append(max_hp);
			sb.Append("}}");
			return sb;
		}

	}

}
