/*
 * Holds a chapter id together with a list of GFactionRoutineMonster entries and serializes them
 * through an OctetsStream by field name. The monster list is written as a compact unsigned count
 * followed by each monster as a nested object. It is read back by allocating a list of that
 * capacity and unmarshalling the same number of fresh monsters. AppendTo prints the chapter and
 * the bracketed monster list.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFactionRoutineDungeonEnterResponse : LANRAREL.Common.MarshalData
	{
		public int chapterId = 0;
		public List<GFactionRoutineMonster> monsters = new List<GFactionRoutineMonster>();
		public GFactionRoutineDungeonEnterResponse()
		{
		}

		public override int GetDataType() 
		{
			return 218;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapterId")
			{
				__os__.marshal(chapterId);
				return true;
			}
		if (fieldName == "monsters")
			{
				// Null and empty lists both go out as count 0, so the receiving side always gets a
				// list, never null.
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
			if (fieldName == "chapterId")
			{
				chapterId = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "monsters")
			{
				// The new list replaces the old one entirely; with count 0 the loop does not run
				// and the result is an empty list.
				uint count = __os__.uncompact_uint32();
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
			sb.Append("{GFactionRoutineDungeonEnterResponse:{");
			sb.Append("chapterId:").Append(chapterId);
			sb.Append(",monsters:");
			// A null list prints as null and an empty one as [].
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
