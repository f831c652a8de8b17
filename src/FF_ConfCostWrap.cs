/*
 * Lets Lua scripts create, read, change and copy CALTAVIA.ConfCost objects under the name
 * FF.ConfCost. Register binds six callable entries and four fields: cost_type, cost_id and
 * cost_count can be read and written, while NameWithColor is read-only. NewConfCost, CloneConfCost
 * and GetCopyedConfCost take plain arguments and push back the ConfCost they receive, while Clone
 * works on an instance passed as self. The goods type crosses the boundary as an integer in both
 * directions and is cast to and from CALTAVIA.EGoodsType.
 */
using UnityEngine;
using System;
using LuaInterface;

public class FF_ConfCostWrap
{
	/// <summary>
	/// Stored once so GetClassType pushes the same Type instance on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfCost);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CloneConfCost", CloneConfCost),
			new LuaMethod("NewConfCost", NewConfCost),
			new LuaMethod("GetCopyedConfCost", GetCopyedConfCost),
			new LuaMethod("Clone", Clone),
			new LuaMethod("New", _CreateFF_ConfCost),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("cost_type", get_cost_type, set_cost_type),
			new LuaField("cost_id", get_cost_id, set_cost_id),
			new LuaField("cost_count", get_cost_count, set_cost_count),
			new LuaField("NameWithColor", get_NameWithColor, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfCost", typeof(CALTAVIA.ConfCost), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfCost(IntPtr L)
	{
		// New accepts no arguments and returns an instance from the parameterless constructor, and
		// any argument makes luaL_error raise a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfCost obj = new CALTAVIA.ConfCost();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfCost.New");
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
	static int get_cost_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCost obj = (CALTAVIA.ConfCost)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cost_type");

		// The enum is pushed as its int value, so Lua sees a number and must compare it against
		// numbers.
		LuaScriptMgr.Push(L, (int)obj.cost_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cost_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCost obj = (CALTAVIA.ConfCost)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cost_id");

		LuaScriptMgr.Push(L, obj.cost_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cost_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCost obj = (CALTAVIA.ConfCost)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cost_count");

		LuaScriptMgr.Push(L, obj.cost_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameWithColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCost obj = (CALTAVIA.ConfCost)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "NameWithColor");

		LuaScriptMgr.Push(L, obj.NameWithColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cost_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCost obj = (CALTAVIA.ConfCost)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cost_type");

		// The number is cast to int and then to EGoodsType with no range check, so 2.0 stores
		// member value 2, and a number matching no defined member is still stored.
		obj.cost_type = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cost_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCost obj = (CALTAVIA.ConfCost)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cost_id");

		// The int cast drops any fraction, and no bound is applied, so a negative value is stored
		// as given.
		obj.cost_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cost_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfCost obj = (CALTAVIA.ConfCost)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cost_count");

		obj.cost_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloneConfCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument at index 1 is read by type as the ConfCost to copy, and the static
		// CloneConfCost does the copying.
		CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfCost));
		CALTAVIA.ConfCost o = CALTAVIA.ConfCost.CloneConfCost(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewConfCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Arguments are positional: goods type, then count, then id, matching the order
		// NewConfCost takes them.
		CALTAVIA.EGoodsType arg0 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.ConfCost o = CALTAVIA.ConfCost.NewConfCost(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCopyedConfCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The source ConfCost and an int from index 2 go to the static GetCopyedConfCost, and the
		// ConfCost it returns becomes the single Lua result.
		CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfCost));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfCost o = CALTAVIA.ConfCost.GetCopyedConfCost(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The instance is read from index 1 by the FF.ConfCost name, as in c:Clone().
		CALTAVIA.ConfCost obj = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfCost");
		object o = obj.Clone();
		// Clone's result is typed object rather than ConfCost, so it is pushed through
		// PushVarObject instead of the PushObject used by the other copy entries.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}
}
