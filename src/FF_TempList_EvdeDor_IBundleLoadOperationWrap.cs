/*
 * Exposes CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation> to Lua as
 * "FF_TempList_EvdeDor_IBundleLoadOperation", with object as its base type. Scripts get an
 * instance either from New, which constructs a fresh list, or from Alloc, which asks the TempList
 * type for one. Both are pushed with PushList. Dispose, get_Item and set_Item then take that
 * instance as argument 1.
 */
using System;
using LuaInterface;

public class FF_TempList_EvdeDor_IBundleLoadOperationWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("Alloc", Alloc),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("set_Item", set_Item),
			new LuaMethod("New", _CreateFF_TempList_EvdeDor_IBundleLoadOperation),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "FF_TempList_EvdeDor_IBundleLoadOperation", typeof(CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation>), reg, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_TempList_EvdeDor_IBundleLoadOperation(IntPtr L)
	{
		// New accepts no arguments; any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation> obj = new CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation>();
			LuaScriptMgr.PushList(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.TempList<FF.Unity.IBundleLoadOperation>.New");
			return 0;
		}
	}

	static Type classType = typeof(CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation>);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Alloc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Unlike New, this calls the static TempList Alloc rather than the constructor, so how the
		// instance is obtained is left to TempList.
		CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation> o = CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation>.Alloc();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation> o = (CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TempList<FF.Unity.IBundleLoadOperation>");
		// Nothing is pushed, so the method returns 0 results.
		o.Dispose();
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation> obj = (CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TempList<FF.Unity.IBundleLoadOperation>");
		// The index goes to the C# indexer unchanged, with no shift from Lua's 1-based convention.
		// Scripts must use whatever base the TempList indexer expects.
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.IBundleLoadOperation ret = obj[index];
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation> obj = (CALTAVIA.TempList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TempList<FF.Unity.IBundleLoadOperation>");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		// Argument 3 is the element to store. Argument 2, the index, is used as is, as in
		// get_Item.
		CALTAVIA.Unity.IBundleLoadOperation arg1 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		obj[index] = arg1;
		return 0;
	}
}
