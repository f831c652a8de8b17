/*
 * Records one routine dungeon event as ten flat fields: chapter and dungeon ids, a combat
 * timestamp, three role id and role name pairs for the contributed, fatal and combating roles, and
 * a progress value. MarshalField and UnmarshalField compare the requested name against each field
 * in turn and write or read it with the matching typed call: ints with marshal and unmarshal_int,
 * longs with unmarshal_long, and names with unmarshal_String. No field is a collection or a nested
 * object, so every value takes a single read or write. AppendTo writes all ten fields in
 * declaration order.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFactionRoutineDungeonHistory : LANRAREL.Common.MarshalData
	{
		public int chapter_id = 0;
		public int dungeon_id = 0;
		/// <summary>
		/// Read back with unmarshal_long, so the writer and reader must agree on the long width for
		/// this field.
		/// </summary>
		public long combated_time = 0L;
		public long contributed_roleid = 0L;
		/// <summary>
		/// Each role id has a name stored beside it, but the two are marshalled as separate fields,
		/// so a caller can request one without the other.
		/// </summary>
		public string contributed_rolename = "";
		public long fatal_roleid = 0L;
		public string fatal_rolename = "";
		public long combating_roleid = 0L;
		public string combating_rolename = "";
		public int progress = 0;
		public GFactionRoutineDungeonHistory()
		{
		}

		public override int GetDataType() 
		{
			return 155;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapter_id")
			{
				__os__.marshal(chapter_id);
				return true;
			}
		if (fieldName == "dungeon_id")
			{
				__os__.marshal(dungeon_id);
				return true;
			}
		if (fieldName == "combated_time")
			{
				__os__.marshal(combated_time);
				return true;
			}
		if (fieldName == "contributed_roleid")
			{
				__os__.marshal(contributed_roleid);
				return true;
			}
		if (fieldName == "contributed_rolename")
			{
				__os__.marshal(contributed_rolename);
				return true;
			}
		if (fieldName == "fatal_roleid")
			{
				__os__.marshal(fatal_roleid);
				return true;
			}
		if (fieldName == "fatal_rolename")
			{
				__os__.marshal(fatal_rolename);
				return true;
			}
		if (fieldName == "combating_roleid")
			{
				__os__.marshal(combating_roleid);
				return true;
			}
		if (fieldName == "combating_rolename")
			{
				__os__.marshal(combating_rolename);
				return true;
			}
		if (fieldName == "progress")
			{
				__os__.marshal(progress);
				return true;
			}
			// Names outside these ten return false and write nothing.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapter_id")
			{
				chapter_id = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "dungeon_id")
			{
				dungeon_id = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "combated_time")
			{
				combated_time = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "contributed_roleid")
			{
				contributed_roleid = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "contributed_rolename")
			{
				contributed_rolename = __os__.unmarshal_String();
				return true;
			}
		if (fieldName == "fatal_roleid")
			{
				fatal_roleid = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "fatal_rolename")
			{
				fatal_rolename = __os__.unmarshal_String();
				return true;
			}
		if (fieldName == "combating_roleid")
			{
				combating_roleid = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "combating_rolename")
			{
				combating_rolename = __os__.unmarshal_String();
				return true;
			}
		if (fieldName == "progress")
			{
				progress = __os__.unmarshal_int();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// Strings pass through AppendEx while numbers are appended directly, giving text such
			// as ...,fatal_roleid:42,fatal_rolename:...,progress:3}}.
			sb.Append("{GFactionRoutineDungeonHistory:{");
			sb.Append("chapter_id:").Append(chapter_id);
			sb.Append(",dungeon_id:").Append(dungeon_id);
			sb.Append(",combated_time:").Append(combated_time);
			sb.Append(",contributed_roleid:").Append(contributed_roleid);
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",contributed_rolename:"), contributed_rolename);
			sb.Append(",fatal_roleid:").Append(fatal_roleid);
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",fatal_rolename:"), fatal_rolename);
			sb.Append(",combating_roleid:").Append(combating_roleid);
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",combating_rolename:"), combating_rolename);
			sb.Append(",progress:").Append(progress);
			sb.Append("}}");
			return sb;
		}

	}

}
