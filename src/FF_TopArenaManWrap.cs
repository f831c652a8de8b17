/*
 * Exposes CALTAVIA.TopArenaMan to Lua under the library name "FF.TopArenaMan". Register pairs
 * Lua-visible names with static callbacks and hands them to LuaScriptMgr.RegisterLib. Each
 * callback then reads its inputs from the Lua stack, forwards to a TopArenaMan instance and pushes
 * any result back. Methods read the instance from slot 1 and their arguments from slot 2 onward,
 * while property setters take the new value from slot 3. The two event setters accept either a
 * .NET delegate or a Lua function, and a Lua function is wrapped in a C# closure that calls back
 * into Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class FF_TopArenaManWrap
{
	/// <summary>
	/// Cached once per type so that GetClassType can push the same Type object on every call
	/// without repeating typeof.
	/// </summary>
	static Type classType = typeof(CALTAVIA.TopArenaMan);

	/// <summary>
	/// The strings in regs and fields are the keys Lua code indexes, so renaming a string changes
	/// the Lua-side API even though the C# callback stays the same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua's "New" entry maps to _CreateFF_TopArenaMan, and the other entries keep the same
		// name as the instance method they forward to.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnResolveHeroes", OnResolveHeroes),
			new LuaMethod("GetDisplayMltryRankDescFromDisplayMltryRank", GetDisplayMltryRankDescFromDisplayMltryRank),
			new LuaMethod("GetFightFormation", GetFightFormation),
			new LuaMethod("CheckTopArenaRankAwardHasGot", CheckTopArenaRankAwardHasGot),
			new LuaMethod("IsAttackerFormationLegal", IsAttackerFormationLegal),
			new LuaMethod("CopyHero", CopyHero),
			new LuaMethod("GetPlayerFightPower", GetPlayerFightPower),
			new LuaMethod("GetDisplayMltryRankDesc", GetDisplayMltryRankDesc),
			new LuaMethod("CommitTopRankReward", CommitTopRankReward),
			new LuaMethod("IncreaseUsedBattleCount", IncreaseUsedBattleCount),
			new LuaMethod("New", _CreateFF_TopArenaMan),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("GetHeroes", GetHeroes),
			new LuaMethod("GetHeroUuIds", GetHeroUuIds),
			new LuaMethod("InvokeRankGotEvent", InvokeRankGotEvent),
		};

		// Each entry pairs a getter with a setter; the last two pass null as the setter, so no
		// write callback is registered for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnTopArenaRankAwardGotListChanged", get_OnTopArenaRankAwardGotListChanged, set_OnTopArenaRankAwardGotListChanged),
			new LuaField("OnBuyBattleCountChanged", get_OnBuyBattleCountChanged, set_OnBuyBattleCountChanged),
			new LuaField("HistoryHighestMltryRank", get_HistoryHighestMltryRank, set_HistoryHighestMltryRank),
			new LuaField("cacheHeroes", get_cacheHeroes, set_cacheHeroes),
			new LuaField("maxDisplayMltryRank", get_maxDisplayMltryRank, set_maxDisplayMltryRank),
			new LuaField("TodayTopArenaNotifyViewed", get_TodayTopArenaNotifyViewed, set_TodayTopArenaNotifyViewed),
			new LuaField("HistoryHighestDisplayMltryRankDesc", get_HistoryHighestDisplayMltryRankDesc, null),
			new LuaField("MaxDisplayMltryRank", get_MaxDisplayMltryRank, null),
		};

		// Binds the method and field tables under "FF.TopArenaMan" for TopArenaMan, passing
		// CALTAVIA.Bean<CALTAVIA.TopArenaMan> as the final type argument.
		LuaScriptMgr.RegisterLib(L, "FF.TopArenaMan", typeof(CALTAVIA.TopArenaMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.TopArenaMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_TopArenaMan(IntPtr L)
	{
		// The number of values on the stack is the number of arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs an instance; for example FF.TopArenaMan.New(1)
		// gives a count of 1 and takes the error branch.
		if (count == 0)
		{
			CALTAVIA.TopArenaMan obj = new CALTAVIA.TopArenaMan();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one value, the new instance, was left on the stack as the
			// result.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 below is
			// not reached on this path.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.TopArenaMan.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnTopArenaRankAwardGotListChanged(IntPtr L)
	{
		// Getters read the instance from slot 1; a non-null object of another type makes the cast
		// throw InvalidCastException before the nil check runs.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		// A nil or missing instance is reported with the property name, so the resulting Lua error
		// names the member being read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnTopArenaRankAwardGotListChanged");
		LuaScriptMgr.Push(L, obj.OnTopArenaRankAwardGotListChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnBuyBattleCountChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnBuyBattleCountChanged");
		LuaScriptMgr.Push(L, obj.OnBuyBattleCountChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HistoryHighestMltryRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HistoryHighestMltryRank");
		LuaScriptMgr.Push(L, obj.HistoryHighestMltryRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cacheHeroes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cacheHeroes");
		// PushList is used instead of Push because the field holds a List<DataHero>; every other
		// getter pushes a single value.
		LuaScriptMgr.PushList(L, obj.cacheHeroes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxDisplayMltryRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "maxDisplayMltryRank");
		LuaScriptMgr.Push(L, obj.maxDisplayMltryRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TodayTopArenaNotifyViewed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TodayTopArenaNotifyViewed");
		LuaScriptMgr.Push(L, obj.TodayTopArenaNotifyViewed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HistoryHighestDisplayMltryRankDesc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HistoryHighestDisplayMltryRankDesc");
		LuaScriptMgr.Push(L, obj.HistoryHighestDisplayMltryRankDesc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxDisplayMltryRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MaxDisplayMltryRank");
		LuaScriptMgr.Push(L, obj.MaxDisplayMltryRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnTopArenaRankAwardGotListChanged(IntPtr L)
	{
		// Setters read the instance from slot 1 and the new value from slot 3; slot 2 is not read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnTopArenaRankAwardGotListChanged");
		// The Lua type of the assigned value decides whether it is unwrapped as a delegate or
		// wrapped as a Lua function.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			// Any value that is not a Lua function is converted through GetNetObject as a
			// CALTAVIA.FFAction.
			obj.OnTopArenaRankAwardGotListChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// The LuaFunction reference is captured by the closure, so it is kept for as long as
			// the event field holds the lambda.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The lambda takes no parameters, so each invocation of the event calls the Lua
			// function with no arguments.
			obj.OnTopArenaRankAwardGotListChanged = () =>
			{
				func.Call();
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnBuyBattleCountChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnBuyBattleCountChanged");
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			// Any value that is not a Lua function is converted as System.Action<int>.
			obj.OnBuyBattleCountChanged = (System.Action<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<int>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure pushes its int argument onto the state L that was captured from this
			// setter call, not onto the state of whoever raises the event.
			obj.OnBuyBattleCountChanged = (int param0) =>
			{
				// The argument has to be pushed between BeginPCall and PCall, and PCall(top, 1)
				// then calls the function with that single value; EndPCall restores the stack to
				// top.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HistoryHighestMltryRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HistoryHighestMltryRank");
		// GetNumber returns a Lua number that the cast truncates toward zero, so 3.9 is stored as
		// 3 and -2.5 as -2.
		obj.HistoryHighestMltryRank = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cacheHeroes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cacheHeroes");
		// The whole list reference is replaced with the converted object rather than copied
		// element by element.
		obj.cacheHeroes = (System.Collections.Generic.List<CALTAVIA.DataHero>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.DataHero>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxDisplayMltryRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "maxDisplayMltryRank");
		obj.maxDisplayMltryRank = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TodayTopArenaNotifyViewed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TodayTopArenaNotifyViewed");
		obj.TodayTopArenaNotifyViewed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDisplayMltryRankDescFromDisplayMltryRank(IntPtr L)
	{
		// The count includes the instance, so a Lua call such as obj:GetDisplayMltryRankDesc(5)
		// passes 2 values: the instance and 5.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf reads the instance from slot 1 and is given the library name for its
		// check.
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		// The rank argument is truncated to int in the same way as the setters above, so 7.8
		// becomes 7.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String o = obj.GetDisplayMltryRankDescFromDisplayMltryRank(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnResolveHeroes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		// The Lua value at slot 2 is converted into a long[] before it is passed on.
		System.Int64[] arg0 = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 2);
		obj.OnResolveHeroes(arg0);
		// Nothing is pushed, so the Lua call returns no values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDisplayMltryRankDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String o = obj.GetDisplayMltryRankDesc(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFightFormation(IntPtr L)
	{
		// Only the instance is expected, so any extra Lua argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		System.Collections.Generic.List<CALTAVIA.DataHero> o = obj.GetFightFormation();
		// The returned list is pushed with PushList, matching the way the cacheHeroes getter
		// pushes its list.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		System.Collections.Generic.List<CALTAVIA.DataHero> o = obj.GetHeroes();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroUuIds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		System.Collections.Generic.List<System.Int64> o = obj.GetHeroUuIds();
		// The List<long> of IDs is pushed through the same PushList path as the hero lists.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InvokeRankGotEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		// The call has no result, so 0 values are reported back to Lua.
		obj.InvokeRankGotEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTopArenaRankAwardHasGot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		// The argument is truncated to int before the check, so 2.5 is checked as 2.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.CheckTopArenaRankAwardHasGot(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAttackerFormationLegal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		System.Boolean o = obj.IsAttackerFormationLegal();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		// The hero at slot 2 is converted with a type check against CALTAVIA.DataHero before it is
		// handed to CopyHero.
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		CALTAVIA.DataHero o = obj.CopyHero(arg0);
		// The DataHero returned by CopyHero is pushed as an object reference.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerFightPower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		// The Int64 result is pushed through the long overload of Push.
		System.Int64 o = obj.GetPlayerFightPower();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitTopRankReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		// The argument is truncated to int before CommitTopRankReward runs, and nothing is
		// returned to Lua.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CommitTopRankReward(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IncreaseUsedBattleCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TopArenaMan obj = (CALTAVIA.TopArenaMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TopArenaMan");
		// The count is truncated to int in the same way, so 1.9 is passed as 1.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.IncreaseUsedBattleCount(arg0);
		return 0;
	}
}
