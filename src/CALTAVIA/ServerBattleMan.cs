/*
 * Forwards challenge-count changes and the main-town report check to the Lua module
 * "FF.ServerBattleMan". It also turns a remote role's info into extended troop data and picks the
 * lead hero from it.
 */
namespace CALTAVIA
{
	public class ServerBattleMan : Bean<ServerBattleMan>
	{
		public System.Action<int> OnBuyBattleCountChanged;

		public void IncreaseChallengeCount(int countToUse)
		{
			Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ServerBattleMan", "AddChallengeCount", countToUse);
		}

		public bool CanShowReportInMainTown()
		{
			return Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.ServerBattleMan", "CanShowReportInMainTown");
		}

		public DataHero GetLeaderHero(LANRAREL.Realm.GRoleInfo roleInfo)
		{
            DataRemotePlayerExtendedTroop data = NetDataUtil.ToDataRemotePlayerExtendedTroop(roleInfo);
			if (data != null)
			{
				int heroCount = data.Heroes.Length;
				for (int i = 0; i < heroCount; i++)
				{
					// Returns the first non-null hero whose troopIndex is 1. Heroes are scanned in
					// array order. The result is null when the conversion yields no data or no
					// hero sits in slot 1.
					if (data.Heroes[i] != null && data.Heroes[i].troopIndex == 1)
					{
						return data.Heroes[i];
					}
				}
			}
			return null;
		}
	}
}
