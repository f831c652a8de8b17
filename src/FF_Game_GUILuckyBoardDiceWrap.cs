/// <summary>
/// Exposes the lucky board dice GUI view to Lua scripts through LuaInterface. Register builds a
/// table of method callbacks and one field accessor pair, then registers them under the Lua name
/// "FF.Game.GUILuckyBoardDice", with GUIView as the base type. Each callback reads its arguments
/// from the Lua stack, where the view itself sits at index 1, and forwards the call to that view.
/// It then returns how many values it pushed back onto the stack.
/// </summary>
public class FF_Game_GUILuckyBoardDiceWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] functionNames = new LuaMethod[]
		{
			new LuaMethod("CreateDice", new LuaInterface.LuaCSFunction(CreateDice)),
			new LuaMethod("OnPreloadBeforeShow", new LuaInterface.LuaCSFunction(OnPreloadBeforeShow)),
			new LuaMethod("PlayAnim", new LuaInterface.LuaCSFunction(PlayAnim)),
			new LuaMethod("OnHide", new LuaInterface.LuaCSFunction(OnHide)),
			new LuaMethod("OnBeforeDestroy", new LuaInterface.LuaCSFunction(OnBeforeDestroy)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateFF_Game_GUILuckyBoardDice)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};


		// The renderToTexture field gets a getter and a setter, so Lua can both read and assign
		// it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("renderToTexture", new LuaInterface.LuaCSFunction(get_renderToTexture), new LuaInterface.LuaCSFunction(set_renderToTexture)),
		};

		// The C# type supplies the reflected target, and GUIView is passed as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUILuckyBoardDice", typeof(CALTAVIA.Game.GUILuckyBoardDice), functionNames, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateFF_Game_GUILuckyBoardDice(System.IntPtr L)
	{
		// New always raises a Lua error, so scripts cannot create instances through this binding.
		LuaInterface.LuaDLL.luaL_error(L, "FF.Game.GUILuckyBoardDice class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Cached Type object that GetClassType pushes back to Lua.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.GUILuckyBoardDice);

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_renderToTexture(System.IntPtr L)
	{
		object o = null;

		// Index 1 holds the Lua object whose field is being read.
		o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUILuckyBoardDice renderToTexture = (CALTAVIA.Game.GUILuckyBoardDice)o;

		if (renderToTexture == null)
			LuaScriptMgr.NilTargetError(L, "renderToTexture");

		LuaScriptMgr.Push(L, renderToTexture.renderToTexture); return 1;
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_renderToTexture(System.IntPtr L)
	{
		object o = null;

		o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUILuckyBoardDice renderToTexture = (CALTAVIA.Game.GUILuckyBoardDice)o;

		if (renderToTexture == null)
			LuaScriptMgr.NilTargetError(L, "renderToTexture");

		// The new value is taken from index 3 because, in a Lua field assignment, index 2 holds
		// the field name. The value must be a UIRenderToTexture Unity object.
		renderToTexture.renderToTexture = (CALTAVIA.Game.UIRenderToTexture)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.UIRenderToTexture)); return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateDice(System.IntPtr L)
	{
		// The count of five includes the view at index 1, followed by three strings and one
		// number.
		LuaScriptMgr.CheckArgsCount(L, 5);

		CALTAVIA.Game.GUILuckyBoardDice self = (CALTAVIA.Game.GUILuckyBoardDice)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUILuckyBoardDice");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// GetNumber returns a double, and it is narrowed to float here, so it can lose precision.
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		self.CreateDice(arg0, arg1, arg2, arg3);

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnPreloadBeforeShow(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);

		CALTAVIA.Game.GUILuckyBoardDice self = (CALTAVIA.Game.GUILuckyBoardDice)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUILuckyBoardDice");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The preload list is passed through as a .NET object rather than converted from a Lua
		// table.
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> arg1 = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>));
		self.OnPreloadBeforeShow(arg0, arg1);

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayAnim(System.IntPtr L)
	{
		// The count of two means the view plus the animation name.
		LuaScriptMgr.CheckArgsCount(L, 2);

		CALTAVIA.Game.GUILuckyBoardDice self = (CALTAVIA.Game.GUILuckyBoardDice)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUILuckyBoardDice");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		self.PlayAnim(arg0);

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnHide(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);

		CALTAVIA.Game.GUILuckyBoardDice self = (CALTAVIA.Game.GUILuckyBoardDice)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUILuckyBoardDice");
		self.OnHide();

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnBeforeDestroy(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);

		CALTAVIA.Game.GUILuckyBoardDice self = (CALTAVIA.Game.GUILuckyBoardDice)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUILuckyBoardDice");
		self.OnBeforeDestroy();

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);

		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Values that are not Unity objects become null through the as cast, so two such values
		// compare equal. Unity's overloaded == also treats a destroyed object as equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		// Returns one value, the pushed boolean.
		return 1;
	}
}
