/*
 * Exposes CmdRegulationNormal to Lua under the name FF.Game.CmdRegulationNormal, with a
 * zero-argument New and four data fields: a bool, a string, an int and a CmdID enum. Each getter
 * reads the target from slot 1 and pushes one value. Each setter reads the target from slot 1 and
 * the new value from slot 3, and pushes nothing. The enum field crosses between Lua and C# as a
 * number in both directions.
 */
using System;
using LuaInterface;

public class FF_Game_CmdRegulationNormalWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_CmdRegulationNormal),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("useCmdRegulation", get_useCmdRegulation, set_useCmdRegulation),
			new LuaField("detailLocalePrefix", get_detailLocalePrefix, set_detailLocalePrefix),
			new LuaField("activityId", get_activityId, set_activityId),
			new LuaField("relatedCmdId", get_relatedCmdId, set_relatedCmdId),
		};

		// Binds the script name to the C# type. CmdRegulation is passed as the final type
		// argument, in the position where the other wrappers pass Bean<AppMan>, GUIFollower3DSpot
		// or object.
		LuaScriptMgr.RegisterLib(L, "FF.Game.CmdRegulationNormal", typeof(CALTAVIA.Game.CmdRegulationNormal), regs, fields, typeof(CALTAVIA.Game.CmdRegulation));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_CmdRegulationNormal(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			var obj = new CALTAVIA.Game.CmdRegulationNormal();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.CmdRegulationNormal.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useCmdRegulation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationNormal obj = (CALTAVIA.Game.CmdRegulationNormal)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "useCmdRegulation");
		}

		LuaScriptMgr.Push(L, obj.useCmdRegulation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_detailLocalePrefix(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationNormal obj = (CALTAVIA.Game.CmdRegulationNormal)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "detailLocalePrefix");
		}

		LuaScriptMgr.Push(L, obj.detailLocalePrefix);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activityId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationNormal obj = (CALTAVIA.Game.CmdRegulationNormal)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "activityId");
		}

		LuaScriptMgr.Push(L, obj.activityId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_relatedCmdId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationNormal obj = (CALTAVIA.Game.CmdRegulationNormal)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "relatedCmdId");
		}

		// CmdID is converted to int before it is pushed, so scripts see a plain number. For
		// example, a member whose underlying value is 5 arrives in Lua as 5.
		LuaScriptMgr.Push(L, (int)obj.relatedCmdId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useCmdRegulation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationNormal obj = (CALTAVIA.Game.CmdRegulationNormal)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "useCmdRegulation");
		}

		obj.useCmdRegulation = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_detailLocalePrefix(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationNormal obj = (CALTAVIA.Game.CmdRegulationNormal)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "detailLocalePrefix");
		}

		obj.detailLocalePrefix = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_activityId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationNormal obj = (CALTAVIA.Game.CmdRegulationNormal)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "activityId");
		}

		// The Lua number is truncated to int, so 12.8 is stored as 12.
		obj.activityId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_relatedCmdId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationNormal obj = (CALTAVIA.Game.CmdRegulationNormal)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "relatedCmdId");
		}

		// The reverse of get_relatedCmdId: the number is cast to CmdID with no range check, so a
		// value that no member names is still stored.
		obj.relatedCmdId = (CALTAVIA.CmdID)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetClassType returns this as the Type object for CmdRegulationNormal.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.CmdRegulationNormal);
}
