/*
 * Exposes CALTAVIA.Unity.GameObjectPoolBase to Lua as FF.Unity.GameObjectPoolBase. Register adds
 * four instance methods that forward to the pool, the two class functions New and GetClassType,
 * and three read-only properties. Lua cannot create a pool itself, because New always raises an
 * error, so instances must come from C# code that pushes them. Instance methods expect colon-call
 * syntax, with the pool in stack slot 1.
 */
using System;
using LuaInterface;
public class EvdeDor_GameObjectPoolBaseWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Alloc", Alloc),
			new LuaMethod("Dealloc", Dealloc),
			new LuaMethod("DeallocAll", DeallocAll),
			new LuaMethod("Release", Release),
			new LuaMethod("New", _CreateEvdeDor_GameObjectPoolBase),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes each of these properties read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Busy", get_Busy, null),
			new LuaField("Count", get_Count, null),
			new LuaField("MaxUseCount", get_MaxUseCount, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.GameObjectPoolBase", typeof(CALTAVIA.Unity.GameObjectPoolBase), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Always raises a Lua error, whatever arguments are given.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_GameObjectPoolBase(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Unity.GameObjectPoolBase class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Busy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPoolBase obj = (CALTAVIA.Unity.GameObjectPoolBase)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Busy");

		// Busy is handed over with PushList rather than Push, the list overload of LuaScriptMgr.
		LuaScriptMgr.PushList(L, obj.Busy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPoolBase obj = (CALTAVIA.Unity.GameObjectPoolBase)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Count");

		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxUseCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GameObjectPoolBase obj = (CALTAVIA.Unity.GameObjectPoolBase)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MaxUseCount");

		LuaScriptMgr.Push(L, obj.MaxUseCount);
		return 1;
	}

	/// <summary>
	/// Method pattern: CheckArgsCount rejects any call whose stack size differs from the expected
	/// count, here 1 for pool:Alloc(). GetNetObjectSelf then fetches the pool from slot 1, using
	/// the class name in its error text. The GameObject returned by the pool is pushed as the
	/// single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Alloc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GameObjectPoolBase obj = (CALTAVIA.Unity.GameObjectPoolBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.GameObjectPoolBase");
		UnityEngine.GameObject o = obj.Alloc();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dealloc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.GameObjectPoolBase obj = (CALTAVIA.Unity.GameObjectPoolBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.GameObjectPoolBase");
		// The object to give back is read from slot 2 as a GameObject, so pool:Dealloc(go)
		// supplies exactly the two stack entries checked above.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.Dealloc(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeallocAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GameObjectPoolBase obj = (CALTAVIA.Unity.GameObjectPoolBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.GameObjectPoolBase");
		obj.DeallocAll();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Release(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GameObjectPoolBase obj = (CALTAVIA.Unity.GameObjectPoolBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Unity.GameObjectPoolBase");
		obj.Release();
		return 0;
	}

	/// <summary>
	/// Cached Type returned by GetClassType and registered with RegisterLib.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.GameObjectPoolBase);
}
