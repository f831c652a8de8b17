/*
 * Records a dungeon state: when the last dungeon was created, its id, the role ids that finished
 * it, and a list of GFactionDungeonReward entries. MarshalField and UnmarshalField each handle one
 * named field against an OctetsStream, and return false for unrecognized names. Both lists are
 * written as a compact count followed by their elements. Reading rebuilds both lists from the
 * stream, so an unmarshaled object never keeps earlier contents. AppendTo prints the same fields
 * and shows a null list as null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
public class GFactionDungeon : MarshalData
{
	public long last_dungeon_created_time=0;
	public int dungeon_id=0;
	public List<long> finished_roles=new List<long>();
	public List<GFactionDungeonReward> treasures=new List<GFactionDungeonReward>();

	public GFactionDungeon()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		return 126;
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("last_dungeon_created_time") == 0)
			{
				__os__.marshal(last_dungeon_created_time);
				return true;
			}
			if(fieldName.CompareTo("dungeon_id") == 0)
			{
				__os__.marshal(dungeon_id);
				return true;
			}
			if(fieldName.CompareTo("finished_roles") == 0)
			{
				// Duplicate role ids are written as they stand; nothing here checks that the ids
				// are unique. A null list goes out as count 0.
				if(finished_roles != null)
				{
					__os__.compact_uint32((uint)finished_roles.Count);
					for(int __i0=0; __i0<finished_roles.Count; ++__i0)
					{
						__os__.marshal(finished_roles[__i0]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if(fieldName.CompareTo("treasures") == 0)
			{
				if(treasures != null)
				{
					__os__.compact_uint32((uint)treasures.Count);
					for(int __i0=0; __i0<treasures.Count; ++__i0)
					{
						__os__.marshal(treasures[__i0]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("last_dungeon_created_time") == 0)
			{
				last_dungeon_created_time = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("dungeon_id") == 0)
			{
				dungeon_id = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("finished_roles") == 0)
			{
				uint __size0 = __os__.uncompact_uint32();
				// The capacity comes from the count read; a count of 0 leaves an empty, non-null
				// list.
				finished_roles = new List<long>((int)__size0);
				for(uint __i0=0; __i0<__size0; __i0++)
				{
				    long __v0=0;
					__v0 = __os__.unmarshal_long();
					finished_roles.Add(__v0);
				}
				return true;
			}
			if(fieldName.CompareTo("treasures") == 0)
			{
				uint __size0 = __os__.uncompact_uint32();
				treasures = new List<GFactionDungeonReward>((int)__size0);
				for(uint __i0=0; __i0<__size0; __i0++)
				{
					// Each reward starts as a new instance and is replaced by the object unmarshal
					// returns.
					GFactionDungeonReward __v0 = new GFactionDungeonReward();
					__v0 = (GFactionDungeonReward)__os__.unmarshal((MarshalData)__v0);
					treasures.Add(__v0);
				}
				return true;
			}
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GFactionDungeon:{");
		sb.Append("last_dungeon_created_time:").Append(last_dungeon_created_time);
		sb.Append(",dungeon_id:").Append(dungeon_id);
		sb.Append(",finished_roles:");
		if(finished_roles != null)
		{
			sb.Append('[');
			for(int __i0=0; __i0<finished_roles.Count; ++__i0)
			{
				// With finished_roles holding 11, 12 and 13, the loop prints
				// finished_roles:[11,12,13].
				if(__i0 != 0) sb.Append(',');
				sb.Append(finished_roles[__i0]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",treasures:");
		if(treasures != null)
		{
			sb.Append('[');
			for(int __i0=0; __i0<treasures.Count; ++__i0)
			{
				if(__i0 != 0) sb.Append(',');
				sb.AppendEx(treasures[__i0]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}

}
}
