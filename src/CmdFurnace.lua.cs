using System;
using LuaInterface;

/// <summary>
/// Exposes CmdFurnaceResolve to Lua under the name FF.Game.GUIFurnace.CmdFurnaceResolve, offering
/// only a constructor and a type query.
/// </summary>
public class FF_Game_GUIFurnace_CmdFurnaceResolveWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUIFurnace_CmdFurnaceResolve),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// CmdFurnace is passed as the base type of the registered library, and the field array is
		// empty because this class adds no exposed fields.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIFurnace.CmdFurnaceResolve", typeof(CALTAVIA.Game.GUIFurnace.CmdFurnaceResolve), regs, fields, typeof(CALTAVIA.Game.GUIFurnace.CmdFurnace));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_GUIFurnace_CmdFurnaceResolve(IntPtr L)
	{
		// lua_gettop counts the arguments on the Lua stack; New() builds an object, while New(5)
		// takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Game.GUIFurnace.CmdFurnaceResolve obj = new CALTAVIA.Game.GUIFurnace.CmdFurnaceResolve();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one value, the pushed object, is the result.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIFurnace.CmdFurnaceResolve.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Cached Type that GetClassType pushes on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIFurnace.CmdFurnaceResolve);
}

public class FF_Game_GUIFurnace_CmdFurnaceWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetOption", SetOption),
			new LuaMethod("New", _CreateFF_Game_GUIFurnace_CmdFurnace),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("curCapability", get_curCapability, set_curCapability),
		};

		// Registered with CmdBase as the base type, next to the three methods and the one property
		// listed above.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIFurnace.CmdFurnace", typeof(CALTAVIA.Game.GUIFurnace.CmdFurnace), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_GUIFurnace_CmdFurnace(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Exactly one argument, the command id, is accepted.
		if (count == 1)
		{
			// The Lua number is truncated to int before the enum cast, so 3.7 becomes id 3.
			CALTAVIA.CmdID _id = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Game.GUIFurnace.CmdFurnace obj = new CALTAVIA.Game.GUIFurnace.CmdFurnace(_id);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIFurnace.CmdFurnace.New");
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
	private static int get_curCapability(IntPtr L)
	{
		// Index 1 holds the object the property is read from.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace.CmdFurnace obj = (CALTAVIA.Game.GUIFurnace.CmdFurnace)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "curCapability");
		LuaScriptMgr.PushObject(L, obj.curCapability);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curCapability(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFurnace.CmdFurnace obj = (CALTAVIA.Game.GUIFurnace.CmdFurnace)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "curCapability");
		// The assigned value sits at index 3, after the target object and the field name.
		obj.curCapability = (CALTAVIA.ConfFurnaceCapability)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfFurnaceCapability));
		// Returns 0 because a setter gives no value back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetOption(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIFurnace.CmdFurnace obj = (CALTAVIA.Game.GUIFurnace.CmdFurnace)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIFurnace.CmdFurnace");
		// Uses the same truncating number-to-enum conversion as the constructor; this is a
		// FurnaceCapability enum, not the ConfFurnaceCapability object that curCapability holds.
		CALTAVIA.FurnaceCapability _capability = (CALTAVIA.FurnaceCapability)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetOption(_capability);
		return 0;
	}

	static Type classType = typeof(CALTAVIA.Game.GUIFurnace.CmdFurnace);
}
