/*
 * Exposes the server battle manager to Lua as FF.ServerBattleMan, registered with
 * Bean<ServerBattleMan> as its base type. Methods read the instance from stack slot 1 and their
 * arguments from the slots after it, then push at most one result. The OnBuyBattleCountChanged
 * field has both a getter and a setter. The setter can take either an existing Action<int> or a
 * Lua function, which it wraps in a C# delegate.
 */
using System;
using LuaInterface;

public class FF_ServerBattleManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] m =
		{
			new LuaMethod("IncreaseChallengeCount", IncreaseChallengeCount),
			new LuaMethod("CanShowReportInMainTown", CanShowReportInMainTown),
			new LuaMethod("GetLeaderHero", GetLeaderHero),
			new LuaMethod("New", _CreateFF_ServerBattleMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] f =
		{
			new LuaField("OnBuyBattleCountChanged", get_OnBuyBattleCountChanged, set_OnBuyBattleCountChanged),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ServerBattleMan", typeof(CALTAVIA.ServerBattleMan), m, f, typeof(CALTAVIA.Bean<CALTAVIA.ServerBattleMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ServerBattleMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ServerBattleMan obj = new CALTAVIA.ServerBattleMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ServerBattleMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Defines the type.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ServerBattleMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnBuyBattleCountChanged(IntPtr L)
	{
		// The owning instance sits in stack slot 1; a null result is reported through
		// NilTargetError before the delegate is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ServerBattleMan obj = (CALTAVIA.ServerBattleMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnBuyBattleCountChanged");

		// The delegate is cast to Delegate so Push takes its delegate overload.
		LuaScriptMgr.Push(L, (Delegate)obj.OnBuyBattleCountChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnBuyBattleCountChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ServerBattleMan obj = (CALTAVIA.ServerBattleMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnBuyBattleCountChanged");

		// The new value is read from stack slot 3, and its Lua type decides how it is converted.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// A value that is not a Lua function is converted directly to Action<int> by
			// GetNetObject.
			obj.OnBuyBattleCountChanged = (System.Action<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.Int32>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// A Lua function is wrapped so that each C# invocation pushes the int argument and
			// calls the function with exactly one argument; BeginPCall and EndPCall bracket every
			// call using the top index that BeginPCall returns.
			obj.OnBuyBattleCountChanged = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			}
			;
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IncreaseChallengeCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ServerBattleMan obj = (CALTAVIA.ServerBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerBattleMan");
		// The C# cast truncates toward zero, so a Lua value of 2.7 becomes 2.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.IncreaseChallengeCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanShowReportInMainTown(IntPtr L)
	{
		// Only the instance is expected, so this must be called with a colon and no further
		// arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ServerBattleMan obj = (CALTAVIA.ServerBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerBattleMan");
		System.Boolean o = obj.CanShowReportInMainTown();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLeaderHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ServerBattleMan obj = (CALTAVIA.ServerBattleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ServerBattleMan");
		// The second argument must be a GRoleInfo object; GetNetObject converts it using that
		// type, and the DataHero result is pushed as an object reference.
		LANRAREL.Realm.GRoleInfo arg0 = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GRoleInfo));
		CALTAVIA.DataHero o = obj.GetLeaderHero(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
