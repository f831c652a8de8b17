/*
 * Exposes CALTAVIA.Game.CmdRegulationSpecial to Lua as FF.Game.CmdRegulationSpecial. Register
 * builds a constructor and GetClassType entry plus three read/write fields, then hands them to
 * LuaScriptMgr.RegisterLib. Each callback takes its target from the Lua stack, touches one member
 * of the C# object, and returns how many values it left on the stack for Lua. The enum-typed
 * fields cross into Lua as plain numbers and come back through an int cast.
 */
using LuaInterface;

public class FF_Game_CmdRegulationSpecialWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_CmdRegulationSpecial),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("regulationType", get_regulationType, set_regulationType),
			new LuaField("cmdId", get_cmdId, set_cmdId),
			new LuaField("activityId", get_activityId, set_activityId),
		};

		// The last argument names CALTAVIA.Game.CmdRegulation as the base type, which
		// FF_Game_CmdRegulationWrap below registers as FF.Game.CmdRegulation.
		LuaScriptMgr.RegisterLib(L, "FF.Game.CmdRegulationSpecial", typeof(CALTAVIA.Game.CmdRegulationSpecial), regs, fields, typeof(CALTAVIA.Game.CmdRegulation));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_CmdRegulationSpecial(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts only a call with no arguments; New(5), for example, raises a Lua error
		// instead of building an object.
		if (count == 0)
		{
			CALTAVIA.Game.CmdRegulationSpecial obj = new CALTAVIA.Game.CmdRegulationSpecial();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.CmdRegulationSpecial.New");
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
	static int get_regulationType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// Index 1 holds the object whose field is read; an object of another type makes this cast
		// throw InvalidCastException rather than yield null.
		CALTAVIA.Game.CmdRegulationSpecial obj = (CALTAVIA.Game.CmdRegulationSpecial)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "regulationType");

		LuaScriptMgr.Push(L, (int)obj.regulationType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cmdId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationSpecial obj = (CALTAVIA.Game.CmdRegulationSpecial)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cmdId");

		LuaScriptMgr.Push(L, (int)obj.cmdId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activityId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationSpecial obj = (CALTAVIA.Game.CmdRegulationSpecial)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "activityId");

		LuaScriptMgr.Push(L, obj.activityId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_regulationType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationSpecial obj = (CALTAVIA.Game.CmdRegulationSpecial)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "regulationType");

		// Index 3 holds the assigned value; the number is cut to int before it becomes a
		// RegulationType, so 2.7 is stored as 2, and C# enum casts accept numbers with no matching
		// member.
		obj.regulationType = (CALTAVIA.RegulationType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cmdId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationSpecial obj = (CALTAVIA.Game.CmdRegulationSpecial)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "cmdId");

		obj.cmdId = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_activityId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.CmdRegulationSpecial obj = (CALTAVIA.Game.CmdRegulationSpecial)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "activityId");

		// Any fraction is dropped here too, so 4.9 is stored as 4.
		obj.activityId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Set once and pushed by GetClassType on every call.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.CmdRegulationSpecial);
}
