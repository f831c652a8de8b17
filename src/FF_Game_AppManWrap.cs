/*
 * Exposes the AppMan type to Lua under the name FF.Game.AppMan. Register builds a method table and
 * a field table and hands both to LuaScriptMgr.RegisterLib. Each callback follows the Lua
 * C-function convention: it reads its arguments from the Lua stack and returns how many results it
 * pushed. New creates an instance only when called with no arguments. Pause, Focus and Exit act on
 * an instance, while InitAppPath and ChangeGameLocale are static. The five delegate fields accept
 * either a Lua function, which is wrapped in a C# closure, or an existing .NET delegate.
 */
using System;
using LuaInterface;

public class FF_Game_AppManWrap
{
	/// <summary>
	/// Register must run against a Lua state before scripts can refer to FF.Game.AppMan. The
	/// strings in the two arrays are the names scripts see, so renaming one changes the
	/// script-facing API even though the C# handler stays the same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitAppPath", InitAppPath),
			new LuaMethod("ChangeGameLocale", ChangeGameLocale),
			new LuaMethod("Pause", Pause),
			new LuaMethod("Focus", Focus),
			new LuaMethod("Exit", Exit),
			new LuaMethod("New", _CreateFF_Game_AppMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("ApplicationPause", get_ApplicationPause, set_ApplicationPause),
			new LuaField("ApplicationExit", get_ApplicationExit, set_ApplicationExit),
			new LuaField("OnReplaykitRecord", get_OnReplaykitRecord, set_OnReplaykitRecord),
			new LuaField("OnReplaykitBroadcasting", get_OnReplaykitBroadcasting, set_OnReplaykitBroadcasting),
			new LuaField("ApplicationFocus", get_ApplicationFocus, set_ApplicationFocus),
		};

		// Binds the script name to the AppMan type. The final type argument passes the generic
		// Bean type closed over AppMan.
		LuaScriptMgr.RegisterLib(L, "FF.Game.AppMan", typeof(CALTAVIA.Game.AppMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.Game.AppMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_AppMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			var obj = new CALTAVIA.Game.AppMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.AppMan.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ApplicationPause(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ApplicationPause");
		}

		LuaScriptMgr.Push(L, obj.ApplicationPause);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ApplicationExit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ApplicationExit");
		}

		LuaScriptMgr.Push(L, obj.ApplicationExit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnReplaykitRecord(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnReplaykitRecord");
		}

		LuaScriptMgr.Push(L, obj.OnReplaykitRecord);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnReplaykitBroadcasting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnReplaykitBroadcasting");
		}

		LuaScriptMgr.Push(L, obj.OnReplaykitBroadcasting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ApplicationFocus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ApplicationFocus");
		}

		LuaScriptMgr.Push(L, obj.ApplicationFocus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ApplicationPause(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ApplicationPause");
		}

		LuaTypes lua_type = LuaDLL.lua_type(L, 3);

		if (lua_type == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.ApplicationPause = (bool param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.ApplicationPause = (CALTAVIA.FFAction<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<bool>));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ApplicationExit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ApplicationExit");
		}

		LuaTypes lua_type = LuaDLL.lua_type(L, 3);

		if (lua_type == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// ApplicationExit takes no argument, unlike the bool fields. The wrapper therefore
			// calls the Lua function through func.Call() with nothing pushed.
			obj.ApplicationExit = () =>
			{
				func.Call();
			};
		}
		else
		{
			obj.ApplicationExit = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnReplaykitRecord(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnReplaykitRecord");
		}

		LuaTypes lua_type = LuaDLL.lua_type(L, 3);

		if (lua_type == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// This field is assigned as System.Action<bool>, not FFAction<bool> as
			// ApplicationPause and ApplicationFocus are. For that reason both branches here
			// convert to Action<bool>.
			obj.OnReplaykitRecord = (Action<bool>)((bool param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			});
		}
		else
		{
			obj.OnReplaykitRecord = (Action<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<bool>));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnReplaykitBroadcasting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnReplaykitBroadcasting");
		}

		LuaTypes lua_type = LuaDLL.lua_type(L, 3);

		if (lua_type == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnReplaykitBroadcasting = (Action<bool>)((bool param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			});
		}
		else
		{
			obj.OnReplaykitBroadcasting = (Action<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<bool>));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ApplicationFocus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ApplicationFocus");
		}

		LuaTypes lua_type = LuaDLL.lua_type(L, 3);

		if (lua_type == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.ApplicationFocus = (CALTAVIA.FFAction<bool>)((bool param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			});
		}
		else
		{
			obj.ApplicationFocus = (CALTAVIA.FFAction<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<bool>));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitAppPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.AppMan.InitAppPath();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeGameLocale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.AppMan.ChangeGameLocale();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		// Expects two slots: slot 1 holds the instance, as in a colon call such as
		// app:Pause(true), and slot 2 holds the bool. Slot 1 is fetched with the "FF.Game.AppMan"
		// name before the cast.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.AppMan");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Pause(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Focus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.AppMan");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Focus(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Exit(IntPtr L)
	{
		// Exit takes only the instance, so exactly one slot is expected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.AppMan obj = (CALTAVIA.Game.AppMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.AppMan");
		obj.Exit();
		return 0;
	}

	/// <summary>
	/// Used by GetClassType and set once by the static initializer.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.AppMan);
}
