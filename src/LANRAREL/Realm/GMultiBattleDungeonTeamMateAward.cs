/*
 * Describes one bonus entry for a role: a server id, a role id, and a bonus type, id and count,
 * all as a MarshalData. Each field is written and read by name in matching branches, and AppendTo
 * prints all five inside braces in declaration order.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class GMultiBattleDungeonTeamMateAward : MarshalData {
	public int serverId = 0;
	/// <summary>
	/// roleId is the only 64-bit field here; the other four are ints. Its writer and reader must
	/// stay long on both sides.
	/// </summary>
	public long roleId = 0;
	public int bonusType = 0;
	public int bonusId = 0;
	public int bonusCount = 0;

	public GMultiBattleDungeonTeamMateAward () {
	}

	public override int GetDataType() 
	{
		// Type code 20109.
		return 20109;
	}

	protected override bool MarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "serverId") {
			__os__.marshal (serverId);
			return true;
		}
		else if (fieldName == "roleId") {
			__os__.marshal (roleId);
			return true;
		}
		else if (fieldName == "bonusType") {
			__os__.marshal (bonusType);
			return true;
		}
		else if (fieldName == "bonusId") {
			__os__.marshal (bonusId);
			return true;
		}
		else if (fieldName == "bonusCount") {
			__os__.marshal (bonusCount);
			return true;
		}
		// Unknown names return false without writing anything.
		return false;
	}

	protected override bool UnmarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "serverId") {
			serverId = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "roleId") {
			// Must read a long, matching the long written for roleId; an int read here would
			// misalign every field read after it.
			roleId = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "bonusType") {
			bonusType = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "bonusId") {
			bonusId = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "bonusCount") {
			bonusCount = __os__.unmarshal_int();
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo (System.Text.StringBuilder sb)
	{
		sb.Append("{GMultiBattleDungeonTeamMateAward:{");
		sb.Append("serverId:").Append(serverId);
		sb.Append(",roleId:").Append(roleId);
		sb.Append(",bonusType:").Append(bonusType);
		sb.Append(",bonusId:").Append(bonusId);
		sb.Append(",bonusCount:").Append(bonusCount);
		sb.Append("}}");
		return sb;
	}

}

}
