/*
 * Exposes CALTAVIA.RemotePlayerTroopDataProvider to Lua under the name
 * FF.RemotePlayerTroopDataProvider. Register builds a table of method stubs and one read-only
 * field, then hands both to LuaScriptMgr.RegisterLib. Most stubs share one shape: check the Lua
 * argument count, fetch the receiver from stack slot 1, convert the remaining slots to C#
 * arguments, call the provider, push one result and return 1 as the count of Lua return values.
 * Lua numbers arrive as doubles and are cast to int, so a fractional value truncates toward zero.
 * The only state kept here is the cached class type.
 */
using System;
using LuaInterface;
using UnityEngine;
using Object = UnityEngine.Object;

public class FF_RemotePlayerTroopDataProviderWrap
{
	/// <summary>
	/// Cached once per class load and pushed unchanged by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.RemotePlayerTroopDataProvider);

	public static void Register(IntPtr L)
	{
		// The string is the name Lua calls, and the delegate is the stub that runs. Plain
		// "GetTroop" is bound to the int-reading stub, so it behaves exactly like
		// "GetTroop__Int32". The bool overload is reachable only as "GetTroop__Boolean". "New" is
		// mapped to the constructor stub.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetTroop", GetTroop),
			new LuaMethod("GetAssists", GetAssists),
			new LuaMethod("GetMainHero", GetMainHero),
			new LuaMethod("GetAssist", GetAssist),
			new LuaMethod("GetHeroInTroopOrAssist", GetHeroInTroopOrAssist),
			new LuaMethod("GetHeroInTroopOrAssistByCfgId", GetHeroInTroopOrAssistByCfgId),
			new LuaMethod("IsHeroInTroop", IsHeroInTroop),
			new LuaMethod("IsHeroInAssist", IsHeroInAssist),
			new LuaMethod("IsAssistPositionUnlocked", IsAssistPositionUnlocked),
			new LuaMethod("GetAssistCandidates", GetAssistCandidates),
			new LuaMethod("FindGemAt", FindGemAt),
			new LuaMethod("FindTreasureAt", FindTreasureAt),
			new LuaMethod("FindEquipmentAt", FindEquipmentAt),
			new LuaMethod("IsHeroInTroopOrAssist", IsHeroInTroopOrAssist),
			new LuaMethod("IsEquipmentOnHero", IsEquipmentOnHero),
			new LuaMethod("IsTreasureOnHero", IsTreasureOnHero),
			new LuaMethod("IsGemOnHero", IsGemOnHero),
			new LuaMethod("GetSkillLevel", GetSkillLevel),
			new LuaMethod("GetEidolon", GetEidolon),
			new LuaMethod("GetGemSuitEffActive", GetGemSuitEffActive),
			new LuaMethod("GetHeroTroopIndex", GetHeroTroopIndex),
			new LuaMethod("GetDataPlayer", GetDataPlayer),
			new LuaMethod("GetTroop__Boolean", GetTroop__Boolean),
			new LuaMethod("GetTroop__Int32", GetTroop__Int32),
			new LuaMethod("New", _CreateFF_RemotePlayerTroopDataProvider),
			new LuaMethod("GetClassType", GetClassType),
		};

