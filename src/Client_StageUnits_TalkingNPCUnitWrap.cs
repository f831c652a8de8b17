/*
 * Exposes the TalkingNPCUnit class to Lua scripts. Register collects the method callbacks and the
 * read-only field getters, then hands both tables to LuaScriptMgr.RegisterLib under a dotted Lua
 * name. Each callback reads its arguments from the Lua stack, with index 1 holding the instance
 * for members. It then calls the matching C# member, pushes any result, and returns the number of
 * values pushed. Register must run before Lua can call New or any member.
 */
using System;
using LuaInterface;

public class Client_StageUnits_TalkingNPCUnitWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry binds a Lua-visible name to a static callback. "New" maps to the constructor
		// wrapper and "GetClassType" to the shared classType.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Interact", Interact),
			new LuaMethod("GetInteractRadius", GetInteractRadius),
			new LuaMethod("CloseTo", CloseTo),
			new LuaMethod("FarAway", FarAway),
			new LuaMethod("Select", Select),
			new LuaMethod("ShowTalkButton", ShowTalkButton),
			new LuaMethod("SetVisible", SetVisible),
			new LuaMethod("GetGroupId", GetGroupId),
			new LuaMethod("LuaFileName", LuaFileName),
			new LuaMethod("CustomId", CustomId),
			new LuaMethod("AfterCreateGUIName", AfterCreateGUIName),
			new LuaMethod("New", _CreateClient_StageUnits_TalkingNPCUnit),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every setter is null, so Lua can read talkingNPC, type and IsLua but cannot assign them
		// through this binding.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("talkingNPC", get_talkingNPC, null),
			new LuaField("type", get_type, null),
			new LuaField("IsLua", get_IsLua, null),
		};

		// Passing Monster as the base type lets Lua reach inherited members that are not listed
		// here.
		LuaScriptMgr.RegisterLib(L, "Client.StageUnits.TalkingNPCUnit", typeof(Client.StageUnits.TalkingNPCUnit), regs, fields, typeof(Client.StageUnits.Monster));
	}

	/// <summary>
	/// The callbacks are invoked from native Lua code, so each one carries this attribute so
	/// ahead-of-time compiled builds can marshal it as a native callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClient_StageUnits_TalkingNPCUnit(IntPtr L)
	{
		// lua_gettop gives the argument count. Because New has only one overload, exactly 6
		// arguments are accepted.
		int count = LuaDLL.lua_gettop(L);

		if (count == 6)
		{
			CALTAVIA.Fight.FightCore arg0 = (CALTAVIA.Fight.FightCore)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Fight.FightCore));
			// Lua numbers are read as doubles and truncated by the int cast, so a group-style
			// argument of 2.9 arrives as 2.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.FFVector3 arg3 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.FFVector3));
			CALTAVIA.FFRotation1 arg4 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 5, typeof(CALTAVIA.FFRotation1));
			bool arg5 = LuaScriptMgr.GetBoolean(L, 6);
			Client.StageUnits.TalkingNPCUnit obj = new Client.StageUnits.TalkingNPCUnit(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally. The return 0 only
			// satisfies the C# compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.StageUnits.TalkingNPCUnit.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the Type of TalkingNPCUnit itself rather than an instance's runtime type, so the
		// result is the same for every call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_talkingNPC(IntPtr L)
	{
		// The plain cast throws if slot 1 holds an object of another type. A nil slot instead
		// yields null and takes the NilTargetError path naming the field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "talkingNPC");

		LuaScriptMgr.PushObject(L, obj.talkingNPC);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "type");

		// The value is cast to int so Lua receives a plain number rather than a boxed C# value.
		LuaScriptMgr.Push(L, (int)obj.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsLua");

		LuaScriptMgr.Push(L, obj.IsLua);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Interact(IntPtr L)
	{
		// Interact needs the instance plus one Character, so any other argument count is rejected
		// before either is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf reads the instance from slot 1. The type name string is passed so a
		// wrong receiver can be reported by name.
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		obj.Interact(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInteractRadius(IntPtr L)
	{
		// Query methods like this take only the instance. They push one value and return 1, while
		// the void methods return 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		float o = obj.GetInteractRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		obj.CloseTo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FarAway(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		obj.FarAway();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Select(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		// The bool from Select is pushed as a Lua boolean, giving the script a single result.
		bool o = obj.Select();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTalkButton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		bool o = obj.ShowTalkButton();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		// The visibility flag comes from slot 2, after the instance in slot 1.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetVisible(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGroupId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		int o = obj.GetGroupId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaFileName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		// The string from LuaFileName is pushed unchanged as the script's single result.
		string o = obj.LuaFileName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CustomId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		int o = obj.CustomId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AfterCreateGUIName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.TalkingNPCUnit obj = (Client.StageUnits.TalkingNPCUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.TalkingNPCUnit");
		obj.AfterCreateGUIName();
		return 0;
	}

	/// <summary>
	/// Set once when the wrapper type initialises and read by GetClassType.
	/// </summary>
	static Type classType = typeof(Client.StageUnits.TalkingNPCUnit);
}
