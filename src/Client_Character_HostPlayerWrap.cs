/*
 * Exposes Client.Character.HostPlayer to Lua through static callbacks that Register installs. Each
 * callback follows the Lua C-function convention: it reads arguments from the stack of L, with the
 * target object at index 1, calls the HostPlayer member of the same name, and returns the number
 * of results it pushed. Register must run before scripts use "Client.Character.HostPlayer", and it
 * passes Player as the base type. IsFightingThisTick is static on HostPlayer, so its accessors
 * ignore the object slot and every instance shares one value.
 */
using System;
using LuaInterface;

public class Client_Character_HostPlayerWrap
{
	public static void Register(IntPtr L)
	{
		// These strings are the names scripts call, and New maps to the constructor callback
		// rather than to a HostPlayer member.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("StartFight", StartFight),
			new LuaMethod("EndFight", EndFight),
			new LuaMethod("Tick", Tick),
			new LuaMethod("EnterFightState", EnterFightState),
			new LuaMethod("LeaveFightState", LeaveFightState),
			new LuaMethod("GetCombo", GetCombo),
			new LuaMethod("New", _CreateClient_Character_HostPlayer),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter leaves IsFighting readable but not assignable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("CurrentCameraState", get_CurrentCameraState, set_CurrentCameraState),
			new LuaField("IsFightingThisTick", get_IsFightingThisTick, set_IsFightingThisTick),
			new LuaField("IsFighting", get_IsFighting, null),
		};

		LuaScriptMgr.RegisterLib(L, "Client.Character.HostPlayer", typeof(Client.Character.HostPlayer), regs, fields, typeof(Client.Character.Player));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateClient_Character_HostPlayer(IntPtr L)
	{
		// lua_gettop gives the argument count, and New accepts only a call with none, so
		// HostPlayer.New(x) raises a Lua error instead of ignoring x.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Client.Character.HostPlayer obj = new Client.Character.HostPlayer();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.HostPlayer.New");
			return 0;
		}
	}

	/// <summary>
	/// Cached Type object that GetClassType pushes, so typeof is not evaluated on each call.
	/// </summary>
	static Type classType = typeof(Client.Character.HostPlayer);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CurrentCameraState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)o;

		// A nil receiver from script is reported by property name through NilTargetError before
		// the property is read.
		if (obj == null)
		    LuaScriptMgr.NilTargetError(L, "CurrentCameraState");
		
        LuaScriptMgr.Push(L, obj.CurrentCameraState);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsFightingThisTick(IntPtr L)
	{
		// The property is static, so no receiver is read from the stack and every HostPlayer
		// yields the same value.
		LuaScriptMgr.Push(L, Client.Character.HostPlayer.IsFightingThisTick);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsFighting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)o;

		if (obj == null)
		    LuaScriptMgr.NilTargetError(L, "IsFighting");
		
        LuaScriptMgr.Push(L, obj.IsFighting);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CurrentCameraState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)o;

		if (obj == null)
		    LuaScriptMgr.NilTargetError(L, "CurrentCameraState");
		
		// Index 3 holds the assigned value because a property assignment arrives as (object, key,
		// value). The Lua number is a double, and the cast truncates toward zero, so assigning 2.9
		// stores 2 and -1.5 stores -1.
		obj.CurrentCameraState = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsFightingThisTick(IntPtr L)
	{
		// Writes the shared static flag, reading the assigned value from index 3 as a boolean.
		Client.Character.HostPlayer.IsFightingThisTick = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
	    // The count includes the receiver, so obj:Init() passes with 1 while obj:Init(x) fails the
	    // check.
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.HostPlayer");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.HostPlayer");
		obj.Destroy();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartFight(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.HostPlayer");
		obj.StartFight();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EndFight(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.HostPlayer");
		obj.EndFight();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Tick(IntPtr L)
	{
	    // The two slots are the receiver and the time step, and the Lua double is narrowed to
	    // float before HostPlayer.Tick receives it.
	    LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.HostPlayer");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Tick(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterFightState(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.HostPlayer");
		obj.EnterFightState();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LeaveFightState(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.HostPlayer");
		obj.LeaveFightState();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCombo(IntPtr L)
	{
	    LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.HostPlayer obj = (Client.Character.HostPlayer)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.HostPlayer");
		int o = obj.GetCombo();
		// The integer combo value is the single result returned to Lua.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
