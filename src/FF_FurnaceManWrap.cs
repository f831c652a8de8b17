/*
 * Exposes CALTAVIA.FurnaceMan to Lua under the name FF.FurnaceMan, so Lua scripts can create the
 * object, call its instance and static methods, and read or assign its fields. Register hands the
 * library two tables: one of callable functions and one of fields, each field with a getter and an
 * optional setter. Every callback works the same way: it reads its arguments from the Lua stack by
 * position, converts them to .NET types, calls FurnaceMan, pushes any result and returns the
 * number of values pushed. Instance callbacks expect the object at stack index 1, while static
 * ones read their first argument from index 1. Callback-field setters accept either a Lua
 * function, which they wrap in a C# closure, or an existing .NET delegate.
 */
using System;
using LuaInterface;

/// <summary>
/// Has only static members, so one Register call serves every FurnaceMan object that Lua touches.
/// </summary>
public class FF_FurnaceManWrap
{
	/// <summary>
	/// Must run on a live Lua state before any script uses FF.FurnaceMan. The quoted strings in
	/// both tables are the names Lua code indexes, so renaming a string changes the Lua-facing API
	/// even if the C# method keeps its name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Instance and static functions share this table. Callers must use colon syntax for
		// instance entries and dot syntax for static ones, because each callback's argument-count
		// check counts the self argument.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetConfCapability", GetConfCapability),
			new LuaMethod("NeedIndicator", NeedIndicator),
			new LuaMethod("IsEquipmentGradingCached", IsEquipmentGradingCached),
			new LuaMethod("ClearEquipmentGradingCache", ClearEquipmentGradingCache),
			new LuaMethod("AddEquipmentGradingCache", AddEquipmentGradingCache),
			new LuaMethod("EquipmentsRebornSort", EquipmentsRebornSort),
			new LuaMethod("HeroAndFragmentFirst", HeroAndFragmentFirst),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("OnConfigLoadOrReload", OnConfigLoadOrReload),
			new LuaMethod("CommitHeroResolve", CommitHeroResolve),
			new LuaMethod("CommitHeroReborn", CommitHeroReborn),
			new LuaMethod("CommitEquipmentResolve", CommitEquipmentResolve),
			new LuaMethod("CommitTreasureReborn", CommitTreasureReborn),
			new LuaMethod("CommitFragmentResolve", CommitFragmentResolve),
			new LuaMethod("CommitGemReborn", CommitGemReborn),
			new LuaMethod("CommitEquipmentReborn", CommitEquipmentReborn),
			new LuaMethod("CalculateNumOfNew", CalculateNumOfNew),
			new LuaMethod("BroadCastLuaItemProcessOver", BroadCastLuaItemProcessOver),
			new LuaMethod("MergeGemDogFood", MergeGemDogFood),
			new LuaMethod("GetBonusOfTreasureRebornAfterCompressTreasureGifts", GetBonusOfTreasureRebornAfterCompressTreasureGifts),
			new LuaMethod("CompressTreasureGifts", CompressTreasureGifts),
			new LuaMethod("GetBonusOfTreasureReborn", GetBonusOfTreasureReborn),
			new LuaMethod("GetBonusOfEquipmentReborn", GetBonusOfEquipmentReborn),
			new LuaMethod("MergeBonuses", MergeBonuses),
			new LuaMethod("SortMergedBonuses_TreasureReborn", SortMergedBonuses_TreasureReborn),
			new LuaMethod("New", _CreateFF_FurnaceMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Capabilities is registered with a null setter, so Lua can read it but has no setter to
		// assign it. The eight On entries hold callbacks, and ResolveDataDic holds a long-to-Int32
		// dictionary.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnHeroResolve", get_OnHeroResolve, set_OnHeroResolve),
			new LuaField("OnHeroReborn", get_OnHeroReborn, set_OnHeroReborn),
			new LuaField("OnEquipmentDec", get_OnEquipmentDec, set_OnEquipmentDec),
			new LuaField("OnTreasureReborn", get_OnTreasureReborn, set_OnTreasureReborn),
			new LuaField("OnFragmentResolve", get_OnFragmentResolve, set_OnFragmentResolve),
			new LuaField("OnGemReborn", get_OnGemReborn, set_OnGemReborn),
			new LuaField("OnEquipmentReborn", get_OnEquipmentReborn, set_OnEquipmentReborn),
			new LuaField("OnLuaItemProcessOver", get_OnLuaItemProcessOver, set_OnLuaItemProcessOver),
			new LuaField("ResolveDataDic", get_ResolveDataDic, set_ResolveDataDic),
			new LuaField("Capabilities", get_Capabilities, null),
		};

