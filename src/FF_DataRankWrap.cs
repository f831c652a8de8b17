/*
 * Exposes CALTAVIA.DataRank to Lua as the library "FF.DataRank". Register hands a constructor, a
 * type query and eleven getter/setter pairs to LuaScriptMgr.RegisterLib, and each callback then
 * works only through the Lua stack passed as L. Getters take the target object from stack index 1,
 * push one field value and return 1. Setters take the same target plus a new value from index 3,
 * write it and return 0. The static classType is what GetClassType pushes, and it names the same
 * type given to RegisterLib.
 */
using System;
using LuaInterface;

public class FF_DataRankWrap
{
	/// <summary>
	/// The arrays are sized to exactly the entries filled, so adding a method or field means
	/// raising the matching length too, or the new index falls outside the array. Passing
	/// typeof(object) last registers the library with no game base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regsArray = new LuaMethod[2];
		LuaField[] fieldArray = new LuaField[11];
		regsArray[0] = new LuaMethod("New", _CreateFF_DataRank);
		regsArray[1] = new LuaMethod("GetClassType", GetClassType);
		// Each entry binds one Lua key to a getter/setter pair; only the accessor bodies tie that
		// key to a DataRank member, so the string and the member name could differ.
		fieldArray[0] = new LuaField("rankingType", get_rankingType, set_rankingType);
		fieldArray[1] = new LuaField("id", get_id, set_id);
		fieldArray[2] = new LuaField("rank", get_rank, set_rank);
		fieldArray[3] = new LuaField("old_rank", get_old_rank, set_old_rank);
		fieldArray[4] = new LuaField("level", get_level, set_level);
		fieldArray[5] = new LuaField("name", get_name, set_name);
		fieldArray[6] = new LuaField("value", get_value, set_value);
		fieldArray[7] = new LuaField("value1", get_value1, set_value1);
		fieldArray[8] = new LuaField("value2", get_value2, set_value2);
		fieldArray[9] = new LuaField("extraId", get_extraId, set_extraId);
		fieldArray[10] = new LuaField("extraName", get_extraName, set_extraName);
		LuaScriptMgr.RegisterLib(L, "FF.DataRank", typeof(CALTAVIA.DataRank), regsArray, fieldArray, typeof(object));
	}

	/// <summary>
	/// The attribute marks the static method as callable from native Lua code, which ahead-of-time
	/// compiled Mono builds need for methods passed as a LuaCSFunction; every callback below
	/// carries it for that reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_DataRank(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which for a call from Lua is the
		// argument count; only New() with no arguments builds an object, so New(x) takes the error
		// branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.DataRank obj = new CALTAVIA.DataRank();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			// Any other argument count is reported through luaL_error with this message; the
			// return 0 after it reports no results.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataRank.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rankingType(IntPtr L)
	{
		// For an accessor call, index 1 holds the DataRank being read; the explicit cast throws
		// InvalidCastException if a non-null object of another type is there.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rankingType");

		// Lua sees rankingType only as an integer: it is cast to int here and cast back from a
		// number in set_rankingType.
		LuaScriptMgr.Push(L, (int)obj.rankingType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "id");

		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rank");

		LuaScriptMgr.Push(L, obj.rank);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_old_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "old_rank");

		// old_rank is a separate field from rank; nothing in this wrapper copies one into the
		// other, so Lua code sets each itself.
		LuaScriptMgr.Push(L, obj.old_rank);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "level");

		LuaScriptMgr.Push(L, obj.level);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "name");

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "value");

		// value, value1 and value2 are read and written independently of each other.
		LuaScriptMgr.Push(L, obj.value);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_value1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "value1");

		LuaScriptMgr.Push(L, obj.value1);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_value2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "value2");

		LuaScriptMgr.Push(L, obj.value2);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_extraId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "extraId");

		LuaScriptMgr.Push(L, obj.extraId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_extraName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "extraName");

		LuaScriptMgr.Push(L, obj.extraName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rankingType(IntPtr L)
	{
		// Setters read the target from index 1 and the new value from index 3, skipping index 2.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rankingType");

		obj.rankingType = (CALTAVIA.RankingType)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "id");

		// id is read with GetLong, so it is not narrowed to int the way rank and level are.
		obj.id = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "rank");

		// The (int) cast drops any fraction: if GetNumber yields 4.9, rank becomes 4.
		obj.rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_old_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "old_rank");

		obj.old_rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "level");

		obj.level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "name");

		// name and extraName both come from GetString at index 3.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "value");

		obj.value = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_value1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "value1");

		obj.value1 = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_value2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "value2");

		obj.value2 = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_extraId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "extraId");

		obj.extraId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_extraName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRank obj = (CALTAVIA.DataRank)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "extraName");

		obj.extraName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// The field is initialized before GetClassType first reads it, so its place at the end of the
	/// class does not affect behaviour.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DataRank);
}
