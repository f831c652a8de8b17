/// <summary>
/// Exposes the UIFunctionButton component to Lua. Register builds a table of method callbacks and a
/// table of getter and setter pairs, then hands both to LuaScriptMgr.RegisterLib under the dotted
/// name "CALTAVIA.Game.UIFunctionButton". Each callback reads its arguments from the Lua stack,
/// with slot 1 holding the target instance for instance calls. It converts them to C# types, calls
/// the component, pushes any result and returns how many values it pushed. Lua cannot create
/// instances, because New raises an error; objects reach Lua some other way.
/// </summary>
public class FF_Game_UIFunctionButtonWrap
{
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua code calls with the static callback that serves it; "New"
		// maps to the erroring constructor stub, and "__eq" maps to Lua_Eq, which Lua uses for the
		// == operator on these objects.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("OnInit", new LuaInterface.LuaCSFunction(OnInit)),
			new LuaMethod("GetFunctionBtn", new LuaInterface.LuaCSFunction(GetFunctionBtn)),
			new LuaMethod("SetClosing", new LuaInterface.LuaCSFunction(SetClosing)),
			new LuaMethod("SetBtnFunc", new LuaInterface.LuaCSFunction(SetBtnFunc)),
			new LuaMethod("SetBtnText", new LuaInterface.LuaCSFunction(SetBtnText)),
			new LuaMethod("SetBtnVisible", new LuaInterface.LuaCSFunction(SetBtnVisible)),
			new LuaMethod("Clear", new LuaInterface.LuaCSFunction(Clear)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateFF_Game_UIFunctionButton)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		// Each field gets both a getter and a setter callback, so Lua code can read and assign it
		// as if it were a table field on the instance.
		LuaField[] fields = new LuaField[]{
			new LuaField("btns", new LuaInterface.LuaCSFunction(get_btns), new LuaInterface.LuaCSFunction(set_btns)),
			new LuaField("btnNormal", new LuaInterface.LuaCSFunction(get_btnNormal), new LuaInterface.LuaCSFunction(set_btnNormal)),
			new LuaField("btnChoosen", new LuaInterface.LuaCSFunction(get_btnChoosen), new LuaInterface.LuaCSFunction(set_btnChoosen)),
			new LuaField("btnsObj", new LuaInterface.LuaCSFunction(get_btnsObj), new LuaInterface.LuaCSFunction(set_btnsObj)),
			new LuaField("expandHiden", new LuaInterface.LuaCSFunction(get_expandHiden), new LuaInterface.LuaCSFunction(set_expandHiden)),
		};

