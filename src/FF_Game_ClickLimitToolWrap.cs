/*
 * Exposes ClickLimitTool to Lua under the name FF.Game.ClickLimitTool. It has no fields and a New
 * that takes no arguments. Its two static calls each forward Lua arguments to the same-named
 * ClickLimitTool method: Add passes a GameObject, a callback, a ButtonName and a bool, and Remove
 * passes a GameObject.
 */
using System;
using LuaInterface;

public class FF_Game_ClickLimitToolWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Add", Add),
			new LuaMethod("Remove", Remove),
			new LuaMethod("New", _CreateFF_Game_ClickLimitTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The field array is empty, so scripts have no properties to read or write on this type.
		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "FF.Game.ClickLimitTool", typeof(CALTAVIA.Game.ClickLimitTool), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_ClickLimitTool(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			var obj = new CALTAVIA.Game.ClickLimitTool();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ClickLimitTool.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		// There is no self slot because Add is static, so the four slots are the arguments
		// themselves.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Action arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// A Lua function in slot 2 is wrapped in an Action that calls it with no arguments. Any
		// other value is converted to System.Action by GetNetObject.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = () => 
			{
				func.Call();
			};
		}

		// The number is cast directly to the ButtonName enum, so any integer is passed on,
		// including one that no named member matches.
		CALTAVIA.ConfClickLimit.ButtonName arg2 = (CALTAVIA.ConfClickLimit.ButtonName)LuaScriptMgr.GetNumber(L, 3);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
		CALTAVIA.Game.ClickLimitTool.Add(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Game.ClickLimitTool.Remove(arg0);
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.ClickLimitTool);
}
