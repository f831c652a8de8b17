/*
 * Static wedding helpers that mostly forward to functions of the Lua module FF.WeddingMan through
 * VirtualLuaMan, combine those answers with the friend manager's data, and expose a divorce
 * callback.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public static class WeddingTool
	{
		/// <summary>
		/// 是否有订婚通知
		/// </summary>
		public static bool ceremonyNotify = false;

		public static List<DataFriend> GetSortedFriendList()
		{
			return Bean<FriendMan>.Instance.GetSortedFriendData(CALTAVIA.EFriendSortType.Closeness);
		}

		/// <summary>
		/// 是否有全服订婚通知
		/// </summary>
		[NoToLua]
		public static void IsCeremonyRealNotifyExistAndShow()
		{
			Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.WeddingMan", "IsCeremonyApplyExistAndShow");
		}

		[NoToLua]
		public static bool IsMarried()
		{
			return Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.WeddingMan", "IsMarried");
		}

		[NoToLua]
		public static CALTAVIA.PlayerId GetMate()
		{
			// Falls back to a default PlayerId when Lua returns null or a value that is not a
			// PlayerId.
			object obj = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.WeddingMan", "GetWeddingMate");
			if(obj != null && obj is PlayerId)
				return (PlayerId)obj;

			return new PlayerId();
		}

		[NoToLua]
		public static int GetMateLevel()
		{
			// Returns 0 when not married or when the mate is not found among friends.
			if(IsMarried())
			{
				PlayerId mateId = GetMate();
				DataFriend mateFriend = Bean<CALTAVIA.FriendMan>.Instance.GetFriendByPlayerId(mateId);
				if(mateFriend != null)
					return mateFriend.Level;
			}

			return 0;
		}

		/// <summary>
		/// OnSelfDivorce invokes this callback if one is set; with none set, it does nothing.
		/// </summary>
		public static FFAction OnWeddingDivorce = null;
		public static void OnSelfDivorce()
		{
			if(OnWeddingDivorce != null)
				OnWeddingDivorce();
		}

		[NoToLua]
		public static void ShowWeddingCeremonyList()
		{
			Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.WeddingMan", "ShowWeddingCeremonyList");
		}
    }
}
