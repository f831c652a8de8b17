/*
 * Exposes the static helpers of CALTAVIA.Game.RemotePlayerTool to Lua as FF.Game.RemotePlayerTool,
 * with functions only and no fields. Each wrapper checks how many arguments Lua passed and
 * converts them from the stack starting at slot 1. It then forwards them to the static method of
 * the same name, pushes any result and returns the number of values it left. ShowInfo has two C#
 * overloads. The plain ShowInfo entry picks one by argument count, while the two suffixed entries
 * each call one overload directly. New always raises a Lua error, so scripts cannot construct an
 * instance through this library.
 */
using LuaInterface;
using System;

public class FF_Game_RemotePlayerToolWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ViewPlayer", ViewPlayer),
			new LuaMethod("GetOnlineStatusText", GetOnlineStatusText),
			new LuaMethod("GetRemoteNameAbbr", GetRemoteNameAbbr),
			new LuaMethod("GetRemoteNameFull", GetRemoteNameFull),
			new LuaMethod("GetShowTimeStr", GetShowTimeStr),
			new LuaMethod("ExtractClientPlayerInfo", ExtractClientPlayerInfo),
			new LuaMethod("ViewMainHero", ViewMainHero),
			new LuaMethod("ShowInfo", ShowInfo),
			new LuaMethod("ShowInfo__PlayerId_CmdID", ShowInfo__PlayerId_CmdID),
			new LuaMethod("ShowInfo__Int64_Int32_CmdID", ShowInfo__Int64_Int32_CmdID),
			new LuaMethod("New", _CreateFF_Game_RemotePlayerTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only the function table is passed here: no type, field table or base type.
		LuaScriptMgr.RegisterLib(L, "FF.Game.RemotePlayerTool", regs);
	}

	static Type classType = typeof(CALTAVIA.Game.RemotePlayerTool);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_RemotePlayerTool(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.RemotePlayerTool class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ViewPlayer(IntPtr L)
	{
		// Expects exactly one argument, read with the dedicated PlayerId reader.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
		CALTAVIA.Game.RemotePlayerTool.ViewPlayer(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOnlineStatusText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// Read with GetLong rather than GetNumber, whose double result cannot hold every 64-bit
		// integer exactly; for example, 2^53+1 is not representable.
		long arg1 = LuaScriptMgr.GetLong(L, 2);
		string o = CALTAVIA.Game.RemotePlayerTool.GetOnlineStatusText(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRemoteNameAbbr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 must hold a wrapped object usable as IRemoteName; GetRemoteNameFull reads its
		// argument the same way.
		CALTAVIA.IRemoteName arg0 = (CALTAVIA.IRemoteName)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.IRemoteName));
		string o = CALTAVIA.Game.RemotePlayerTool.GetRemoteNameAbbr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRemoteNameFull(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.IRemoteName arg0 = (CALTAVIA.IRemoteName)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.IRemoteName));
		string o = CALTAVIA.Game.RemotePlayerTool.GetRemoteNameFull(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShowTimeStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.Game.RemotePlayerTool.GetShowTimeStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExtractClientPlayerInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataRemotePlayer arg0 = (CALTAVIA.DataRemotePlayer)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataRemotePlayer));
		// The result is pushed with PushObject, as is ViewMainHero's HeroIconViewData.
		Client.PlayerInfo o = CALTAVIA.Game.RemotePlayerTool.ExtractClientPlayerInfo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ViewMainHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataRemotePlayer arg0 = (CALTAVIA.DataRemotePlayer)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataRemotePlayer));
		CALTAVIA.HeroIconViewData o = CALTAVIA.Game.RemotePlayerTool.ViewMainHero(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowInfo__PlayerId_CmdID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
		// CmdID crosses from Lua as a number: the double is cast to int and then to the enum, so
		// 7.0 maps to the enum value 7.
		CALTAVIA.CmdID arg1 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.RemotePlayerTool.ShowInfo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowInfo(IntPtr L)
	{
		// The overload is chosen by stack size. Two arguments select ShowInfo(PlayerId, CmdID) and
		// three select ShowInfo(long, int, CmdID); for example, ShowInfo(pid, cmd) takes the first
		// branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
			CALTAVIA.CmdID arg1 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Game.RemotePlayerTool.ShowInfo(arg0, arg1);
			return 0;
		}
		else if (count == 3)
		{
			long arg0 = LuaScriptMgr.GetLong(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.CmdID arg2 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.Game.RemotePlayerTool.ShowInfo(arg0, arg1, arg2);
			return 0;
		}

		// Any other count, including zero, ends here with an error.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.RemotePlayerTool.ShowInfo");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowInfo__Int64_Int32_CmdID(IntPtr L)
	{
		// Performs the same conversion as the three-argument branch of ShowInfo, but is reached by
		// name, so scripts can pick this overload explicitly.
		LuaScriptMgr.CheckArgsCount(L, 3);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.CmdID arg2 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.RemotePlayerTool.ShowInfo(arg0, arg1, arg2);
		return 0;
	}
}
