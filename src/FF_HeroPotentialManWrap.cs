/*
 * Exposes a HeroPotentialMan to Lua as FF.HeroPotentialMan, offering methods only and no fields.
 * Register builds a table of named callbacks and hands it to LuaScriptMgr.RegisterLib. Every
 * callback follows one pattern: read the target object from stack slot 1 and any arguments from
 * the following slots, convert them to the C# parameter types, call the matching instance method,
 * push its single result and return 1 to report one value.
 */
using System;
using LuaInterface;

public class FF_HeroPotentialManWrap
{
	public static void Register(IntPtr L)
	{
		// The string keys are the names Lua code calls; renaming one breaks Lua callers using the
		// old name, while the C# method it points to can be renamed freely.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsUnlockSlotConditionsComplete", IsUnlockSlotConditionsComplete),
			new LuaMethod("IsUnlockSlotConditionComplete", IsUnlockSlotConditionComplete),
			new LuaMethod("FormatUnlockSlotConditionDescription", FormatUnlockSlotConditionDescription),
			new LuaMethod("GetPotentialHeroUUIDs", GetPotentialHeroUUIDs),
			new LuaMethod("GetSlotExclusiveHeroIds", GetSlotExclusiveHeroIds),
			new LuaMethod("HasAddableHero", HasAddableHero),
			new LuaMethod("GetHeroPotentialScore", GetHeroPotentialScore),
			new LuaMethod("New", _CreateFF_HeroPotentialMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// Passes Bean<HeroPotentialMan> as the last type, where the relation and skill wrappers
		// below pass object.
		LuaScriptMgr.RegisterLib(L, "FF.HeroPotentialMan", typeof(CALTAVIA.HeroPotentialMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.HeroPotentialMan>));
	}

	/// <summary>
	/// New accepts only an empty stack; lua_gettop also counts explicitly passed nils, so even
	/// New(nil) takes the error branch instead of constructing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_HeroPotentialMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.HeroPotentialMan obj = new CALTAVIA.HeroPotentialMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.HeroPotentialMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Cached once per wrapper, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.HeroPotentialMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsUnlockSlotConditionsComplete(IntPtr L)
	{
		// The count of 2 includes the object itself; the int cast truncates a fractional Lua
		// number, e.g. 2.7 becomes 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroPotentialMan obj = (CALTAVIA.HeroPotentialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroPotentialMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsUnlockSlotConditionsComplete(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsUnlockSlotConditionComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.HeroPotentialMan obj = (CALTAVIA.HeroPotentialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroPotentialMan");
		// The number is cast straight to the enum, so any integer is accepted even when the enum
		// defines no member for it; two ints follow in slots 3 and 4.
		CALTAVIA.HeroPotentialSlotUnlockConditionType arg0 = (CALTAVIA.HeroPotentialSlotUnlockConditionType)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool o = obj.IsUnlockSlotConditionComplete(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatUnlockSlotConditionDescription(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.HeroPotentialMan obj = (CALTAVIA.HeroPotentialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroPotentialMan");
		CALTAVIA.HeroPotentialSlotUnlockConditionType arg0 = (CALTAVIA.HeroPotentialSlotUnlockConditionType)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		string o = obj.FormatUnlockSlotConditionDescription(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPotentialHeroUUIDs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroPotentialMan obj = (CALTAVIA.HeroPotentialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroPotentialMan");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.Collections.Generic.List<long> o = obj.GetPotentialHeroUUIDs(arg0);
		// The whole List<long> goes to PushList as one Lua value, which is why the callback still
		// returns 1.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSlotExclusiveHeroIds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroPotentialMan obj = (CALTAVIA.HeroPotentialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroPotentialMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<int> o = obj.GetSlotExclusiveHeroIds(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasAddableHero(IntPtr L)
	{
		// A count of 1 means the object alone, since HasAddableHero takes no parameters.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.HeroPotentialMan obj = (CALTAVIA.HeroPotentialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroPotentialMan");
		bool o = obj.HasAddableHero();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroPotentialScore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroPotentialMan obj = (CALTAVIA.HeroPotentialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroPotentialMan");
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		long o = obj.GetHeroPotentialScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
