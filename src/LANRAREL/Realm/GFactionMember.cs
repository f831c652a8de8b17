/*
 * Holds one member's role id, a nested GSimpleRoleInfo, two timestamps, rank and contribution
 * numbers, remarks, an assist counter and an online flag, and moves each of them through an
 * OctetsStream by field name. MarshalField and UnmarshalField mirror each other field for field.
 * They use the long, int, string, bool or nested-object call that matches each field's C# type.
 * AppendTo prints every field in declaration order, and info is printed through its own
 * MarshalData text.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
public class GFactionMember : MarshalData
{
	/* 成员角色id */
	public long roleid=0;
	/* 基本角色信息 */
	public GSimpleRoleInfo info=new GSimpleRoleInfo();
	/* 上次加入帮派的时间 */
	public long last_join_time=0;
	/* 租赁开始时间 */
	public long hireOutStartTime=0;
	/* 帮派等级 */
	public int hierarchy=0;
	/* 帮贡 */
	public int contribute_value=0;
	/* 帮贡等级 */
	public int contribute_level=0;
	/* 备注 */
	public string remarks="";
	/* 被帮助次数 */
	public int be_assisted_count=0;
	/* 是否在线 */
	public bool online=false;

	public GFactionMember()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		// A fixed number for this type, returned regardless of field values.
		return 91;
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("roleid") == 0)
			{
				__os__.marshal(roleid);
				return true;
			}
			if(fieldName.CompareTo("info") == 0)
			{
				// The nested info is written whole in one call, not field by field here.
				__os__.marshal(info);
				return true;
			}
			if(fieldName.CompareTo("last_join_time") == 0)
			{
				__os__.marshal(last_join_time);
				return true;
			}
			if(fieldName.CompareTo("hireOutStartTime") == 0)
			{
				__os__.marshal(hireOutStartTime);
				return true;
			}
			if(fieldName.CompareTo("hierarchy") == 0)
			{
				__os__.marshal(hierarchy);
				return true;
			}
			if(fieldName.CompareTo("contribute_value") == 0)
			{
				__os__.marshal(contribute_value);
				return true;
			}
			if(fieldName.CompareTo("contribute_level") == 0)
			{
				__os__.marshal(contribute_level);
				return true;
			}
			if(fieldName.CompareTo("remarks") == 0)
			{
				__os__.marshal(remarks);
				return true;
			}
			if(fieldName.CompareTo("be_assisted_count") == 0)
			{
				__os__.marshal(be_assisted_count);
				return true;
			}
			if(fieldName.CompareTo("online") == 0)
			{
				// online goes through the bool overload, paired with unmarshal_bool on read.
				__os__.marshal(online);
				return true;
			}
		}
		// Null or unrecognized names fall through to false.
		return false;
	}

	/// <summary>
	/// Each call reads exactly one value for the named field, so callers must request the names in
	/// the order they were written.
	/// </summary>
	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("roleid") == 0)
			{
				roleid = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("info") == 0)
			{
				// The current info object is passed in, and the returned reference, cast back,
				// replaces the field.
				info = (GSimpleRoleInfo)__os__.unmarshal(info);
				return true;
			}
			if(fieldName.CompareTo("last_join_time") == 0)
			{
				last_join_time = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("hireOutStartTime") == 0)
			{
				hireOutStartTime = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("hierarchy") == 0)
			{
				hierarchy = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("contribute_value") == 0)
			{
				contribute_value = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("contribute_level") == 0)
			{
				contribute_level = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("remarks") == 0)
			{
				remarks = __os__.unmarshal_String();
				return true;
			}
			if(fieldName.CompareTo("be_assisted_count") == 0)
			{
				be_assisted_count = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("online") == 0)
			{
				online = __os__.unmarshal_bool();
				return true;
			}
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GFactionMember:{");
		sb.Append("roleid:").Append(roleid);
		// The cast binds the call to the AppendEx overload that takes MarshalData.
		sb.Append(",info:").AppendEx((MarshalData)info);
		sb.Append(",last_join_time:").Append(last_join_time);
		sb.Append(",hireOutStartTime:").Append(hireOutStartTime);
		sb.Append(",hierarchy:").Append(hierarchy);
		sb.Append(",contribute_value:").Append(contribute_value);
		sb.Append(",contribute_level:").Append(contribute_level);
		sb.Append(",remarks:").AppendEx(remarks);
		sb.Append(",be_assisted_count:").Append(be_assisted_count);
		// Append of a bool prints True or False.
		sb.Append(",online:").Append(online);
		sb.Append("}}");
		return sb;
	}

}
}