		// Registration takes the dotted Lua name, the component type, both tables and the GUIView
		// type; Lua code can reach these names only after this call has run.
		LuaScriptMgr.RegisterLib(L, "CALTAVIA.Game.UIFunctionButton", typeof(CALTAVIA.Game.UIFunctionButton), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateFF_Game_UIFunctionButton(System.IntPtr L)
    {
        // luaL_error raises a Lua error, so a Lua call to New never yields an instance; the return
        // after it only satisfies the C# signature.
        LuaInterface.LuaDLL.luaL_error(L, "CALTAVIA.Game.UIFunctionButton class does not have a constructor function");
        return 0;
    }

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// classType is a static field set when the class is initialized, so every call pushes the
		// same Type object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btns(System.IntPtr L)
	{
		// The getters all follow one pattern: slot 1 is the Lua-side instance, cast directly to
		// the component type, and a non-null value of another type fails at that cast before the
		// nil check is reached.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIFunctionButton entity = (CALTAVIA.Game.UIFunctionButton)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "btns");
		// btns is a GameObject array, so it goes out through PushArray rather than Push.
		LuaScriptMgr.PushArray(L, entity.btns);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnNormal(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIFunctionButton entity = (CALTAVIA.Game.UIFunctionButton)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "btnNormal");
		LuaScriptMgr.Push(L, entity.btnNormal);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnChoosen(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIFunctionButton entity = (CALTAVIA.Game.UIFunctionButton)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "btnChoosen");
		LuaScriptMgr.Push(L, entity.btnChoosen);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_btnsObj(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIFunctionButton entity = (CALTAVIA.Game.UIFunctionButton)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "btnsObj");
		LuaScriptMgr.Push(L, entity.btnsObj);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_expandHiden(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIFunctionButton entity = (CALTAVIA.Game.UIFunctionButton)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "expandHiden");
		LuaScriptMgr.Push(L, entity.expandHiden);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btns(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIFunctionButton entity = (CALTAVIA.Game.UIFunctionButton)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "btns");
		// The setters take the new value from slot 3, where slot 1 is the instance and slot 2 is
		// not read; GetArrayObject converts that Lua value into a GameObject array.
		entity.btns = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnNormal(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIFunctionButton entity = (CALTAVIA.Game.UIFunctionButton)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "btnNormal");
		// The value is fetched as a Unity object of type GameObject and then cast to GameObject.
		entity.btnNormal = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnChoosen(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIFunctionButton entity = (CALTAVIA.Game.UIFunctionButton)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "btnChoosen");
		entity.btnChoosen = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_btnsObj(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIFunctionButton entity = (CALTAVIA.Game.UIFunctionButton)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "btnsObj");
		entity.btnsObj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_expandHiden(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIFunctionButton entity = (CALTAVIA.Game.UIFunctionButton)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "expandHiden");
		entity.expandHiden = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnInit(System.IntPtr L)
	{
		// The count includes the instance itself, so OnInit takes no other arguments and Lua calls
		// it with colon syntax, as obj:OnInit().
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIFunctionButton obj = (CALTAVIA.Game.UIFunctionButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CALTAVIA.Game.UIFunctionButton");
		obj.OnInit();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFunctionBtn(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIFunctionButton obj = (CALTAVIA.Game.UIFunctionButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CALTAVIA.Game.UIFunctionButton");
		// Lua numbers arrive as floating point, and the (int) cast drops the fraction, so 2.9
		// selects index 2 and -0.5 becomes 0.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.GameObject o = obj.GetFunctionBtn(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetClosing(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIFunctionButton obj = (CALTAVIA.Game.UIFunctionButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CALTAVIA.Game.UIFunctionButton");
		obj.SetClosing();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBtnFunc(System.IntPtr L)
	{
		// Four slots are expected: the instance, the button index, the callback and a number for
		// the module.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIFunctionButton obj = (CALTAVIA.Game.UIFunctionButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CALTAVIA.Game.UIFunctionButton");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Action arg1 = null;
		LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

		// Slot 3 may hold either a Lua function or a .NET Action object; any value that is not a
		// Lua function is fetched as an Action through GetNetObject.
		if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The captured Lua function is wrapped in a parameterless Action, and each invocation
			// runs func.Call() with no arguments, so the Lua handler receives none.
			arg1 = () =>
			{
				func.Call();
			};
		}

		// The number is truncated to int and then cast to ModuleName; C# enum casts accept any
		// int, so a number that matches no ModuleName member still passes through.
		CALTAVIA.ModuleName arg2 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetBtnFunc(arg0, arg1, arg2);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBtnText(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIFunctionButton obj = (CALTAVIA.Game.UIFunctionButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CALTAVIA.Game.UIFunctionButton");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is read as a string and becomes the text for the button at the given index.
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetBtnText(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBtnVisible(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIFunctionButton obj = (CALTAVIA.Game.UIFunctionButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CALTAVIA.Game.UIFunctionButton");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is read as a boolean and becomes the visibility flag for the indexed button.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetBtnVisible(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		// Clear is static, so it takes no arguments and no instance, and Lua calls it with dot
		// syntax as CALTAVIA.Game.UIFunctionButton.Clear().
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.UIFunctionButton.Clear();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's == treats a destroyed object as equal to null, so two destroyed
		// objects, or a destroyed object and a non-Unity value, compare equal; in other cases the
		// result is true only when both refer to the same object.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// This is the Type that GetClassType hands back to Lua.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.UIFunctionButton);
}
