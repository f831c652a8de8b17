/*
 * Lets Lua drive GUIWorldMapMonsters, registered as FF.Game.GUIWorldMapMonsters with MonoBehaviour
 * as parent. Every callback except __eq calls a static member, so no instance is read from the
 * stack and arguments start at index 1. MoveTo is offered three ways. One entry picks the overload
 * by argument count, and two fixed-signature names skip that dispatch.
 */
using System;
using CALTAVIA;
using CALTAVIA.Game;
using LuaInterface;

public class FF_Game_GUIWorldMapMonstersWrap
{
	static Type classType = typeof(CALTAVIA.Game.GUIWorldMapMonsters);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PreloadBeforeShow", PreloadBeforeShow),
			new LuaMethod("LoadScene", LoadScene),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("MoveTo", MoveTo),
			new LuaMethod("MoveTo__Int32", MoveTo__Int32),
			new LuaMethod("MoveTo__Int32_Boolean", MoveTo__Int32_Boolean),
			new LuaMethod("New", _CreateFF_Game_GUIWorldMapMonsters),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIWorldMapMonsters", typeof(CALTAVIA.Game.GUIWorldMapMonsters), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIWorldMapMonsters(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.GUIWorldMapMonsters class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBeforeShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// All three arguments are required: a list of bundle load operations, a situation number
		// cast to the UISceneModelSituation enum, and a sequence of monster configs. Both
		// collections are fetched as wrapped .NET objects.
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> bundleDependecyOperations = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.UISceneModelSituation situation = (CALTAVIA.UISceneModelSituation)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.IEnumerable<CALTAVIA.ConfWorldMapMonster> configs = (System.Collections.Generic.IEnumerable<CALTAVIA.ConfWorldMapMonster>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IEnumerable<CALTAVIA.ConfWorldMapMonster>));
		CALTAVIA.Game.GUIWorldMapMonsters.PreloadBeforeShow(bundleDependecyOperations, situation, configs);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The window at index 1 is read as a GUIWindow Unity object, and the situation number is
		// cast to the enum.
		CALTAVIA.Unity.GUIWindow wnd = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIWindow));
		CALTAVIA.UISceneModelSituation situation = (CALTAVIA.UISceneModelSituation)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.GUIWorldMapMonsters.LoadScene(wnd, situation);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		// Takes no arguments, so any value left on the stack fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.GUIWorldMapMonsters.Destroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveTo__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int stage = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.GUIWorldMapMonsters.MoveTo(stage);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveTo(IntPtr L)
	{
		// lua_gettop gives the argument count, which selects the overload: 1 calls MoveTo(stage),
		// 2 calls MoveTo(stage, isPlay), and 0 or 3 or more raise an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The stage number is truncated to int, so 4.5 becomes 4.
			int stage = (int)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Game.GUIWorldMapMonsters.MoveTo(stage);
			return 0;
		}
		else if (count == 2)
		{
			int stage = (int)LuaScriptMgr.GetNumber(L, 1);
			bool isPlay = LuaScriptMgr.GetBoolean(L, 2);
			CALTAVIA.Game.GUIWorldMapMonsters.MoveTo(stage, isPlay);
			return 0;
		}
		else
		{
			// No other argument count maps to an overload, so the call is rejected here.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIWorldMapMonsters.MoveTo");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveTo__Int32_Boolean(IntPtr L)
	{
		// Fixed two-argument form: a stage number truncated to int, then the isPlay flag.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int stage = (int)LuaScriptMgr.GetNumber(L, 1);
		bool isPlay = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Game.GUIWorldMapMonsters.MoveTo(stage, isPlay);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Compares by UnityEngine.Object equality; non-Unity arguments become null and so equal
		// each other.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
