/*
 * Exposes the CrossedServerScene MonoBehaviour to Lua as FF.Game.CrossedServerScene, registered
 * with MonoBehaviour as its base type. Scene loading and the static Instance work without a
 * target. Servers, cameraTrans and SetServer act on the scene object found in stack slot 1. The
 * servers field crosses as an array of CrossedServer3D in both directions. Getters push one value,
 * and setters read the new value from slot 3.
 */
using LuaInterface;

public class FF_Game_CrossedServerSceneWrap {
	public static void Register(System.IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("PreloadBeforeShow", PreloadBeforeShow),
			new LuaMethod("LoadScene", LoadScene),
			new LuaMethod("UnloadScene", UnloadScene),
			new LuaMethod("SetServer", SetServer),
			new LuaMethod("New", _CreateFF_Game_CrossedServerScene),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		LuaField[] fields = new LuaField[]{
			new LuaField("servers", get_servers, set_servers),
			new LuaField("cameraTrans", get_cameraTrans, set_cameraTrans),
			new LuaField("Instance", get_Instance, set_Instance),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.CrossedServerScene", typeof(CALTAVIA.Game.CrossedServerScene), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_CrossedServerScene(System.IntPtr L) {
		// Construction from Lua is refused with a Lua error naming the class.
		LuaDLL.luaL_error(L, "FF.Game.CrossedServerScene class does not have a constructor function");
		return 0;
	}
	
	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object each time.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.CrossedServerScene);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_servers(System.IntPtr L) {
		// Slot 1 is the target scene; a nil target is reported through NilTargetError under the
		// field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CrossedServerScene v = (CALTAVIA.Game.CrossedServerScene)o;
		if(v == null) LuaScriptMgr.NilTargetError(L, "servers");
		// PushArray hands the servers array to Lua as an array value rather than as a single
		// object.
		LuaScriptMgr.PushArray(L, v.servers);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cameraTrans(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CrossedServerScene v = (CALTAVIA.Game.CrossedServerScene)o;
		if(v == null) LuaScriptMgr.NilTargetError(L, "cameraTrans");
		LuaScriptMgr.Push(L, v.cameraTrans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(System.IntPtr L) {
		LuaScriptMgr.Push(L, CALTAVIA.Game.CrossedServerScene.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_servers(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CrossedServerScene v = (CALTAVIA.Game.CrossedServerScene)o;
		if(v == null) LuaScriptMgr.NilTargetError(L, "servers");
		// The new array is read from slot 3 with CrossedServer3D as the element type, and it
		// replaces the whole field.
		v.servers = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.CrossedServer3D>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cameraTrans(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CrossedServerScene v = (CALTAVIA.Game.CrossedServerScene)o;
		if(v == null) LuaScriptMgr.NilTargetError(L, "cameraTrans");
		v.cameraTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(System.IntPtr L) {
		// Sets the static singleton from slot 3 without reading any target.
		CALTAVIA.Game.CrossedServerScene.Instance = (CALTAVIA.Game.CrossedServerScene)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.CrossedServerScene));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBeforeShow(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// PreloadBeforeShow receives slot 1, converted with IList<IBundleLoadOperation> as the
		// expected type.
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.Game.CrossedServerScene.PreloadBeforeShow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScene(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIWindow arg0 = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIWindow));
		CALTAVIA.Game.CrossedServerScene.LoadScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadScene(System.IntPtr L) {
		// No arguments are accepted; any extra value fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.CrossedServerScene.UnloadScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetServer(System.IntPtr L) {
		// Five values are expected: the scene object in slot 1, then an int and three booleans, as
		// in scene:SetServer(n, a, b, c).
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Game.CrossedServerScene obj = (CALTAVIA.Game.CrossedServerScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.CrossedServerScene");
		// The number is truncated toward zero, so 1.5 passes 1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.SetServer(arg0,arg1,arg2,arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity values turn into null through as, so any two of them compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == treats a destroyed object as equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
