/*
 * Exposes the TopTournamentRegionScene MonoBehaviour to Lua scripts through LuaInterface. Register
 * builds tables of method and field callbacks and hands them to LuaScriptMgr.RegisterLib under a
 * dotted Lua name, with MonoBehaviour as the base type. Each callback reads its arguments from the
 * Lua stack L, calls the matching static or instance member of the scene, pushes any result, and
 * returns the count of values pushed. Instance callbacks read the target object from stack slot 1,
 * and field setters read the new value from slot 3.
 */
using LuaInterface;

public class FF_Game_TopTournamentRegionSceneWrap
{
	public static void Register(System.IntPtr L)
	{
		// These strings are the names Lua code calls. "New" maps to a callback that only raises an
		// error, so scripts cannot construct the scene, and "__eq" makes Lua's == compare the
		// wrapped Unity objects.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("PreloadBeforeShow", PreloadBeforeShow),
			new LuaMethod("LoadScene", LoadScene),
			new LuaMethod("UnloadScene", UnloadScene),
			new LuaMethod("Idle", Idle),
			new LuaMethod("IsInIdle", IsInIdle),
			new LuaMethod("Focus", Focus),
			new LuaMethod("Open", Open),
			new LuaMethod("New", _CreateFF_Game_TopTournamentRegionScene),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter. Instance is static, so its two accessors never
		// read a target object.
		LuaField[] fields = 
		{
			new LuaField("cameraTrans", get_cameraTrans, set_cameraTrans),
			new LuaField("animator", get_animator, set_animator),
			new LuaField("regionAnimators", get_regionAnimators, set_regionAnimators),
			new LuaField("Instance", get_Instance, set_Instance),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.TopTournamentRegionScene", typeof(CALTAVIA.Game.TopTournamentRegionScene), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_TopTournamentRegionScene(System.IntPtr L)
	{
		// Raises a Lua error that names the class; no object is created or pushed.
		LuaDLL.luaL_error(L, "FF.Game.TopTournamentRegionScene class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the shared classType field, so every call returns the same Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cameraTrans(System.IntPtr L)
	{
		// A nil target, or a destroyed one (Unity's == reports it as null), triggers
		// NilTargetError before the field is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TopTournamentRegionScene obj = (CALTAVIA.Game.TopTournamentRegionScene)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cameraTrans");

		LuaScriptMgr.Push(L, obj.cameraTrans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_animator(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TopTournamentRegionScene obj = (CALTAVIA.Game.TopTournamentRegionScene)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "animator");

		LuaScriptMgr.Push(L, obj.animator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_regionAnimators(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TopTournamentRegionScene obj = (CALTAVIA.Game.TopTournamentRegionScene)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "regionAnimators");

		// PushArray pushes the whole animator array as one Lua value, so the getter still reports
		// 1 result.
		LuaScriptMgr.PushArray(L, obj.regionAnimators);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		// The singleton is static, so no target slot is read.
		LuaScriptMgr.Push(L, CALTAVIA.Game.TopTournamentRegionScene.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cameraTrans(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TopTournamentRegionScene obj = (CALTAVIA.Game.TopTournamentRegionScene)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cameraTrans");

		// The new value comes from slot 3 and is fetched as a Transform by GetUnityObject.
		obj.cameraTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_animator(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TopTournamentRegionScene obj = (CALTAVIA.Game.TopTournamentRegionScene)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "animator");

		obj.animator = (UnityEngine.Animator)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animator));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_regionAnimators(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TopTournamentRegionScene obj = (CALTAVIA.Game.TopTournamentRegionScene)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "regionAnimators");

		// GetArrayObject turns the Lua value at slot 3 into an Animator array. The whole array is
		// replaced, not single elements.
		obj.regionAnimators = LuaScriptMgr.GetArrayObject<UnityEngine.Animator>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(System.IntPtr L)
	{
		// Replaces the static singleton seen by every later caller, Lua or C#.
		CALTAVIA.Game.TopTournamentRegionScene.Instance = (CALTAVIA.Game.TopTournamentRegionScene)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.TopTournamentRegionScene));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBeforeShow(System.IntPtr L)
	{
		// Exactly one argument, the list of bundle load operations. The method is static, so there
		// is no target slot.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.Game.TopTournamentRegionScene.PreloadBeforeShow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScene(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The window is read from slot 1 because LoadScene is static and takes no target.
		CALTAVIA.Unity.GUIWindow arg0 = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIWindow));
		CALTAVIA.Game.TopTournamentRegionScene.LoadScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadScene(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.TopTournamentRegionScene.UnloadScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Idle(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf reads the instance from slot 1, so Lua calls it with colon syntax.
		// For example, scene:Idle() passes one argument.
		CALTAVIA.Game.TopTournamentRegionScene obj = (CALTAVIA.Game.TopTournamentRegionScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.TopTournamentRegionScene");
		obj.Idle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInIdle(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.TopTournamentRegionScene obj = (CALTAVIA.Game.TopTournamentRegionScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.TopTournamentRegionScene");
		// The bool result is pushed as the single return value.
		System.Boolean o = obj.IsInIdle();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Focus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.TopTournamentRegionScene obj = (CALTAVIA.Game.TopTournamentRegionScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.TopTournamentRegionScene");
		// The Lua number is cast to int, which truncates toward zero, so scene:Focus(2.7) focuses
		// 2. Such a call passes two arguments, matching the check above.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.Focus(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Open(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.TopTournamentRegionScene obj = (CALTAVIA.Game.TopTournamentRegionScene)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.TopTournamentRegionScene");
		// Same conversion as Focus: the argument in slot 2 is truncated to an int before Open
		// runs.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.Open(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null for any non-Unity value, so two such values compare equal.
		// Unity's == also treats a destroyed object as equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.Game.TopTournamentRegionScene);
}
