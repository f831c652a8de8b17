/*
 * Exposes the CrossServerBossScene MonoBehaviour to Lua as FF.Game.CrossServerBossScene,
 * registered with MonoBehaviour as its base type. Static members need no target. Instance fields
 * and ShowBoss first read the scene object from stack slot 1. Getters push one value, and setters
 * take the new value from slot 3 and push nothing. Lua equality between wrapped objects goes
 * through Unity's object comparison.
 */
using LuaInterface;

public class FF_Game_CrossServerBossSceneWrap {
	public static void Register(System.IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("PreloadBeforeShow", PreloadBeforeShow),
			new LuaMethod("LoadScene", LoadScene),
			new LuaMethod("UnloadScene", UnloadScene),
			new LuaMethod("ShowBoss", ShowBoss),
			new LuaMethod("New", _CreateFF_Game_CrossServerBossScene),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		LuaField[] fields = new LuaField[]{
			new LuaField("bossTrans", get_bossTrans, set_bossTrans),
			new LuaField("cameraTrans", get_cameraTrans, set_cameraTrans),
			new LuaField("Instance", get_Instance, set_Instance),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.CrossServerBossScene", typeof(CALTAVIA.Game.CrossServerBossScene), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_CrossServerBossScene(System.IntPtr L) {
		// Scripts cannot construct the scene with New; the call raises a Lua error.
		LuaDLL.luaL_error(L, "FF.Game.CrossServerBossScene class does not have a constructor function");
		return 0;
	}
	
	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object each time.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.CrossServerBossScene);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bossTrans(System.IntPtr L) {
		// Slot 1 holds the target object. A nil target is reported through NilTargetError under
		// the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CrossServerBossScene v = (CALTAVIA.Game.CrossServerBossScene)o;
		if(v == null) LuaScriptMgr.NilTargetError(L, "bossTrans");
		LuaScriptMgr.Push(L, v.bossTrans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cameraTrans(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CrossServerBossScene v = (CALTAVIA.Game.CrossServerBossScene)o;
		if(v == null) LuaScriptMgr.NilTargetError(L, "cameraTrans");
		LuaScriptMgr.Push(L, v.cameraTrans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(System.IntPtr L) {
		LuaScriptMgr.Push(L, CALTAVIA.Game.CrossServerBossScene.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bossTrans(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CrossServerBossScene v = (CALTAVIA.Game.CrossServerBossScene)o;
		if(v == null) LuaScriptMgr.NilTargetError(L, "bossTrans");
		// GetUnityObject converts slot 3, the assigned value, with Transform as the expected type.
		v.bossTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cameraTrans(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CrossServerBossScene v = (CALTAVIA.Game.CrossServerBossScene)o;
		if(v == null) LuaScriptMgr.NilTargetError(L, "cameraTrans");
		v.cameraTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(System.IntPtr L) {
		// Assigns the static singleton from slot 3; no target object is read.
		CALTAVIA.Game.CrossServerBossScene.Instance = (CALTAVIA.Game.CrossServerBossScene)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.CrossServerBossScene));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBeforeShow(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// PreloadBeforeShow receives the value in slot 1, converted with
		// IList<IBundleLoadOperation> as the expected type.
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.Game.CrossServerBossScene.PreloadBeforeShow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScene(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIWindow arg0 = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIWindow));
		CALTAVIA.Game.CrossServerBossScene.LoadScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadScene(System.IntPtr L) {
		// UnloadScene takes no arguments, so passing any value makes CheckArgsCount fail.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.CrossServerBossScene.UnloadScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBoss(System.IntPtr L) {
		// The count of 2 includes the scene object itself, so scripts use method syntax,
		// scene:ShowBoss(n).
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.CrossServerBossScene obj = (CALTAVIA.Game.CrossServerBossScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.CrossServerBossScene");
		// The number is truncated toward zero, so 4.8 passes 4.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ShowBoss(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not a UnityEngine.Object become null through as, so comparing two such
		// values yields true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object overloads ==, so a destroyed object also compares equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
