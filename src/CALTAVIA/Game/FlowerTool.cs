/*
 * Connects the flower and friend-gift features to Lua: each method forwards its arguments to, or
 * reads a number from, a static function on a Lua table. Init subscribes once to the friend
 * manager's flower-data event. From then on, every received payload goes to both the flower side
 * and the gift side.
 */
using Client;

namespace CALTAVIA.Game
{
	public static class FlowerTool
	{
		/// <summary>
		/// Keeps Init from adding the handler twice. Without it, repeated Init calls would deliver
		/// each payload more than once.
		/// </summary>
		private static bool _inited = false;

		public static void Init()
		{
			if (!_inited)
			{
				_inited = true;

				Bean<FriendMan>.Instance.OnFlowerDataRecv += OnRecvFullFlowerData;
			}
		}

		public static void OnRecvFullFlowerData(TaskFriendDataGet.Result data)
		{
			// The same payload goes to the flower side first, then to the gift side.
			Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.FlowerMan", "OnRecvFullFlowerData", data);
			Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.FriendGiftMan", "OnRecvFullGiftData", data);
		}

		public static int GetTotalReceivedFlowerCount()
		{
			// The number Lua returns is cast to int, which drops any fractional part.
			return (int)Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("CALTAVIA.FlowerMan", "GetTotalReceivedFlowerCount");
		}

		[NoToLua]
		public static int GetTotalReceivedGiftCloseness()
		{
			return (int)Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("CALTAVIA.FriendGiftMan", "GetTotalReceivedGiftCloseness");
		}

		public static void ShowSendFlowerWindow(PlayerId playerId, HeroIconViewData playerIconData, 
			DataRemotePlayerTroop troopInfo)
		{
			Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.FlowerMan", "ShowSendFlowerWindow", playerId, playerIconData, troopInfo);
		}

		public static void ShowSendGiftWindow(PlayerId playerId, HeroIconViewData playerIconData, DataRemotePlayerTroop troopInfo)
		{
			Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.FriendGiftMan", "ShowSendGiftWindow", playerId, playerIconData, troopInfo);
		}

		public static void RequestSimpleRoleInfo(PlayerId playerId)
		{
			// The reply arrives later in OnRequestSimpleRoleInfoSuccess, which forwards it to Lua.
			Bean<RemotePlayerMan>.Instance.RequestSimplePlayerData(playerId, OnRequestSimpleRoleInfoSuccess);
		}

		private static void OnRequestSimpleRoleInfoSuccess(DataRemotePlayer simpleRoleInfo)
		{
			// A null reply is ignored, so Lua receives no call.
			if (simpleRoleInfo != null)
			{
				var iconData = new HeroIconViewData(simpleRoleInfo);
				Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.FlowerMan", "OnRequestSimpleRoleInfoSuccess", simpleRoleInfo.PlayerId, iconData, simpleRoleInfo.PlayerName);
			}
		}

		public static void ShowMyReceivedFlowerHistories()
		{
			Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.FlowerMan", "ShowHistory", -1L);
		}

		public static void ShowMyReceivedGiftHistories()
		{
			Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.FriendGiftMan", "ShowHistory");
		}

		public static Client.PlayerInfo GetHostPlayerInfo()
		{
			return Client.PlayerInfoManager.Instance.GetHostPlayerInfo();
		}
	}
}
