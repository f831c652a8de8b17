/*
 * Exposes the UIAppendedModelMan manager to Lua scripts under the name FF.Game.UIAppendedModelMan.
 * Register builds a table of Lua-callable static functions and passes it, with the wrapped type
 * and its Singleton base, to LuaScriptMgr.RegisterLib. Each wrapper takes the manager instance
 * from stack index 1 and converts the remaining stack values to C# types. It then forwards the
 * call and returns how many values it pushed back to Lua.
 */
using LuaInterface;
using System;
using System.Collections;
using System.Collections.Generic;

public class FF_Game_UIAppendedModelManWrap
{
	public static void Register(IntPtr L)
	{
		// These strings are the keys Lua code calls, and each one is bound to the wrapper next to
		// it.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PreloadBundles", PreloadBundles),
			new LuaMethod("Instantiate", Instantiate),
			new LuaMethod("DestroyWithUINode", DestroyWithUINode),
			new LuaMethod("New", _CreateFF_Game_UIAppendedModelMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The manager exposes no fields or properties to Lua, so this array is empty.
		LuaField[] fields = new LuaField[]
		{
		};

		// The last argument names the base type for this registration, here the singleton base of
		// the manager.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UIAppendedModelMan", typeof(CALTAVIA.Game.UIAppendedModelMan), regs, fields, typeof(CALTAVIA.Singleton<CALTAVIA.Game.UIAppendedModelMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_UIAppendedModelMan(IntPtr L)
	{
		// Calling New from Lua always raises a Lua error, so scripts can't construct the manager.
		LuaDLL.luaL_error(L, "FF.Game.UIAppendedModelMan class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.UIAppendedModelMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBundles(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIAppendedModelMan obj = (CALTAVIA.Game.UIAppendedModelMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIAppendedModelMan");
		// The enum arrives as a Lua number (a double); it is truncated to int before the cast, so
		// 2.7 becomes situation value 2.
		CALTAVIA.UISceneModelSituation arg0 = (CALTAVIA.UISceneModelSituation)(int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg1 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		obj.PreloadBundles(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Instantiate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIAppendedModelMan obj = (CALTAVIA.Game.UIAppendedModelMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIAppendedModelMan");
		CALTAVIA.Unity.UINode arg0 = (CALTAVIA.Unity.UINode)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINode));
		CALTAVIA.UISceneModelSituation arg1 = (CALTAVIA.UISceneModelSituation)(int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Unity.GUIUniversalView[] o = obj.Instantiate(arg0,arg1);
		// The whole returned array is pushed as one Lua value, which matches the return count of
		// 1.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyWithUINode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIAppendedModelMan obj = (CALTAVIA.Game.UIAppendedModelMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIAppendedModelMan");
		CALTAVIA.Unity.UINode arg0 = (CALTAVIA.Unity.UINode)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINode));
		obj.DestroyWithUINode(arg0);
		return 0;
	}
}