		// IsHostData gets a getter and a null setter, so Lua can read the property but no setter
		// is registered for writing it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsHostData", get_IsHostData, null),
		};

		// Registers the method and field tables under the Lua name and names TroopDataProvider as
		// the parent type for this class.
		LuaScriptMgr.RegisterLib(L, "FF.RemotePlayerTroopDataProvider", typeof(CALTAVIA.RemotePlayerTroopDataProvider), regs, fields, typeof(CALTAVIA.TroopDataProvider));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_RemotePlayerTroopDataProvider(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which here is the number of
		// arguments New was called with.
		int count = LuaDLL.lua_gettop(L);

		// Only the one-argument form is accepted. Calling New with zero or with two arguments
		// takes the else branch and reports a Lua error.
		if (count == 1)
		{
			// The argument is fetched and converted as a DataRemotePlayerExtendedTroop, which is
			// the only thing the provider constructor takes.
			CALTAVIA.DataRemotePlayerExtendedTroop arg0 = (CALTAVIA.DataRemotePlayerExtendedTroop)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataRemotePlayerExtendedTroop));
			CALTAVIA.RemotePlayerTroopDataProvider obj = new CALTAVIA.RemotePlayerTroopDataProvider(arg0);
			// The new provider goes back to Lua as an object on the stack, and the single return
			// value is signalled by returning 1.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error reports the problem to Lua and names the method. The following return 0
			// means no values.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.RemotePlayerTroopDataProvider.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsHostData(IntPtr L)
	{
		// The receiver is read with GetLuaObject rather than GetNetObjectSelf. The cast that
		// follows throws if slot 1 holds an object of another type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)o;
		// A nil receiver is reported through NilTargetError, with the field name in the message.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsHostData");
		LuaScriptMgr.Push(L, obj.IsHostData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTroop__Boolean(IntPtr L)
	{
		// Two arguments are expected: the receiver plus the bool flag.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// The bool overload returns a TempList of heroes, and PushList sends it to Lua as a list.
		CALTAVIA.TempList<CALTAVIA.DataHero> o = obj.GetTroop(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTroop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		// The number is truncated by the cast. For example, 2.7 becomes 2 and -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int overload returns a single hero, or whatever the provider returns for that index.
		CALTAVIA.DataHero o = obj.GetTroop(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssists(IntPtr L)
	{
		// Only the receiver is expected, so a count of 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		// The assist heroes come back as a TempList and are pushed as a list, like the troop list
		// in GetTroop__Boolean.
		CALTAVIA.TempList<CALTAVIA.DataHero> o = obj.GetAssists();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		CALTAVIA.DataHero o = obj.GetMainHero();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero o = obj.GetAssist(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTroop__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Same conversion and call as the GetTroop stub, so both Lua names reach the int overload.
		CALTAVIA.DataHero o = obj.GetTroop(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroInTroopOrAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		// The id is read with GetLong as a 64-bit value, not through the double-to-int path that
		// the config-id lookup below uses.
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.DataHero o = obj.GetHeroInTroopOrAssist(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroInTroopOrAssistByCfgId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		// The config id goes through the int cast, so it truncates like the other numeric
		// arguments.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero o = obj.GetHeroInTroopOrAssistByCfgId(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHeroInTroop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The hero key is passed as an int, unlike the long id used by GetHeroInTroopOrAssist.
		bool o = obj.IsHeroInTroop(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHeroInAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsHeroInAssist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAssistPositionUnlocked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The bool result is pushed as a Lua boolean.
		bool o = obj.IsAssistPositionUnlocked(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssistCandidates(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		// Only the receiver is passed, and the candidate heroes are returned as a list.
		CALTAVIA.TempList<CALTAVIA.DataHero> o = obj.GetAssistCandidates();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindGemAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		// Slots 2 and 3 supply the two int arguments in order. Both are truncated from Lua
		// numbers.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The gem found is pushed as an object, which may be whatever the provider returns when
		// nothing is found.
		CALTAVIA.DataItemGem o = obj.FindGemAt(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindTreasureAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.DataItemTreasure o = obj.FindTreasureAt(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindEquipmentAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.DataItemEquipment o = obj.FindEquipmentAt(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHeroInTroopOrAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsHeroInTroopOrAssist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquipmentOnHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		// The hero is read from slot 2 as a DataHero object, not as a number. The item key comes
		// from slot 3.
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The equipment check receives the converted hero and the int key together, and the
		// resulting bool is pushed back to Lua.
		bool o = obj.IsEquipmentOnHero(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsTreasureOnHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.IsTreasureOnHero(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsGemOnHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.IsGemOnHero(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The skill level is an int and is pushed as a Lua number.
		int o = obj.GetSkillLevel(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The single int argument selects the eidolon, which is pushed as an object.
		CALTAVIA.DataEidolon o = obj.GetEidolon(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGemSuitEffActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Both int arguments are forwarded in slot order, and the bool result is pushed back.
		bool o = obj.GetGemSuitEffActive(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroTroopIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		// The hero is passed as an object, and the int index the provider returns is pushed as a
		// number.
		int o = obj.GetHeroTroopIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataPlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RemotePlayerTroopDataProvider obj = (CALTAVIA.RemotePlayerTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RemotePlayerTroopDataProvider");
		// Returns an object of the same type that New takes as its argument.
		CALTAVIA.DataRemotePlayerExtendedTroop o = obj.GetDataPlayer();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
