/*
 * Exposes CALTAVIA.SelfTroopDataProvider to Lua as FF.SelfTroopDataProvider, registered with
 * TroopDataProvider named as its base type. The method callbacks are thin forwarders. Each one
 * checks the total argument count, with the object itself included, and takes the object from slot
 * 1 with GetNetObjectSelf. It then converts the remaining Lua values to int, long, bool or
 * DataHero, calls the same-named C# method and pushes its single result. Single heroes, items, the
 * eidolon and the player record come back as objects, hero collections are pushed through
 * PushList, and checks come back as booleans. Default and IsHostData are read-only fields, and
 * GetTroop has three Lua names spread over its int and bool overloads.
 */
using System;
using LuaInterface;

public class FF_SelfTroopDataProviderWrap
{
	/// <summary>
	/// Type object that GetClassType pushes back to Lua.
	/// </summary>
	static Type classType = typeof(CALTAVIA.SelfTroopDataProvider);

	public static void Register(IntPtr L)
	{
		// Names on the left are what Lua calls. GetTroop and GetTroop__Int32 both reach the int
		// overload, while the bool overload is reachable only as GetTroop__Boolean.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetTroop", GetTroop),
			new LuaMethod("GetAssists", GetAssists),
			new LuaMethod("GetMainHero", GetMainHero),
			new LuaMethod("GetAssist", GetAssist),
			new LuaMethod("GetHeroInTroopOrAssist", GetHeroInTroopOrAssist),
			new LuaMethod("GetHeroInTroopOrAssistByCfgId", GetHeroInTroopOrAssistByCfgId),
			new LuaMethod("IsAssistPositionUnlocked", IsAssistPositionUnlocked),
			new LuaMethod("GetAssistCandidates", GetAssistCandidates),
			new LuaMethod("FindGemAt", FindGemAt),
			new LuaMethod("FindTreasureAt", FindTreasureAt),
			new LuaMethod("FindEquipmentAt", FindEquipmentAt),
			new LuaMethod("IsHeroInTroop", IsHeroInTroop),
			new LuaMethod("IsHeroInAssist", IsHeroInAssist),
			new LuaMethod("IsHeroInTroopOrAssist", IsHeroInTroopOrAssist),
			new LuaMethod("IsEquipmentOnHero", IsEquipmentOnHero),
			new LuaMethod("IsGemOnHero", IsGemOnHero),
			new LuaMethod("IsTreasureOnHero", IsTreasureOnHero),
			new LuaMethod("GetSkillLevel", GetSkillLevel),
			new LuaMethod("GetEidolon", GetEidolon),
			new LuaMethod("GetGemSuitEffActive", GetGemSuitEffActive),
			new LuaMethod("GetDataPlayer", GetDataPlayer),
			new LuaMethod("GetTroop__Boolean", GetTroop__Boolean),
			new LuaMethod("GetTroop__Int32", GetTroop__Int32),
			new LuaMethod("New", _CreateFF_SelfTroopDataProvider),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Both fields pass null as the setter, so Lua can read Default and IsHostData but cannot
		// assign them through this table.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Default", get_Default, null),
			new LuaField("IsHostData", get_IsHostData, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.SelfTroopDataProvider", typeof(CALTAVIA.SelfTroopDataProvider), regs, fields, typeof(CALTAVIA.TroopDataProvider));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_SelfTroopDataProvider(IntPtr L)
	{
		// Only a call with no arguments creates an instance, and any other count raises the Lua
		// error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.SelfTroopDataProvider obj = new CALTAVIA.SelfTroopDataProvider();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.SelfTroopDataProvider.New");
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
	static int get_Default(IntPtr L)
	{
		// Default is a static member, so this getter reads nothing from the stack and pushes the
		// shared instance.
		LuaScriptMgr.PushObject(L, CALTAVIA.SelfTroopDataProvider.Default);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsHostData(IntPtr L)
	{
        // IsHostData finds its target with GetLuaObject and a cast, not with GetNetObjectSelf as
        // the methods below do. A non-null value of another type fails at the cast before the null
        // check.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsHostData");

		LuaScriptMgr.Push(L, obj.IsHostData);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTroop__Boolean(IntPtr L)
	{
		// The count includes the object, so 2 means obj:GetTroop__Boolean(flag) with exactly one
		// extra argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// The bool overload returns a TempList of heroes, which PushList hands to Lua instead of
		// PushObject.
		CALTAVIA.TempList<CALTAVIA.DataHero> o = obj.GetTroop(arg0);
        LuaScriptMgr.PushList(L, o);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTroop(IntPtr L)
	{
		// Registered as plain GetTroop, this entry always reads slot 2 as a number and calls the
		// overload that returns a single DataHero. Passing a boolean here does not select the bool
		// overload; GetTroop__Boolean does that.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// (int) truncates the Lua number toward zero, so a value of 2.9 is passed as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero o = obj.GetTroop(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssists(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// GetAssists takes no arguments beyond the object, and its TempList result goes out
		// through PushList like the other hero collections.
		CALTAVIA.TempList<CALTAVIA.DataHero> o = obj.GetAssists();
        LuaScriptMgr.PushList(L, o);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		CALTAVIA.DataHero o = obj.GetMainHero();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// The assist index is truncated to int the same way as the troop index.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero o = obj.GetAssist(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTroop__Int32(IntPtr L)
	{
		// Behaves exactly like GetTroop above: an int index in slot 2 and a single DataHero out.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero o = obj.GetTroop(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroInTroopOrAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// This lookup reads its key as a long, while GetHeroInTroopOrAssistByCfgId and the
		// IsHeroIn checks read an int, so each needs the matching kind of value.
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.DataHero o = obj.GetHeroInTroopOrAssist(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroInTroopOrAssistByCfgId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero o = obj.GetHeroInTroopOrAssistByCfgId(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAssistPositionUnlocked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The bool result is pushed directly, so Lua gets true or false.
		bool o = obj.IsAssistPositionUnlocked(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssistCandidates(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// Like GetAssists, this needs only the object and returns a TempList through PushList.
		CALTAVIA.TempList<CALTAVIA.DataHero> o = obj.GetAssistCandidates();
        LuaScriptMgr.PushList(L, o);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindGemAt(IntPtr L)
	{
		// Three arguments means the object plus two numbers, each truncated to int and passed in
		// order. For example, obj:FindGemAt(1, 3) calls FindGemAt(1, 3).
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.DataItemGem o = obj.FindGemAt(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindTreasureAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The DataItemTreasure result is pushed with PushObject.
		CALTAVIA.DataItemTreasure o = obj.FindTreasureAt(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindEquipmentAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The DataItemEquipment result is pushed with PushObject, the same as FindGemAt and
		// FindTreasureAt.
		CALTAVIA.DataItemEquipment o = obj.FindEquipmentAt(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHeroInTroop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The hero is given here by an int, not a DataHero object, unlike IsEquipmentOnHero and
		// the checks that follow it.
		bool o = obj.IsHeroInTroop(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHeroInAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsHeroInAssist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHeroInTroopOrAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsHeroInTroopOrAssist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquipmentOnHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// Slot 2 must hold a wrapped DataHero, which GetNetObject fetches against that type. The
		// int in slot 3 is passed as the second argument.
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.IsEquipmentOnHero(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsGemOnHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// Same shape as IsEquipmentOnHero: a hero object in slot 2 and an int in slot 3.
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.IsGemOnHero(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsTreasureOnHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// Same shape as IsEquipmentOnHero: a hero object in slot 2 and an int in slot 3.
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.IsTreasureOnHero(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// The hero object comes from slot 2 and the int from slot 3, as in the item checks above.
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The int result reaches Lua as a number.
		int o = obj.GetSkillLevel(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The DataEidolon result is pushed as an object.
		CALTAVIA.DataEidolon o = obj.GetEidolon(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGemSuitEffActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// Both numbers are truncated to int before the call. For example, 4.5 and 2 are passed as
		// 4 and 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.GetGemSuitEffActive(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataPlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SelfTroopDataProvider obj = (CALTAVIA.SelfTroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SelfTroopDataProvider");
		// Only the object is expected, and the DataRemotePlayerExtendedTroop result is pushed as
		// an object.
		CALTAVIA.DataRemotePlayerExtendedTroop o = obj.GetDataPlayer();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
