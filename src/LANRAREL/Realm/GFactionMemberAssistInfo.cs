/*
 * Holds an assist record with a last assist time, a role id and name, and an int index. Each field
 * converts to and from an OctetsStream by name, and AppendTo prints them in declaration order.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
public class GFactionMemberAssistInfo : MarshalData
{
	public long last_faction_training_assist_time=0;
	public long roleid=0;
	public string rolename="";
	/// <summary>
	/// Unlike the byte index of GFactionDungeonReward, this index is a full int and uses int
	/// marshaling.
	/// </summary>
	public int index=0;

	public GFactionMemberAssistInfo()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		return 104;
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("last_faction_training_assist_time") == 0)
			{
				__os__.marshal(last_faction_training_assist_time);
				return true;
			}
			if(fieldName.CompareTo("roleid") == 0)
			{
				__os__.marshal(roleid);
				return true;
			}
			if(fieldName.CompareTo("rolename") == 0)
			{
				__os__.marshal(rolename);
				return true;
			}
			if(fieldName.CompareTo("index") == 0)
			{
				__os__.marshal(index);
				return true;
			}
		}
		// Returning false tells the caller that the name was null or matched none of the four
		// fields.
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("last_faction_training_assist_time") == 0)
			{
				last_faction_training_assist_time = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("roleid") == 0)
			{
				roleid = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("rolename") == 0)
			{
				rolename = __os__.unmarshal_String();
				return true;
			}
			if(fieldName.CompareTo("index") == 0)
			{
				index = __os__.unmarshal_int();
				// The int read here must pair with the int write in MarshalField, or every later
				// field would be read from the wrong offset.
				return true;
			}
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GFactionMemberAssistInfo:{");
		sb.Append("last_faction_training_assist_time:").Append(last_faction_training_assist_time);
		sb.Append(",roleid:").Append(roleid);
		sb.Append(",rolename:").AppendEx(rolename);
		sb.Append(",index:").Append(index);
		sb.Append("}}");
		return sb;
	}

}
}