		// Binds both tables to the Lua name FF.FurnaceMan for the type CALTAVIA.FurnaceMan, with
		// CALTAVIA.Bean<CALTAVIA.FurnaceMan> passed as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.FurnaceMan", typeof(CALTAVIA.FurnaceMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.FurnaceMan>));
	}

	/// <summary>
	/// Backs FF.FurnaceMan.New and succeeds only with zero arguments, pushing one new object.
	/// Written as FF.FurnaceMan:New(), the call passes the table itself, so the count becomes 1 and
	/// the error branch runs instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_FurnaceMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.FurnaceMan obj = new CALTAVIA.FurnaceMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return to this frame, so the return 0
			// below exists only to satisfy the compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.FurnaceMan.New");
		}

		return 0;
	}

	/// <summary>
	/// Shared by every GetClassType call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.FurnaceMan);

	/// <summary>
	/// Ignores the stack entirely and always pushes exactly one value, the FurnaceMan Type, whether
	/// it is called with dot or colon syntax.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Runs when Lua reads obj.OnHeroResolve, with the indexed object at stack index 1. The cast to
	/// Delegate decides which Push overload is used for the stored FFAction&lt;long[]&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnHeroResolve(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		// Reports the field name on a nil target before the dereference on the next statement.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnHeroResolve");

		LuaScriptMgr.Push(L, (Delegate)obj.OnHeroResolve);
		return 1;
	}

	/// <summary>
	/// Same shape as get_OnHeroResolve, but the pushed value is the parameterless FFAction held in
	/// OnHeroReborn.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnHeroReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnHeroReborn");

		LuaScriptMgr.Push(L, (Delegate)obj.OnHeroReborn);
		return 1;
	}

	/// <summary>
	/// Reads the OnEquipmentDec handler. Note that it pairs with set_OnEquipmentDec, not with any
	/// method in the regs table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnEquipmentDec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnEquipmentDec");

		LuaScriptMgr.Push(L, (Delegate)obj.OnEquipmentDec);
		return 1;
	}

	/// <summary>
	/// Returns the current OnTreasureReborn handler to Lua. This is whatever the last assignment
	/// stored, since the setters replace the handler rather than add to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnTreasureReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnTreasureReborn");

		LuaScriptMgr.Push(L, (Delegate)obj.OnTreasureReborn);
		return 1;
	}

	/// <summary>
	/// Same pattern, pushing the OnFragmentResolve handler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFragmentResolve(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFragmentResolve");

		LuaScriptMgr.Push(L, (Delegate)obj.OnFragmentResolve);
		return 1;
	}

	/// <summary>
	/// Same pattern, pushing the OnGemReborn handler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnGemReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnGemReborn");

		LuaScriptMgr.Push(L, (Delegate)obj.OnGemReborn);
		return 1;
	}

	/// <summary>
	/// Same pattern, pushing the OnEquipmentReborn handler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnEquipmentReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnEquipmentReborn");

		LuaScriptMgr.Push(L, (Delegate)obj.OnEquipmentReborn);
		return 1;
	}

	/// <summary>
	/// Same pattern, pushing the OnLuaItemProcessOver handler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnLuaItemProcessOver(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnLuaItemProcessOver");

		LuaScriptMgr.Push(L, (Delegate)obj.OnLuaItemProcessOver);
		return 1;
	}

	/// <summary>
	/// Uses PushDictionary rather than Push, so the map goes through the library's dictionary
	/// conversion. The map returned is the one currently on the object, which set_ResolveDataDic
	/// can replace wholesale.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResolveDataDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ResolveDataDic");

		LuaScriptMgr.PushDictionary(L, obj.ResolveDataDic);
		return 1;
	}

	/// <summary>
	/// Pushed with PushList. Lua gets no setter for this field, because Register passes null in
	/// that slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Capabilities(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Capabilities");

		LuaScriptMgr.PushList(L, obj.Capabilities);
		return 1;
	}

	/// <summary>
	/// Runs on the Lua assignment obj.OnHeroResolve = v. For a __newindex call the stack holds the
	/// object at 1, the key name at 2 and the value at 3, which is why every setter reads index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnHeroResolve(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnHeroResolve");

		LuaTypes types = LuaDLL.lua_type(L, 3);

		// Only a value of Lua function type takes this branch. Anything else, including an
		// existing .NET delegate, goes through GetNetObject below.
		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures both func and the L from this assignment, so later C#
			// invocations call into that same Lua state. For example, OnHeroResolve(new long[]{5,
			// 9}) reaches the Lua function as one array argument holding 5 and 9. The 1 passed to
			// PCall is that argument count, and the err from BeginPCall is handed to both PCall
			// and EndPCall to pair them.
			obj.OnHeroResolve = (param0) => {
				int err = func.BeginPCall();
				LuaScriptMgr.PushArray(L, param0);
				func.PCall(err,1);
				func.EndPCall(err);
			};
		}
		else
		{
			// The converted object is cast to FFAction<long[]> and stored as is, replacing any
			// earlier handler.
			obj.OnHeroResolve = (CALTAVIA.FFAction<long[]>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<long[]>));
		}

		return 0;
	}

	/// <summary>
	/// Unlike OnHeroResolve, this callback takes no parameters. A Lua function is wrapped with
	/// func.Call(), so it receives no arguments, and the closure discards anything it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnHeroReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnHeroReborn");

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnHeroReborn = () => {
				func.Call();
			};
		}
		else
		{
			obj.OnHeroReborn = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	/// <summary>
	/// Same parameterless wrapping as set_OnHeroReborn. Plain assignment means a new handler
	/// replaces the old one instead of chaining to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnEquipmentDec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnEquipmentDec");

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnEquipmentDec = () => {
				func.Call();
			};
		}
		else
		{
			obj.OnEquipmentDec = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	/// <summary>
	/// Same parameterless wrapping. The closure keeps func alive for as long as the object holds
	/// this handler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnTreasureReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnTreasureReborn");

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnTreasureReborn = () => {
				func.Call();
			};
		}
		else
		{
			obj.OnTreasureReborn = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	/// <summary>
	/// Same parameterless wrapping, applied to OnFragmentResolve.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFragmentResolve(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFragmentResolve");

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnFragmentResolve = () => {
				func.Call();
			};
		}
		else
		{
			obj.OnFragmentResolve = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	/// <summary>
	/// Same parameterless wrapping, applied to OnGemReborn.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnGemReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnGemReborn");

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnGemReborn = () => {
				func.Call();
			};
		}
		else
		{
			obj.OnGemReborn = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	/// <summary>
	/// Same parameterless wrapping, applied to OnEquipmentReborn.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnEquipmentReborn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnEquipmentReborn");

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnEquipmentReborn = () => {
				func.Call();
			};
		}
		else
		{
			obj.OnEquipmentReborn = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	/// <summary>
	/// Installs the handler for OnLuaItemProcessOver with the same parameterless wrapping.
	/// BroadCastLuaItemProcessOver below is the Lua-callable method of the matching name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnLuaItemProcessOver(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnLuaItemProcessOver");

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnLuaItemProcessOver = () => {
				func.Call();
			};
		}
		else
		{
			obj.OnLuaItemProcessOver = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	/// <summary>
	/// Has no Lua-function branch. The value at index 3 is converted through GetNetObject to a
	/// Dictionary&lt;long, Int32&gt; and replaces the object's reference rather than merging into
	/// it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResolveDataDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ResolveDataDic");

		obj.ResolveDataDic = (System.Collections.Generic.Dictionary<long, Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<long, Int32>));
		return 0;
	}

	/// <summary>
	/// Expects three stack slots: self, a capability number and an Int32. Lua numbers arrive as
	/// doubles, so the capability is converted double to int to enum. A value of 2.9 becomes 2 by
	/// truncation, and an int with no named enum member still passes the cast unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConfCapability(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		CALTAVIA.FurnaceCapability arg0 = (CALTAVIA.FurnaceCapability)(int)LuaScriptMgr.GetNumber(L, 2);
		Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.ConfFurnaceCapability o = obj.GetConfCapability(arg0,arg1);
		// PushObject returns the ConfFurnaceCapability as an object reference, which Lua can later
		// pass back into NeedIndicator.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes self plus a ConfFurnaceCapability at index 2, such as one returned by
	/// GetConfCapability, and pushes one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NeedIndicator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		CALTAVIA.ConfFurnaceCapability arg0 = (CALTAVIA.ConfFurnaceCapability)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfFurnaceCapability));
		bool o = obj.NeedIndicator(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static with an argument count of 0, so it must be called as
	/// FF.FurnaceMan.IsEquipmentGradingCached(). A colon call passes the table, makes the count 1
	/// and fails the check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquipmentGradingCached(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = CALTAVIA.FurnaceMan.IsEquipmentGradingCached();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static, takes no arguments and pushes no results. The same dot-call rule applies.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearEquipmentGradingCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.FurnaceMan.ClearEquipmentGradingCache();
		return 0;
	}

	/// <summary>
	/// Static. The key at index 1 is read with GetLong, while index 2 goes through GetNumber and an
	/// Int32 cast, so a Lua value of 3.5 there arrives as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEquipmentGradingCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.FurnaceMan.AddEquipmentGradingCache(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Static and comparison-shaped: it takes two DataBagSlot objects at indices 1 and 2 and pushes
	/// FurnaceMan's int result unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipmentsRebornSort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataBagSlot arg0 = (CALTAVIA.DataBagSlot)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataBagSlot));
		CALTAVIA.DataBagSlot arg1 = (CALTAVIA.DataBagSlot)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataBagSlot));
		int o = CALTAVIA.FurnaceMan.EquipmentsRebornSort(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static, with the same two-argument, int-result shape as EquipmentsRebornSort, but taking
	/// ConfBonus objects.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HeroAndFragmentFirst(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfBonus arg0 = (CALTAVIA.ConfBonus)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfBonus));
		CALTAVIA.ConfBonus arg1 = (CALTAVIA.ConfBonus)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfBonus));
		int o = CALTAVIA.FurnaceMan.HeroAndFragmentFirst(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Only self is allowed; a count of 1 rejects any extra argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		obj.OnInit();
		return 0;
	}

	/// <summary>
	/// The flag at index 2 is read with GetBoolean and forwarded to FurnaceMan.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnConfigLoadOrReload(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnConfigLoadOrReload(arg0);
		return 0;
	}

	/// <summary>
	/// GetArrayNumber&lt;long&gt; builds the long[] from index 2 before the call.
	/// CommitEquipmentResolve and CommitFragmentResolve read their ids the same way, while the
	/// Reborn commits each take a single id through GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitHeroResolve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		long[] arg0 = LuaScriptMgr.GetArrayNumber<long>(L, 2);
		obj.CommitHeroResolve(arg0);
		return 0;
	}

	/// <summary>
	/// Takes self and a single 64-bit id read with GetLong, and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitHeroReborn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.CommitHeroReborn(arg0);
		return 0;
	}

	/// <summary>
	/// Same array form as CommitHeroResolve, forwarding to CommitEquipmentResolve.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitEquipmentResolve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		long[] arg0 = LuaScriptMgr.GetArrayNumber<long>(L, 2);
		obj.CommitEquipmentResolve(arg0);
		return 0;
	}

	/// <summary>
	/// Single-id form, forwarding to CommitTreasureReborn.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitTreasureReborn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.CommitTreasureReborn(arg0);
		return 0;
	}

	/// <summary>
	/// Array form, forwarding to CommitFragmentResolve.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitFragmentResolve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		long[] arg0 = LuaScriptMgr.GetArrayNumber<long>(L, 2);
		obj.CommitFragmentResolve(arg0);
		return 0;
	}

	/// <summary>
	/// Single-id form, forwarding to CommitGemReborn.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitGemReborn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.CommitGemReborn(arg0);
		return 0;
	}

	/// <summary>
	/// Single-id form, forwarding to CommitEquipmentReborn.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitEquipmentReborn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.CommitEquipmentReborn(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards the boolean at index 2 and pushes the boolean result as the one return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalculateNumOfNew(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = obj.CalculateNumOfNew(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes self only and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastLuaItemProcessOver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		obj.BroadCastLuaItemProcessOver();
		return 0;
	}

	/// <summary>
	/// Static. It takes one List&lt;ConfBonus&gt; at index 1 and returns no values to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MergeGemDogFood(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<CALTAVIA.ConfBonus> arg0 = (System.Collections.Generic.List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.ConfBonus>));
		CALTAVIA.FurnaceMan.MergeGemDogFood(arg0);
		return 0;
	}

	/// <summary>
	/// Instance method taking a DataItemTreasure at index 2. The List&lt;ConfBonus&gt; it returns
	/// is pushed with PushList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBonusOfTreasureRebornAfterCompressTreasureGifts(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemTreasure));
		System.Collections.Generic.List<CALTAVIA.ConfBonus> o = obj.GetBonusOfTreasureRebornAfterCompressTreasureGifts(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	/// <summary>
	/// Static, with the list at index 1 and a ConfItemTreasure at index 2. It returns no values to
	/// Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompressTreasureGifts(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.ConfBonus> arg0 = (System.Collections.Generic.List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.ConfBonus>));
		CALTAVIA.ConfItemTreasure arg1 = (CALTAVIA.ConfItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemTreasure));
		CALTAVIA.FurnaceMan.CompressTreasureGifts(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Same argument and result shape as GetBonusOfTreasureRebornAfterCompressTreasureGifts,
	/// forwarding to GetBonusOfTreasureReborn.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBonusOfTreasureReborn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		CALTAVIA.DataItemTreasure arg0 = (CALTAVIA.DataItemTreasure)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemTreasure));
		System.Collections.Generic.List<CALTAVIA.ConfBonus> o = obj.GetBonusOfTreasureReborn(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	/// <summary>
	/// Takes a DataItemEquipment instead of a treasure item. The resulting list is pushed the same
	/// way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBonusOfEquipmentReborn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FurnaceMan obj = (CALTAVIA.FurnaceMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FurnaceMan");
		CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemEquipment));
		System.Collections.Generic.List<CALTAVIA.ConfBonus> o = obj.GetBonusOfEquipmentReborn(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	/// <summary>
	/// Static. The argument is cast to IList&lt;ConfBonus&gt;, so any object implementing that
	/// interface is accepted, and the List&lt;ConfBonus&gt; result is pushed with PushList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MergeBonuses(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.IList<CALTAVIA.ConfBonus> arg0 = (System.Collections.Generic.IList<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.ConfBonus>));
		System.Collections.Generic.List<CALTAVIA.ConfBonus> o = CALTAVIA.FurnaceMan.MergeBonuses(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	/// <summary>
	/// Static, and its argument is cast to List&lt;ConfBonus&gt; rather than the IList accepted by
	/// MergeBonuses, so the object passed must be a concrete List. No value is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortMergedBonuses_TreasureReborn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<CALTAVIA.ConfBonus> arg0 = (System.Collections.Generic.List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.ConfBonus>));
		CALTAVIA.FurnaceMan.SortMergedBonuses_TreasureReborn(arg0);
		return 0;
	}
}
