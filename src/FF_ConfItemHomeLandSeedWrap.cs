/*
 * Exposes CALTAVIA.ConfItemHomeLandSeed to Lua under the name FF.ConfItemHomeLandSeed. Register
 * builds two tables and hands both to LuaScriptMgr.RegisterLib. The method table holds a
 * zero-argument constructor and a type lookup. The field table pairs each of nine field names with
 * a getter and a setter. Every accessor takes its target object from stack slot 1 and reports
 * NilTargetError when it is null. A getter then pushes the field's value and returns 1, while a
 * setter reads the new value from slot 3, stores it and returns 0. The callbacks are private, so
 * Lua reaches them only through the tables Register installs.
 */
using System;
using LuaInterface;

public class FF_ConfItemHomeLandSeedWrap
{
	/// <summary>
	/// Cached Type of the wrapped class; GetClassType pushes this same object on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfItemHomeLandSeed);

	/// <summary>
	/// Builds both tables and registers them in a single RegisterLib call on the given Lua state.
	/// Adding a field means adding a LuaField entry here plus a matching get_/set_ pair below.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
new LuaMethod("New", _CreateFF_ConfItemHomeLandSeed),
new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry binds a Lua-visible name to a getter and a setter. The names match the C#
		// member names, and each accessor repeats its name in the string it passes to
		// NilTargetError.
		LuaField[] fields = new LuaField[]
		{
new LuaField("init_bonus", get_init_bonus, set_init_bonus),
new LuaField("rand_event_effect_min_count", get_rand_event_effect_min_count, set_rand_event_effect_min_count),
new LuaField("steal_max_count", get_steal_max_count, set_steal_max_count),
new LuaField("steal_min_pertime", get_steal_min_pertime, set_steal_min_pertime),
new LuaField("steal_max_pertime", get_steal_max_pertime, set_steal_max_pertime),
new LuaField("rand_event_rate", get_rand_event_rate, set_rand_event_rate),
new LuaField("rand_event_max_count", get_rand_event_max_count, set_rand_event_max_count),
new LuaField("plantstates", get_plantstates, set_plantstates),
new LuaField("event_rates", get_event_rates, set_event_rates),
		};

		// CALTAVIA.ConfItem is passed as the final type argument, in the same position as in the
		// other wrappers here.
		LuaScriptMgr.RegisterLib(L, "FF.ConfItemHomeLandSeed", typeof(CALTAVIA.ConfItemHomeLandSeed), regs, fields, typeof(CALTAVIA.ConfItem));
	}


	/// <summary>
	/// The attribute marks the method as a callback invoked from native code, which Mono
	/// ahead-of-time builds require for managed methods handed to native code. Every callback below
	/// carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemHomeLandSeed(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which is the argument count. Only
		// zero is accepted, so New() builds an object while New(1) takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfItemHomeLandSeed obj = new CALTAVIA.ConfItemHomeLandSeed();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one result, the new object, was pushed.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemHomeLandSeed.New");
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
	static int get_init_bonus(IntPtr L)
	{
		// Slot 1 holds the target. An explicit cast of a non-null object of another type throws
		// InvalidCastException, while null passes the cast and reaches the check below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "init_bonus");
		
		// init_bonus is a ConfBonus object, so it goes through PushObject. The int fields below
		// use Push, and the array fields use PushArray.
		LuaScriptMgr.PushObject(L, obj.init_bonus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rand_event_effect_min_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rand_event_effect_min_count");
		
		LuaScriptMgr.Push(L, obj.rand_event_effect_min_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_steal_max_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "steal_max_count");
		
		LuaScriptMgr.Push(L, obj.steal_max_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_steal_min_pertime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "steal_min_pertime");
		
		LuaScriptMgr.Push(L, obj.steal_min_pertime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_steal_max_pertime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "steal_max_pertime");
		
		LuaScriptMgr.Push(L, obj.steal_max_pertime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rand_event_rate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rand_event_rate");
		
		LuaScriptMgr.Push(L, obj.rand_event_rate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rand_event_max_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rand_event_max_count");
		
		LuaScriptMgr.Push(L, obj.rand_event_max_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_plantstates(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "plantstates");
		
		// plantstates is an array, so it is pushed with PushArray rather than Push or PushObject.
		LuaScriptMgr.PushArray(L, obj.plantstates);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_event_rates(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "event_rates");
		
		LuaScriptMgr.PushArray(L, obj.event_rates);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_init_bonus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "init_bonus");
		
		// The new value sits in stack slot 3. GetNetObject is given ConfBonus as the expected
		// type, and the result is cast to ConfBonus before it is stored.
		obj.init_bonus = (CALTAVIA.ConfBonus)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfBonus));
		// Setters return 0 because they push nothing back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rand_event_effect_min_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rand_event_effect_min_count");
		
		// GetNumber reads a Lua number, and the int cast truncates toward zero, so 3.7 stores 3
		// and -2.5 stores -2.
		obj.rand_event_effect_min_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_steal_max_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "steal_max_count");
		
		obj.steal_max_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_steal_min_pertime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "steal_min_pertime");
		
		obj.steal_min_pertime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_steal_max_pertime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "steal_max_pertime");
		
		obj.steal_max_pertime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rand_event_rate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rand_event_rate");
		
		// The rate is stored as an int, so a fractional value such as 0.5 from Lua becomes 0 here.
		obj.rand_event_rate = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rand_event_max_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rand_event_max_count");
		
		obj.rand_event_max_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_plantstates(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "plantstates");
		
		// GetArrayObject reads slot 3 as a ConfPlantState array. The field is reassigned to it,
		// replacing the previous array rather than merging entries into it.
		obj.plantstates = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfItemHomeLandSeed.ConfPlantState>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_event_rates(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemHomeLandSeed obj = (CALTAVIA.ConfItemHomeLandSeed)o;
		
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "event_rates");
		
		// The field is reassigned to a ConfRandEventRate array read from slot 3, replacing the old
		// array as a whole.
		obj.event_rates = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfItemHomeLandSeed.ConfRandEventRate>(L, 3);
		return 0;
	}
}
