/*
 * Exposes CALTAVIA.Game.ConsolePageHomeLand to Lua as FF.Game.ConsolePageHomeLand, with
 * CALTAVIA.Unity.ConsolePage as its base, a no-argument constructor and seven instance methods but
 * no fields. Each instance method expects the object as its first argument. Its wrapper checks an
 * argument count that includes that object, takes the object from index 1 through
 * GetNetObjectSelf, converts the remaining stack values in order and forwards them. Methods with a
 * result push it and return 1; the others return 0.
 */
using LuaInterface;

public class FF_Game_ConsolePageHomeLandWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("LuaIntFeild", LuaIntFeild),
			new LuaMethod("LuaFloatFeild", LuaFloatFeild),
			new LuaMethod("LuaButton", LuaButton),
			new LuaMethod("LuaTextField", LuaTextField),
			new LuaMethod("LuaLabel", LuaLabel),
			new LuaMethod("LuaBeginHorizontal", LuaBeginHorizontal),
			new LuaMethod("LuaEndHorizontal", LuaEndHorizontal),
			new LuaMethod("New", _CreateFF_Game_ConsolePageHomeLand),
			new LuaMethod("GetClassType", GetClassType),
		};

		// An empty list registers no fields, so values reach the page only through the methods.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.ConsolePageHomeLand", typeof(CALTAVIA.Game.ConsolePageHomeLand), regs, fields, typeof(CALTAVIA.Unity.ConsolePage));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_ConsolePageHomeLand(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// As in the other wrappers, New with any argument raises a Lua error.
		if (count == 0)
		{
			CALTAVIA.Game.ConsolePageHomeLand obj = new CALTAVIA.Game.ConsolePageHomeLand();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ConsolePageHomeLand.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaIntFeild(System.IntPtr L)
	{
		// Three slots are self plus a label string and an int, as in page:LuaIntFeild("count", 5).
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.ConsolePageHomeLand obj = (CALTAVIA.Game.ConsolePageHomeLand)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ConsolePageHomeLand");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The (int) cast drops any fraction of the Lua number.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.LuaIntFeild(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaFloatFeild(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.ConsolePageHomeLand obj = (CALTAVIA.Game.ConsolePageHomeLand)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ConsolePageHomeLand");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float o = obj.LuaFloatFeild(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaButton(System.IntPtr L)
	{
		// Four slots: self, a label, a Lua function handed to the C# object as a LuaFunction
		// reference, and a float.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.ConsolePageHomeLand obj = (CALTAVIA.Game.ConsolePageHomeLand)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ConsolePageHomeLand");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		// The Lua number is narrowed to float, so precision beyond float is lost.
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.LuaButton(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaTextField(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.ConsolePageHomeLand obj = (CALTAVIA.Game.ConsolePageHomeLand)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ConsolePageHomeLand");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The string returned by the C# method is pushed back as the Lua call's result.
		System.String o = obj.LuaTextField(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaLabel(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.ConsolePageHomeLand obj = (CALTAVIA.Game.ConsolePageHomeLand)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ConsolePageHomeLand");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.LuaLabel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaBeginHorizontal(System.IntPtr L)
	{
		// A count of 1 is self alone, since LuaBeginHorizontal and LuaEndHorizontal take no other
		// arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.ConsolePageHomeLand obj = (CALTAVIA.Game.ConsolePageHomeLand)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ConsolePageHomeLand");
		obj.LuaBeginHorizontal();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaEndHorizontal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.ConsolePageHomeLand obj = (CALTAVIA.Game.ConsolePageHomeLand)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.ConsolePageHomeLand");
		obj.LuaEndHorizontal();
		return 0;
	}

	/// <summary>
	/// Set once and returned by GetClassType.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.ConsolePageHomeLand);
}
