/// <summary>
/// Exposes the UIHeroStars component to Lua under "CALTAVIA.Game.UIHeroStars". It registers three
/// component methods, plus GetClassType, an __eq handler and a New stub that raises a Lua error,
/// along with getter and setter pairs for useSingleSprite and the stars sprite array. Each callback
/// reads its arguments from the Lua stack, with the instance in slot 1, and calls the component. It
/// then returns the number of values it pushed.
/// </summary>
public class FF_Game_UIHeroStarsWrap
{
	public static void Register(System.IntPtr L)
	{
		// Names in this table are what Lua code calls, and "__eq" backs the == operator between
		// two of these objects.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("SetStarsNew", new LuaInterface.LuaCSFunction(SetStarsNew)),
			new LuaMethod("OnInit", new LuaInterface.LuaCSFunction(OnInit)),
			new LuaMethod("SetStarsImmediately", new LuaInterface.LuaCSFunction(SetStarsImmediately)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateFF_Game_UIHeroStars)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		LuaField[] fields = new LuaField[]{
			new LuaField("useSingleSprite", new LuaInterface.LuaCSFunction(get_useSingleSprite), new LuaInterface.LuaCSFunction(set_useSingleSprite)),
			new LuaField("stars", new LuaInterface.LuaCSFunction(get_stars), new LuaInterface.LuaCSFunction(set_stars)),
		};

		// The component is registered the same way as UIFunctionButton, with GUIView passed as the
		// final type.
		LuaScriptMgr.RegisterLib(L, "CALTAVIA.Game.UIHeroStars", typeof(CALTAVIA.Game.UIHeroStars), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateFF_Game_UIHeroStars(System.IntPtr L)
    {
        // luaL_error raises a Lua error, so Lua code cannot construct UIHeroStars through New.
        LuaInterface.LuaDLL.luaL_error(L, "CALTAVIA.Game.UIHeroStars class does not have a constructor function");
        return 0;
    }

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_useSingleSprite(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// Slot 1 is cast directly to UIHeroStars, so a non-null object of another type fails here
		// before the nil check.
		CALTAVIA.Game.UIHeroStars entity = (CALTAVIA.Game.UIHeroStars)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "useSingleSprite");
		LuaScriptMgr.Push(L, entity.useSingleSprite);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_stars(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIHeroStars entity = (CALTAVIA.Game.UIHeroStars)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "stars");
		// stars is a UISprite array, so it is pushed with PushArray.
		LuaScriptMgr.PushArray(L, entity.stars);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_useSingleSprite(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIHeroStars entity = (CALTAVIA.Game.UIHeroStars)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "useSingleSprite");
		// The new value comes from slot 3 and is read as a boolean; slot 2 is not read.
		entity.useSingleSprite = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_stars(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIHeroStars entity = (CALTAVIA.Game.UIHeroStars)o;
		if (entity == null) LuaScriptMgr.NilTargetError(L, "stars");
		// The Lua value at slot 3 is converted into a UISprite array and replaces the whole stars
		// field.
		entity.stars = LuaScriptMgr.GetArrayObject<UISprite>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetStarsNew(System.IntPtr L)
	{
		// Three slots are expected: the instance, a number and a boolean.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIHeroStars obj = (CALTAVIA.Game.UIHeroStars)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CALTAVIA.Game.UIHeroStars");
		// The (int) cast truncates the Lua number, so 3.7 becomes 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetStarsNew(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnInit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIHeroStars obj = (CALTAVIA.Game.UIHeroStars)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CALTAVIA.Game.UIHeroStars");
		obj.OnInit();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetStarsImmediately(System.IntPtr L)
	{
		// Two slots are expected, the instance and a number, and the number is truncated to int in
		// the same way as in SetStarsNew.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIHeroStars obj = (CALTAVIA.Game.UIHeroStars)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CALTAVIA.Game.UIHeroStars");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetStarsImmediately(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not UnityEngine.Object instances become null through the as cast.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's == makes destroyed objects equal to null, so two destroyed stars components
		// compare equal, and so do a destroyed one and a non-Unity value.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// This is the Type that GetClassType pushes to Lua.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.UIHeroStars);
}
