/*
 * Pairs a long damage value with a list of GFactionRoutineMonster entries and serializes both
 * through an OctetsStream by field name. The list uses the same count-then-elements layout as the
 * other monster list here, with a null list sent as count 0. Unmarshalling replaces the list with
 * freshly read monsters.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFactionRoutineDungeonRequest : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// Declared long and read with unmarshal_long, so values beyond the int range round-trip
		/// intact.
		/// </summary>
		public long damage = 0L;
		public List<GFactionRoutineMonster> monsters = new List<GFactionRoutineMonster>();
		public GFactionRoutineDungeonRequest()
		{
		}

		public override int GetDataType() 
		{
			return 217;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "damage")
			{
				__os__.marshal(damage);
				return true;
			}
		if (fieldName == "monsters")
			{
				if (monsters != null)
				{
					__os__.compact_uint32((uint)monsters.Count);
					for (int i = 0; i < monsters.Count; ++i)
					{
						__os__.marshal(monsters[i]);
					}
				}else{
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "damage")
			{
				damage = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "monsters")
			{
				uint count = __os__.uncompact_uint32();
				// Capacity is set from the count that was read, so 3 monsters give a list sized
				// for 3 before any element is read.
				monsters = new List<GFactionRoutineMonster>((int)count);
				for (uint i = 0; i < count; ++i)
				{
					GFactionRoutineMonster v = new GFactionRoutineMonster();
					v = (GFactionRoutineMonster)__os__.unmarshal(v);
					monsters.Add(v);
				}
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GFactionRoutineDungeonRequest:{");
			sb.Append("damage:").Append(damage);
			sb.Append(",monsters:");
			// Null prints as null and an empty list as [], even though both marshal the same way.
			if (monsters != null)
			{
				sb.Append('[');
				for (int i = 0; i < monsters.Count; ++i)
				{
					if (i != 0) sb.Append(',');
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, monsters[i]);
				}
				sb.Append("]");
			}else{
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}

	}

}
