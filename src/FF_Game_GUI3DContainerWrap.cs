/*
 * Exposes the GUI3DContainer component to Lua under the name FF.Game.GUI3DContainer. Register
 * passes a table of method callbacks and a table of field getter/setter pairs to
 * LuaScriptMgr.RegisterLib, with GUI3DObject as the base type. Each callback reads its arguments
 * from the Lua stack, calls the matching static or instance member, pushes any result and returns
 * how many values it pushed. Instance members take the container from stack slot 1, while
 * PreloadBeforeShow, LoadScene, UnloadScene and the Instance field go straight to the class. Lua
 * cannot construct the type, and New raises a Lua error.
 */
using System;
using LuaInterface;

public class FF_Game_GUI3DContainerWrap
{
	public static void Register(IntPtr L)
	{
		// The names in this array are the ones Lua scripts call; New is mapped to the
		// no-constructor error and __eq to Lua_Eq, which backs the == operator in Lua.
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("PreloadBeforeShow", PreloadBeforeShow),
		new LuaMethod("LoadScene", LoadScene),
		new LuaMethod("UnloadScene", UnloadScene),
		new LuaMethod("ResetCamera", ResetCamera),
		new LuaMethod("RegisterLuaEvent", RegisterLuaEvent),
		new LuaMethod("Set3DText", Set3DText),
		new LuaMethod("SetButtonEnable", SetButtonEnable),
		new LuaMethod("SetButtonEffectEnable", SetButtonEffectEnable),
		new LuaMethod("GetObject", GetObject),
		new LuaMethod("GetTransform", GetTransform),
		new LuaMethod("New", _CreateFF_Game_GUI3DContainer),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

		// Each field pairs a getter with a setter; the getters read the target from slot 1, and
		// the setters read the new value from slot 3.
		LuaField[] fields = new LuaField[]{
		new LuaField("cameraTrans", get_cameraTrans, set_cameraTrans),
		new LuaField("camera3d", get_camera3d, set_camera3d),
		new LuaField("objs", get_objs, set_objs),
		new LuaField("Instance", get_Instance, set_Instance),
		new LuaField("OnClickEvent", get_OnClickEvent, set_OnClickEvent),
	};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUI3DContainer", typeof(CALTAVIA.Game.GUI3DContainer), regs, fields, typeof(CALTAVIA.Game.GUI3DObject));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUI3DContainer(IntPtr L)
	{
		// The message tells Lua callers the type has no constructor, and the return count of 0
		// means nothing is pushed.
		LuaDLL.luaL_error(L, "FF.Game.GUI3DContainer class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	/// <summary>
	/// Cached Type that GetClassType pushes, so Lua can obtain the runtime type of GUI3DContainer.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUI3DContainer);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cameraTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cameraTrans");
		LuaScriptMgr.Push(L, obj.cameraTrans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_camera3d(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "camera3d");
		LuaScriptMgr.Push(L, obj.camera3d);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_objs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "objs");
		// The button list is pushed through PushList rather than the single-value Push used by the
		// other getters.
		LuaScriptMgr.PushList(L, obj.objs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so no target is read from the stack.
		LuaScriptMgr.Push(L, CALTAVIA.Game.GUI3DContainer.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnClickEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnClickEvent");
		LuaScriptMgr.Push(L, obj.OnClickEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cameraTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cameraTrans");
		// The value sits at slot 3, after the target at slot 1; slot 2 is not read, and the result
		// is requested and cast as a Transform.
		obj.cameraTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_camera3d(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "camera3d");
		obj.camera3d = (CALTAVIA.Game.GUI3DCamera)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUI3DCamera));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_objs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "objs");
		obj.objs = (System.Collections.Generic.List<CALTAVIA.Game.GUI3DButton>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.Game.GUI3DButton>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		// Static field: only the value at slot 3 is read, and no target is looked up or checked.
		CALTAVIA.Game.GUI3DContainer.Instance = (CALTAVIA.Game.GUI3DContainer)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUI3DContainer));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnClickEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnClickEvent");
		// The Lua type of the new value decides how it becomes an Action<string>.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 // A non-function value is taken as an existing .NET Action<string> object, for
			 // example one read earlier through the getter.
			 obj.OnClickEvent = (System.Action<System.String>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.String>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// A Lua function is wrapped in a C# delegate: each invocation pushes its one string
			// argument and calls the function with one argument between BeginPCall and EndPCall.
			// The closure keeps the state pointer L from this setter call.
			obj.OnClickEvent = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBeforeShow(IntPtr L)
	{
		// Static call, so the single argument at slot 1 is the list of bundle load operations
		// rather than a container.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		CALTAVIA.Game.GUI3DContainer.PreloadBeforeShow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScene(IntPtr L)
	{
		// Static call: the GUIWindow argument is at slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIWindow arg0 = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Unity.GUIWindow));
		CALTAVIA.Game.GUI3DContainer.LoadScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadScene(IntPtr L)
	{
		// Takes no arguments at all, so a call with any argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.GUI3DContainer.UnloadScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// For instance methods, the container in slot 1 counts toward CheckArgsCount, so
		// obj:ResetCamera() supplies exactly the 1 expected value.
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUI3DContainer");
		obj.ResetCamera();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterLuaEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUI3DContainer");
		// The Lua table at slot 2 and the Lua function at slot 3 are passed through as LuaTable
		// and LuaFunction objects.
		LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.RegisterLuaEvent(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set3DText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUI3DContainer");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.Set3DText(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUI3DContainer");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// For example, obj:SetButtonEnable("x", false) gives arg0 "x" and arg1 false; the count of
		// 3 includes obj.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetButtonEnable(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonEffectEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUI3DContainer");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetButtonEffectEnable(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUI3DContainer");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The GameObject returned for the string is pushed as the single result, matching the
		// return count of 1.
		UnityEngine.GameObject o = obj.GetObject(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUI3DContainer obj = (CALTAVIA.Game.GUI3DContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUI3DContainer");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform o = obj.GetTransform(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both sides are converted with as, so an argument that is not a UnityEngine.Object
		// becomes null. The comparison then uses UnityEngine.Object's == operator.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
