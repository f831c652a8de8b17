/*
 * Holds one team slot made of an int position, an int cargo_color and a nested GSimpleRoleInfo,
 * converted field by field through an OctetsStream and printed by AppendTo. It is the element type
 * of the members list in GFactionCrystalTransportTeam.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
public class GFactionCrystalTransportTeamMember : MarshalData
{
	public int position=0;
	public int cargo_color=0;
	public GSimpleRoleInfo info=new GSimpleRoleInfo();

	public GFactionCrystalTransportTeamMember()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		return 132;
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("position") == 0)
			{
				__os__.marshal(position);
				return true;
			}
			if(fieldName.CompareTo("cargo_color") == 0)
			{
				__os__.marshal(cargo_color);
				return true;
			}
			if(fieldName.CompareTo("info") == 0)
			{
				__os__.marshal(info);
				return true;
			}
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("position") == 0)
			{
				position = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("cargo_color") == 0)
			{
				cargo_color = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("info") == 0)
			{
				// The current info object is passed in, and the reference unmarshal returns
				// replaces the field.
				info = (GSimpleRoleInfo)__os__.unmarshal(info);
				return true;
			}
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GFactionCrystalTransportTeamMember:{");
		sb.Append("position:").Append(position);
		sb.Append(",cargo_color:").Append(cargo_color);
		// The cast makes the call bind to an AppendEx overload that takes MarshalData.
		sb.Append(",info:").AppendEx((MarshalData)info);
		sb.Append("}}");
		return sb;
	}

}
}
