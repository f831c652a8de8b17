/*
 * Plain data record, not a protocol message. It holds three ints: a bonus type, a bonus id and a
 * bonus count. Its text form carries no type or serial, and it reports its data type through
 * GetDataType.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RewardDetail : MarshalData
{

	
	public int bonusType = 0;
	public int bonusId = 0;
	public int bonusCount = 0;

	public RewardDetail()
	{
	}
	/// <summary>
	/// Returns the same constant for every instance, whatever the field values.
	/// </summary>
	public override int GetDataType()
	{
		return 112;
	}

	/// <summary>
	/// Each of the three int fields has its own branch. An unknown name returns false without
	/// writing.
	/// </summary>
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "bonusType")
		{
			__os__.marshal(bonusType);
			return true;
		}
		else if (fieldName == "bonusId")
		{
			__os__.marshal(bonusId);
			return true;
		}
		else if (fieldName == "bonusCount")
		{
			__os__.marshal(bonusCount);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "bonusType")
		{
			bonusType = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "bonusId")
		{
			bonusId = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "bonusCount")
		{
			bonusCount = __os__.unmarshal_int();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RewardDetail:{");
		// All three fields are plain ints, so they are appended directly, e.g.
		// "{RewardDetail:{bonusType:1,bonusId:2,bonusCount:3}}".
		sb.Append("bonusType:").Append(bonusType);
		sb.Append(",bonusId:").Append(bonusId);
		sb.Append(",bonusCount:").Append(bonusCount);
		sb.Append("}}");
		return sb;
	}
}
}
