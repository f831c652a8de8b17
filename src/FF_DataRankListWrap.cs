/*
 * Exposes CALTAVIA.DataRankList to Lua as FF.DataRankList. It offers a no-argument New,
 * GetClassType, a Reset instance method and four read-write fields. Getters read the list object
 * from stack slot 1 and push one value, and setters take the new value from slot 3. rank_list is
 * pushed with PushList and set from a List of CALTAVIA.DataRank, while my holds a single DataRank.
 */
using System;
using LuaInterface;

public class FF_DataRankListWrap
{
	/// <summary>
	/// The type that GetClassType returns to Lua.
	/// </summary>
	private static Type classType = typeof(CALTAVIA.DataRankList);

	public static void Register(IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[]
		{
			new LuaMethod("Reset", new LuaCSFunction(FF_DataRankListWrap.Reset)),
			new LuaMethod("New", new LuaCSFunction(FF_DataRankListWrap._CreateFF_DataRankList)),
			new LuaMethod("GetClassType", new LuaCSFunction(FF_DataRankListWrap.GetClassType))
		};
		// Every field here has both a getter and a setter, so Lua can read and replace all four.
		LuaField[] array2 = new LuaField[]
		{
			new LuaField("version", new LuaCSFunction(FF_DataRankListWrap.get_version), new LuaCSFunction(FF_DataRankListWrap.set_version)),
			new LuaField("my", new LuaCSFunction(FF_DataRankListWrap.get_my), new LuaCSFunction(FF_DataRankListWrap.set_my)),
			new LuaField("rank_list", new LuaCSFunction(FF_DataRankListWrap.get_rank_list), new LuaCSFunction(FF_DataRankListWrap.set_rank_list)),
			new LuaField("time", new LuaCSFunction(FF_DataRankListWrap.get_time), new LuaCSFunction(FF_DataRankListWrap.set_time))
		};
		// Binds both arrays under FF.DataRankList, with object as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.DataRankList", typeof(CALTAVIA.DataRankList), array, array2, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_DataRankList(IntPtr L)
	{
		// Only a call with no arguments builds an object; any other count raises a Lua error
		// naming FF.DataRankList.New.
		int count = LuaDLL.lua_gettop(L);
		int result;
		if (count == 0)
		{
			CALTAVIA.DataRankList obj = new CALTAVIA.DataRankList();
			LuaScriptMgr.PushObject(L, obj);
			result = 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataRankList.New");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, FF_DataRankListWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_version(IntPtr L)
	{
		// The target is read from slot 1, and a null target is reported with the field name before
		// any value is pushed.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRankList dataRankList = (CALTAVIA.DataRankList)luaObject;
		if (dataRankList == null)
		{
			LuaScriptMgr.NilTargetError(L, "version");
		}
		LuaScriptMgr.Push(L, dataRankList.version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_my(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRankList dataRankList = (CALTAVIA.DataRankList)luaObject;
		if (dataRankList == null)
		{
			LuaScriptMgr.NilTargetError(L, "my");
		}
		// my is pushed as an object, and set_my expects a CALTAVIA.DataRank back.
		LuaScriptMgr.PushObject(L, dataRankList.my);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rank_list(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRankList dataRankList = (CALTAVIA.DataRankList)luaObject;
		if (dataRankList == null)
		{
			LuaScriptMgr.NilTargetError(L, "rank_list");
		}
		// The whole list is handed over through PushList, typed by DataRank elements.
		LuaScriptMgr.PushList<CALTAVIA.DataRank>(L, dataRankList.rank_list);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_time(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRankList dataRankList = (CALTAVIA.DataRankList)luaObject;
		if (dataRankList == null)
		{
			LuaScriptMgr.NilTargetError(L, "time");
		}
		LuaScriptMgr.Push(L, dataRankList.time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_version(IntPtr L)
	{
		// As in every setter here, slot 2 is skipped and the value comes from slot 3.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRankList dataRankList = (CALTAVIA.DataRankList)luaObject;
		if (dataRankList == null)
		{
			LuaScriptMgr.NilTargetError(L, "version");
		}
		// The Lua number is truncated to int, so 2.7 becomes 2.
		dataRankList.version = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_my(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRankList dataRankList = (CALTAVIA.DataRankList)luaObject;
		if (dataRankList == null)
		{
			LuaScriptMgr.NilTargetError(L, "my");
		}
		dataRankList.my = (CALTAVIA.DataRank)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataRank));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rank_list(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRankList dataRankList = (CALTAVIA.DataRankList)luaObject;
		if (dataRankList == null)
		{
			LuaScriptMgr.NilTargetError(L, "rank_list");
		}
		// Slot 3 is fetched with List<CALTAVIA.DataRank> as the expected type, and the result
		// replaces the whole field rather than its elements.
		dataRankList.rank_list = (System.Collections.Generic.List<CALTAVIA.DataRank>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.DataRank>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_time(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataRankList dataRankList = (CALTAVIA.DataRankList)luaObject;
		if (dataRankList == null)
		{
			LuaScriptMgr.NilTargetError(L, "time");
		}
		// time uses GetLong, which keeps the full 64-bit value.
		dataRankList.time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		// Only the object itself is allowed as an argument, so Lua calls this as list:Reset().
		// Nothing is pushed, so the call returns no values.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataRankList dataRankList = (CALTAVIA.DataRankList)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataRankList");
		dataRankList.Reset();
		return 0;
	}
}
