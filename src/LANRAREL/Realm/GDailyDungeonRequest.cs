/*
 * Carries a single dailyDungeonId int, which MarshalField and UnmarshalField move through an
 * OctetsStream under that one name, returning false for any other; AppendTo prints it.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GDailyDungeonRequest : MarshalData 
{
	public int dailyDungeonId;

	public GDailyDungeonRequest()
	{
		this.dailyDungeonId = 0;

	}

	public override int  GetDataType()
	{
		return 207;
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "dailyDungeonId") {
			__os__.marshal(this.dailyDungeonId);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "dailyDungeonId") {
			this.dailyDungeonId = __os__.unmarshal_int();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		// Output looks like {GDailyDungeonRequest:{dailyDungeonId:5}} for an id of 5.
		sb.Append("{GDailyDungeonRequest:{");
		sb.Append("dailyDungeonId:").Append(this.dailyDungeonId);
		sb.Append("}}");
		return sb;
	}

};
}
