/*
 * Exposes BastionSpot to Lua under the name FF.Game.BastionSpot as a Unity-object type. Lua cannot
 * construct it. Its two BastionInfo fields are read and written through getter and setter
 * callbacks. SetBastionInfo forwards one bool and four numbers to the spot. The __eq entry
 * compares two values as Unity objects.
 */
using System;
using LuaInterface;

public class FF_Game_BastionSpotWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetBastionInfo", SetBastionInfo),
			new LuaMethod("New", _CreateFF_Game_BastionSpot),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("selfBastionInfo", get_selfBastionInfo, set_selfBastionInfo),
			new LuaField("enemyBastionInfo", get_enemyBastionInfo, set_enemyBastionInfo),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.BastionSpot", typeof(CALTAVIA.Game.BastionSpot), regs, fields, typeof(CALTAVIA.Game.GUIFollower3DSpot));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_BastionSpot(IntPtr L)
	{
		// Raises a Lua error for any arguments, so BastionSpot instances have to reach Lua some
		// other way.
		LuaDLL.luaL_error(L, "FF.Game.BastionSpot class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_selfBastionInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.BastionSpot obj = (CALTAVIA.Game.BastionSpot)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "selfBastionInfo");
		}

		LuaScriptMgr.Push(L, obj.selfBastionInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enemyBastionInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.BastionSpot obj = (CALTAVIA.Game.BastionSpot)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "enemyBastionInfo");
		}

		LuaScriptMgr.Push(L, obj.enemyBastionInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_selfBastionInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.BastionSpot obj = (CALTAVIA.Game.BastionSpot)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "selfBastionInfo");
		}

		// Slot 3 is fetched as a Unity object of type BastionInfo, so the field is set to a Unity
		// object reference.
		obj.selfBastionInfo = (CALTAVIA.Game.BastionInfo)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.BastionInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enemyBastionInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.BastionSpot obj = (CALTAVIA.Game.BastionSpot)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "enemyBastionInfo");
		}

		obj.enemyBastionInfo = (CALTAVIA.Game.BastionInfo)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.BastionInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBastionInfo(IntPtr L)
	{
		// Expects six slots: the spot, a bool and four numbers. Each number is cast to int, which
		// truncates toward zero: 3.9 becomes 3 and -3.9 becomes -3.
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.Game.BastionSpot obj = (CALTAVIA.Game.BastionSpot)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.BastionSpot");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.SetBastionInfo(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object o1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object o2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = o1 == o2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.Game.BastionSpot);
}
