#if (UNITY_ANDROID || UNITY_IOS) && !NOT_USE_XLUA
using System;
#endif

using LuaInterface;

using System;

public class FF_GroupBuyingManWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_GroupBuyingMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("LastEnterTime", get_LastEnterTime, set_LastEnterTime),
		};

		LuaScriptMgr.RegisterLib(L, "FF.GroupBuyingMan", typeof(CALTAVIA.GroupBuyingMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.GroupBuyingMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_GroupBuyingMan(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.GroupBuyingMan obj = new CALTAVIA.GroupBuyingMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.GroupBuyingMan.New");
		}

		return 0;
	}

	static Type classType = typeof(CALTAVIA.GroupBuyingMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastEnterTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.GroupBuyingMan obj = (CALTAVIA.GroupBuyingMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "LastEnterTime");
		}

		LuaScriptMgr.Push(L, obj.LastEnterTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LastEnterTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.GroupBuyingMan obj = (CALTAVIA.GroupBuyingMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "LastEnterTime");
		}

		obj.LastEnterTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}
}
