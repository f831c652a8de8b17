/*
 * Describes a team with its ids, faction name, level and rank, plus a list of
 * GFactionCrystalTransportTeamMember entries, and moves it through an OctetsStream one named field
 * at a time. Each scalar field maps to one marshal or unmarshal call of its C# type. The members
 * list is written as a compact count followed by each member marshaled as a nested MarshalData. On
 * read, every member is a fresh instance filled from the stream and the list is rebuilt from
 * scratch. AppendTo prints the fields in declaration order and hands each member to AppendEx.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
public class GFactionCrystalTransportTeam : MarshalData
{
	public long team_id=0;
	public long owner_id=0;
	public long faction_id=0;
	public string faction_name="";
	public int faction_level=0;
	public int faction_rank=0;
	public List<GFactionCrystalTransportTeamMember> members=new List<GFactionCrystalTransportTeamMember>();

	public GFactionCrystalTransportTeam()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		return 133;
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("team_id") == 0)
			{
				__os__.marshal(team_id);
				return true;
			}
			if(fieldName.CompareTo("owner_id") == 0)
			{
				__os__.marshal(owner_id);
				return true;
			}
			if(fieldName.CompareTo("faction_id") == 0)
			{
				__os__.marshal(faction_id);
				return true;
			}
			if(fieldName.CompareTo("faction_name") == 0)
			{
				__os__.marshal(faction_name);
				return true;
			}
			if(fieldName.CompareTo("faction_level") == 0)
			{
				__os__.marshal(faction_level);
				return true;
			}
			if(fieldName.CompareTo("faction_rank") == 0)
			{
				__os__.marshal(faction_rank);
				return true;
			}
			if(fieldName.CompareTo("members") == 0)
			{
				// A null members list is written as count 0 and comes back as an empty list.
				if(members != null)
				{
					__os__.compact_uint32((uint)members.Count);
					for(int __i0=0; __i0<members.Count; ++__i0)
					{
						__os__.marshal(members[__i0]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
		}
		// Unknown or null names fall through to false.
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("team_id") == 0)
			{
				team_id = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("owner_id") == 0)
			{
				owner_id = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("faction_id") == 0)
			{
				faction_id = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("faction_name") == 0)
			{
				faction_name = __os__.unmarshal_String();
				return true;
			}
			if(fieldName.CompareTo("faction_level") == 0)
			{
				faction_level = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("faction_rank") == 0)
			{
				faction_rank = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("members") == 0)
			{
				uint __size0 = __os__.uncompact_uint32();
				// The old list is dropped and a new one is sized from the count read; a count
				// above int.MaxValue turns negative in the cast and the constructor throws.
				members = new List<GFactionCrystalTransportTeamMember>((int)__size0);
				for(uint __i0=0; __i0<__size0; __i0++)
				{
					// Each member starts as a new instance passed to unmarshal; the returned
					// object, cast back, is what gets stored.
					GFactionCrystalTransportTeamMember __v0 = new GFactionCrystalTransportTeamMember();
					__v0 = (GFactionCrystalTransportTeamMember)__os__.unmarshal((MarshalData)__v0);
					members.Add(__v0);
				}
				return true;
			}
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GFactionCrystalTransportTeam:{");
		sb.Append("team_id:").Append(team_id);
		sb.Append(",owner_id:").Append(owner_id);
		sb.Append(",faction_id:").Append(faction_id);
		sb.Append(",faction_name:").AppendEx(faction_name);
		sb.Append(",faction_level:").Append(faction_level);
		sb.Append(",faction_rank:").Append(faction_rank);
		sb.Append(",members:");
		if(members != null)
		{
			sb.Append('[');
			for(int __i0=0; __i0<members.Count; ++__i0)
			{
				if(__i0 != 0) sb.Append(',');
				// Members are comma separated with no leading comma, so two members print as
				// [a,b].
				sb.AppendEx(members[__i0]);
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
