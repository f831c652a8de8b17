/*
 * Binds CALTAVIA.ConfItemAddValue to Lua as FF.ConfItemAddValue and passes CALTAVIA.ConfItem as
 * the last RegisterLib argument. Register publishes New, GetClassType and accessors for two
 * fields; each accessor finds its target in stack slot 1, and setters take the new value from slot
 * 3.
 */
using System;
using LuaInterface;

public class FF_ConfItemAddValueWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfItemAddValue),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("recommend_batch_count", get_recommend_batch_count, set_recommend_batch_count),
			new LuaField("bonus", get_bonus, set_bonus),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfItemAddValue", typeof(CALTAVIA.ConfItemAddValue), regs, fields, typeof(CALTAVIA.ConfItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemAddValue(IntPtr L)
	{
		// Only an empty argument list builds an object; any argument count above zero reaches
		// luaL_error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfItemAddValue obj = new CALTAVIA.ConfItemAddValue();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}


		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemAddValue.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_recommend_batch_count(IntPtr L)
	{
		// The cast throws InvalidCastException if slot 1 holds a different C# type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemAddValue obj = (CALTAVIA.ConfItemAddValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "recommend_batch_count");
		LuaScriptMgr.Push(L, obj.recommend_batch_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bonus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemAddValue obj = (CALTAVIA.ConfItemAddValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "bonus");
		// bonus is pushed as an object through PushObject, unlike the numeric
		// recommend_batch_count.
		LuaScriptMgr.PushObject(L, obj.bonus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_recommend_batch_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemAddValue obj = (CALTAVIA.ConfItemAddValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "recommend_batch_count");
		// If GetNumber returns a double, the int cast truncates it, so 3.9 becomes 3.
		obj.recommend_batch_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bonus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemAddValue obj = (CALTAVIA.ConfItemAddValue)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "bonus");
		// GetNetObject is asked for a ConfBonus at slot 3, and its result is cast, so a returned
		// object of another type would throw InvalidCastException.
		obj.bonus = (CALTAVIA.ConfBonus)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfBonus));
		return 0;
	}

	static Type classType = typeof(CALTAVIA.ConfItemAddValue);
}
