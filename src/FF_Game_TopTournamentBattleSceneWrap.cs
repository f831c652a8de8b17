/*
 * Exposes two static methods of CALTAVIA.Game.TopTournamentBattleScene to Lua as
 * FF.Game.TopTournamentBattleScene, registered with an empty field list and UIBackgroundScene as
 * its parent type. PreloadBeforeShow takes a list of bundle load operations, and LoadScene takes a
 * GUI window plus an int; neither pushes a result back. __eq compares two operands as Unity
 * objects, and New raises an error.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class FF_Game_TopTournamentBattleSceneWrap {
	static Type classType = typeof(CALTAVIA.Game.TopTournamentBattleScene);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("PreloadBeforeShow", PreloadBeforeShow),
			new LuaMethod("LoadScene", LoadScene),
			new LuaMethod("New", _CreateFF_Game_TopTournamentBattleScene),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		// An empty field array is still built so that the RegisterLib overload taking the class
		// type and parent type can be called.
		LuaField[] fields = new LuaField[]{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.TopTournamentBattleScene", typeof(CALTAVIA.Game.TopTournamentBattleScene), regs, fields, typeof(CALTAVIA.Game.UIBackgroundScene));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_TopTournamentBattleScene(IntPtr L) {
		LuaDLL.luaL_error(L, "FF.Game.TopTournamentBattleScene class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBeforeShow(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 1);
		// The list is fetched as a .NET object and cast directly, so a non-null value of any other
		// type makes the cast throw InvalidCastException; null passes through as null.
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.Game.TopTournamentBattleScene.PreloadBeforeShow(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScene(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.GUIWindow arg0 = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIWindow));
		// The window comes from slot 1 as a Unity object, and the number in slot 2 is truncated
		// toward zero, so 4.7 becomes 4.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.TopTournamentBattleScene.LoadScene(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// As in the TextureSequencePicker binding, non-Unity operands become null and the
		// comparison uses Unity's overloaded ==.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
