/*
 * Exposes CALTAVIA.DataItemTreasure to Lua as FF.DataItemTreasure over base type
 * CALTAVIA.DataItem, using the same pattern as the equipment wrapper. Register supplies a
 * zero-argument constructor, GetClassType and 17 fields, none of them assignable through this
 * wrapper because every setter slot is null. Each getter fetches its target from stack slot 1 and
 * reports a null target through NilTargetError. It then pushes exactly one value with the helper
 * chosen for that property: Push, PushObject, PushArray or PushDictionary.
 */
using System;
using LuaInterface;

public class FF_DataItemTreasureWrap
{	
	/// <summary>
	/// Cached System.Type of the wrapped class, returned by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DataItemTreasure);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_DataItemTreasure),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each name here is repeated in its getter's NilTargetError call, so a rename should
		// change both places.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TreasureConf", get_TreasureConf, null),
			new LuaField("TreasureExtra", get_TreasureExtra, null),
			new LuaField("StrengthenLevel", get_StrengthenLevel, null),
			new LuaField("StrengthenExp", get_StrengthenExp, null),
			new LuaField("RefineLevel", get_RefineLevel, null),
			new LuaField("SumMoneyk", get_SumMoneyk, null),
			new LuaField("SumCash", get_SumCash, null),
			new LuaField("SumItemCost", get_SumItemCost, null),
			new LuaField("CastingConf", get_CastingConf, null),
			new LuaField("CastingTreasureConf", get_CastingTreasureConf, null),
			new LuaField("Castable", get_Castable, null),
			new LuaField("CastingCostMultiplicator", get_CastingCostMultiplicator, null),
			new LuaField("UnitCastingCosts", get_UnitCastingCosts, null),
			new LuaField("MultipCastingConsts", get_MultipCastingConsts, null),
			new LuaField("CanCasting", get_CanCasting, null),
			new LuaField("StrengthenAttributeCount", get_StrengthenAttributeCount, null),
			new LuaField("RefineAttributeCount", get_RefineAttributeCount, null),
		};

		// CALTAVIA.DataItem is passed as the base type, as in the other item wrappers.
		LuaScriptMgr.RegisterLib(L, "FF.DataItemTreasure", typeof(CALTAVIA.DataItemTreasure), regs, fields, typeof(CALTAVIA.DataItem));
	}

	/// <summary>
	/// Lua entry for FF.DataItemTreasure.New; only the no-argument form creates an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_DataItemTreasure(IntPtr L)
	{
		// The stack height equals the argument count, so New() gives 0.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.DataItemTreasure obj = new CALTAVIA.DataItemTreasure();
			// One new object is pushed and reported as one result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument, including nil, ends the call with a Lua error carrying this message.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataItemTreasure.New");
		}

		return 0;
	}

	/// <summary>
	/// Returns the cached Type; no instance or argument is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Stack slot 1 is the indexed object, and a non-null value of another type makes the cast
	/// below throw InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TreasureConf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TreasureConf");
		// TreasureConf and TreasureExtra are pushed with PushObject, like the other object-valued
		// getters in this class.
		LuaScriptMgr.PushObject(L, obj.TreasureConf);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TreasureExtra(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TreasureExtra");
		LuaScriptMgr.PushObject(L, obj.TreasureExtra);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StrengthenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StrengthenLevel");
		// Plain numeric and flag properties such as this one go through Push.
		LuaScriptMgr.Push(L, obj.StrengthenLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StrengthenExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StrengthenExp");
		LuaScriptMgr.Push(L, obj.StrengthenExp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefineLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RefineLevel");
		LuaScriptMgr.Push(L, obj.RefineLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SumMoneyk(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SumMoneyk");
		// Scripts read this value under the registered spelling SumMoneyk.
		LuaScriptMgr.Push(L, obj.SumMoneyk);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SumCash(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SumCash");
		LuaScriptMgr.Push(L, obj.SumCash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SumItemCost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SumItemCost");
		// SumItemCost is the only field pushed through PushDictionary.
		LuaScriptMgr.PushDictionary(L, obj.SumItemCost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastingConf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CastingConf");
		// CastingConf and CastingTreasureConf are both pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.CastingConf);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastingTreasureConf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CastingTreasureConf");
		LuaScriptMgr.PushObject(L, obj.CastingTreasureConf);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Castable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Castable");
		LuaScriptMgr.Push(L, obj.Castable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastingCostMultiplicator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CastingCostMultiplicator");
		// CastingCostMultiplicator goes through Push, so scripts receive it as a single value.
		LuaScriptMgr.Push(L, obj.CastingCostMultiplicator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnitCastingCosts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UnitCastingCosts");
		// UnitCastingCosts and MultipCastingConsts are the two fields pushed with PushArray rather
		// than Push or PushObject.
		LuaScriptMgr.PushArray(L, obj.UnitCastingCosts);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MultipCastingConsts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MultipCastingConsts");
		LuaScriptMgr.PushArray(L, obj.MultipCastingConsts);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanCasting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CanCasting");
		// CanCasting and Castable are separate properties, each read straight from the object on
		// every access.
		LuaScriptMgr.Push(L, obj.CanCasting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StrengthenAttributeCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StrengthenAttributeCount");
		LuaScriptMgr.Push(L, obj.StrengthenAttributeCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefineAttributeCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItemTreasure obj = (CALTAVIA.DataItemTreasure)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RefineAttributeCount");
		// This getter ends the field list; like every getter here, it returns one value.
		LuaScriptMgr.Push(L, obj.RefineAttributeCount);
		return 1;
	}
}
