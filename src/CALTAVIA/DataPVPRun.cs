// ______PVP玩家数据_____
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA
{
	public class DataPVPRun
	{
		//战斗信息
		public FightRoleInfo attackerFightRoleInfo;
		public FightRoleInfo defenderFightRoleInfo;

		public List<FightRoleInfo> attackerFightRoleInfos = new List<FightRoleInfo>();
		public List<FightRoleInfo> defenderFightRoleInfos = new List<FightRoleInfo>();

		//清除数据
		public void Clear()
		{
			this.attackerFightRoleInfo = null;
			this.defenderFightRoleInfo = null;
			// The lists are emptied in place rather than replaced, so anyone holding the same list
			// objects also sees them empty.
			this.attackerFightRoleInfos.Clear();
			this.defenderFightRoleInfos.Clear();
		}
	}
}
