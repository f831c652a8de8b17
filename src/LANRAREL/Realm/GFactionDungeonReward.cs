/*
 * Holds one reward line with a byte index, a role id, a role name and an int reward, and converts
 * each of them to and from an OctetsStream by field name. AppendTo writes them in the same order
 * as brace text.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
public class GFactionDungeonReward : MarshalData
{
	public byte index=0;
	public long roleid=0;
	public string rolename="";
	public int reward=0;

	public GFactionDungeonReward()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		return 125;
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("index") == 0)
			{
				// index is a byte, so it is written with the byte overload and read back with
				// unmarshal_byte; it can only hold 0 to 255.
				__os__.marshal(index);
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
			if(fieldName.CompareTo("reward") == 0)
			{
				__os__.marshal(reward);
				return true;
			}
		}
		// Null or unknown names return false and write nothing.
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("index") == 0)
			{
				index = __os__.unmarshal_byte();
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
			if(fieldName.CompareTo("reward") == 0)
			{
				reward = __os__.unmarshal_int();
				return true;
			}
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GFactionDungeonReward:{");
		sb.Append("index:").Append(index);
		sb.Append(",roleid:").Append(roleid);
		// Only the string field goes through AppendEx; the numeric fields use plain Append.
		sb.Append(",rolename:").AppendEx(rolename);
		sb.Append(",reward:").Append(reward);
		sb.Append("}}");
		return sb;
	}

}
}
