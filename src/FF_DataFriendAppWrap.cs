/*
 * Exposes CALTAVIA.DataFriendApp to Lua under the name FF.DataFriendApp. Register builds a
 * constructor, a type query and one read/write field, RequestTime. Each callback reads its inputs
 * from the Lua stack and calls into the object. It then returns the number of values it pushed
 * back.
 */
using System;
using LuaInterface;

public class FF_DataFriendAppWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_DataFriendApp),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("RequestTime", get_RequestTime, set_RequestTime),
		};

		LuaScriptMgr.RegisterLib(L, "FF.DataFriendApp", typeof(CALTAVIA.DataFriendApp), methods, fields, typeof(CALTAVIA.DataRemotePlayer));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_DataFriendApp(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the one-argument form is accepted: slot 1 becomes a PlayerId and the new object is
		// the single result. Any other argument count raises a Lua error.
		if (count == 1)
		{
			CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
			CALTAVIA.DataFriendApp obj = new CALTAVIA.DataFriendApp(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataFriendApp.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RequestTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriendApp obj = (CALTAVIA.DataFriendApp)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RequestTime");
		LuaScriptMgr.Push(L, obj.RequestTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RequestTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataFriendApp obj = (CALTAVIA.DataFriendApp)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RequestTime");
		// The setter reads the new value from stack index 3 and skips index 2. GetLong turns it
		// into the long that RequestTime holds.
		obj.RequestTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	static System.Type classType = typeof(CALTAVIA.DataFriendApp);
}
