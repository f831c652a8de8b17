/*
 * Binds CALTAVIA.TroopDataProvider into Lua under the table name FF.TroopDataProvider, with a
 * read-only IsHostData field and methods that query troop heroes, assists, equipment, gems,
 * treasures, eidolons and skill coefficients. Each wrapper listed in regs, apart from New and
 * GetClassType, follows one path: check the argument count (self plus its parameters), fetch the
 * provider from stack slot 1, convert the remaining slots to C# values, call the matching instance
 * method, push its one result and return 1. Lists go back through PushList and single objects
 * through PushObject. Register must run against the Lua state before scripts can reach any of
 * these.
 */
using System;
using LuaInterface;

public class FF_TroopDataProviderWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua-visible name to a static callback; GetTroop and GetTroop__Int32
		// both reach the int overload of GetTroop, while GetTroop__Boolean is the only name that
		// reaches the bool overload, which returns a list.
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
			new LuaMethod("IsTreasureOnHero", IsTreasureOnHero),
			new LuaMethod("GetSkillLevel", GetSkillLevel),
			new LuaMethod("GetEidolon", GetEidolon),
			new LuaMethod("GetGemSuitEffActive", GetGemSuitEffActive),
			new LuaMethod("GetDataPlayer", GetDataPlayer),
			new LuaMethod("IsGemOnHero", IsGemOnHero),
			new LuaMethod("GetEquipmentSkillCoef", GetEquipmentSkillCoef),
			new LuaMethod("GetEquipmentsSkillCoef", GetEquipmentsSkillCoef),
			new LuaMethod("GetGemsSkillCoef", GetGemsSkillCoef),
			new LuaMethod("GetTroop__Boolean", GetTroop__Boolean),
			new LuaMethod("GetTroop__Int32", GetTroop__Int32),
			new LuaMethod("New", _CreateFF_TroopDataProvider),
			new LuaMethod("GetClassType", GetClassType),
		};

		// IsHostData gets a getter and a null setter, so the binding gives scripts read access
		// only.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsHostData", get_IsHostData, null),
		};

		// Registered under a dotted name with object as the base type, unlike the animation
		// wrappers, which chain to AnimationBase.
		LuaScriptMgr.RegisterLib(L, "FF.TroopDataProvider", typeof(CALTAVIA.TroopDataProvider), regs, fields, typeof(object));
	}

	/// <summary>
	/// Scripts cannot create providers this way: New only raises a Lua error, so instances have to
	/// be pushed from C#.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_TroopDataProvider(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.TroopDataProvider class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field getter that reads the target from slot 1 with GetLuaObject rather than
	/// GetNetObjectSelf, and skips CheckArgsCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsHostData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)o;
		// A nil target is reported through NilTargetError, naming the field, before the property
		// is read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsHostData");
		LuaScriptMgr.Push(L, obj.IsHostData);
		return 1;
	}

	/// <summary>
	/// Reaches the bool overload of GetTroop; its result is a TempList of DataHero, pushed with
	/// PushList, so Lua gets a list rather than one hero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTroop__Boolean(IntPtr L)
	{
		// The count is the number of stack slots with self included: self at 1 and the flag at 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.TempList<CALTAVIA.DataHero> o = obj.GetTroop(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	/// <summary>
	/// Registered as plain GetTroop; it takes one int slot and returns a single DataHero, the same
	/// call GetTroop__Int32 makes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTroop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		// The (int) cast truncates a fractional Lua number toward zero, so an index of 2.7 becomes
		// 2.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero o = obj.GetTroop(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssists(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		CALTAVIA.TempList<CALTAVIA.DataHero> o = obj.GetAssists();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		CALTAVIA.DataHero o = obj.GetMainHero();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero o = obj.GetAssist(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same body as GetTroop, exposed under the suffixed name that pairs with GetTroop__Boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTroop__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero o = obj.GetTroop(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroInTroopOrAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		// The hero id is read with GetLong as a 64-bit value, unlike the cfg id in the next
		// wrapper, which goes through an int cast; an id above 2147483647 keeps its value here.
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.DataHero o = obj.GetHeroInTroopOrAssist(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same kind of lookup, but keyed by an int cfg id instead of the 64-bit id above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroInTroopOrAssistByCfgId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero o = obj.GetHeroInTroopOrAssistByCfgId(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The int position argument is passed straight through, and the provider's bool is pushed with
	/// Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAssistPositionUnlocked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.IsAssistPositionUnlocked(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self (count 1) and pushes the candidate TempList with PushList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssistCandidates(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		CALTAVIA.TempList<CALTAVIA.DataHero> o = obj.GetAssistCandidates();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindGemAt(IntPtr L)
	{
		// Three slots: self, then two ints passed in order as the two arguments of FindGemAt;
		// FindTreasureAt and FindEquipmentAt read their slots the same way.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.DataItemGem o = obj.FindGemAt(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindTreasureAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.DataItemTreasure o = obj.FindTreasureAt(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindEquipmentAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.DataItemEquipment o = obj.FindEquipmentAt(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// IsHeroInTroop, IsHeroInAssist and IsHeroInTroopOrAssist each take one int, truncated by the
	/// cast, and push the provider's bool unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHeroInTroop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.IsHeroInTroop(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHeroInAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.IsHeroInAssist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHeroInTroopOrAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.IsHeroInTroopOrAssist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquipmentOnHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		// The hero comes from slot 2 as a wrapped C# object fetched by GetNetObject against
		// DataHero, not as an id; slot 3 is the int argument. IsTreasureOnHero, IsGemOnHero and
		// GetSkillLevel take their arguments the same way.
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean o = obj.IsEquipmentOnHero(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsTreasureOnHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean o = obj.IsTreasureOnHero(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same hero-object-plus-int argument shape as IsEquipmentOnHero, but the result is an int
	/// level pushed as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 o = obj.GetSkillLevel(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One int argument; the DataEidolon result goes out through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataEidolon o = obj.GetEidolon(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Two int arguments, in slots 2 and 3; the provider's bool result is pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGemSuitEffActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean o = obj.GetGemSuitEffActive(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Only self is read; the provider's DataRemotePlayerExtendedTroop goes back as one object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataPlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		CALTAVIA.DataRemotePlayerExtendedTroop o = obj.GetDataPlayer();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsGemOnHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean o = obj.IsGemOnHero(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The single-precision coefficient computed from two int arguments is pushed as a Lua number;
	/// GetEquipmentsSkillCoef and GetGemsSkillCoef below take one int instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentSkillCoef(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Single o = obj.GetEquipmentSkillCoef(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Count 2: self plus one int, with the float result pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentsSkillCoef(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Single o = obj.GetEquipmentsSkillCoef(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as GetEquipmentsSkillCoef: one int in slot 2, one float pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGemsSkillCoef(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TroopDataProvider obj = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TroopDataProvider");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Single o = obj.GetGemsSkillCoef(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Type pushed by GetClassType; it is the same type given to RegisterLib.
	/// </summary>
	static Type classType = typeof(CALTAVIA.TroopDataProvider);
}
