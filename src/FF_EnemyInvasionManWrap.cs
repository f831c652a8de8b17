/*
 * Exposes CALTAVIA.EnemyInvasionMan to Lua scripts under the name FF.EnemyInvasionMan. Register
 * builds tables of method and field callbacks and passes them to LuaScriptMgr.RegisterLib together
 * with the wrapped type. Each callback reads its arguments from the Lua stack, calls the matching
 * member on the instance in stack slot 1, pushes any result, and returns the number of values it
 * pushed. Scripts can reach these callbacks only after Register has run on that Lua state.
 */
using System;
using LuaInterface;

public class FF_EnemyInvasionManWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua scripts call with its callback; "New" maps to the
		// constructor wrapper, not to a member of the wrapped class.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("CommitFightInvader", CommitFightInvader),
			new LuaMethod("OnFightInvaderFinished", OnFightInvaderFinished),
			new LuaMethod("GetEnemyInvasionDungeon", GetEnemyInvasionDungeon),
			new LuaMethod("GetInvaderCount", GetInvaderCount),
			new LuaMethod("GetInvaderId", GetInvaderId),
			new LuaMethod("GetInvaderTroop", GetInvaderTroop),
			new LuaMethod("GetInvaderTroopLeader", GetInvaderTroopLeader),
			new LuaMethod("New", _CreateFF_EnemyInvasionMan),
			new LuaMethod("GetClassType", GetClassType),
			
		};

		// Invaders and HasInvasions are given a null setter, so Lua can only read them;
		// OnInvadersChanged can be read and assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnInvadersChanged", get_OnInvadersChanged, set_OnInvadersChanged),
			new LuaField("Invaders", get_Invaders, null),
			new LuaField("HasInvasions", get_HasInvasions, null),
		};

		// Besides the method and field tables, the type Bean<EnemyInvasionMan> is passed to
		// RegisterLib as the last argument.
		LuaScriptMgr.RegisterLib(L, "FF.EnemyInvasionMan", typeof(CALTAVIA.EnemyInvasionMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.EnemyInvasionMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_EnemyInvasionMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no arguments: New() creates and pushes one instance, while New(1) leaves a
		// count of 1 and raises a Lua error.
		if (count == 0)
		{
			CALTAVIA.EnemyInvasionMan obj = new CALTAVIA.EnemyInvasionMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error, so the return below only satisfies the C# signature.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.EnemyInvasionMan.New");
			return 0;
		}
	}
	
	static Type classType = typeof(CALTAVIA.EnemyInvasionMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnInvadersChanged(IntPtr L)
	{
		// Every property callback takes its target instance from stack slot 1 and reports a nil
		// target through NilTargetError before using it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnInvadersChanged");
		LuaScriptMgr.Push(L, obj.OnInvadersChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Invaders(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Invaders");
		// The Invaders list is pushed as one value, and the callback returns 1 to match.
		LuaScriptMgr.PushList<System.Collections.Generic.List<CALTAVIA.EnemyInvasionMan.InvaderData>, CALTAVIA.EnemyInvasionMan.InvaderData>(L, obj.Invaders);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasInvasions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasInvasions");
		LuaScriptMgr.Push(L, obj.HasInvasions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnInvadersChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnInvadersChanged");
		// Slot 3 holds the value being assigned, and its Lua type decides how it is converted.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// A value that is not a Lua function is converted as a .NET FFAction object.
			obj.OnInvadersChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// A Lua function is wrapped in a parameterless lambda, so it is called with no
			// arguments each time the delegate fires.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnInvadersChanged =
			() =>
			{
				func.Call();
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// The count includes self, so a colon call such as obj:OnInit() supplies exactly one
		// value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EnemyInvasionMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitFightInvader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EnemyInvasionMan");
		// The Lua number is cast to int, which truncates toward zero: 2.7 becomes 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CommitFightInvader(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFightInvaderFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EnemyInvasionMan");
		// The boolean must come before the number, in slots 2 and 3, matching the parameter order
		// of OnFightInvaderFinished.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.OnFightInvaderFinished(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnemyInvasionDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EnemyInvasionMan");
		CALTAVIA.ConfDungeon o = obj.GetEnemyInvasionDungeon();
		// The ConfDungeon result is pushed as an object, so the callback returns 1.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInvaderCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EnemyInvasionMan");
		int o = obj.GetInvaderCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInvaderId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EnemyInvasionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetInvaderId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInvaderTroop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EnemyInvasionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.HeroIconViewData[] o = obj.GetInvaderTroop(arg0);
		// The troop array is pushed as a single array value, and the callback returns 1.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInvaderTroopLeader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.EnemyInvasionMan obj = (CALTAVIA.EnemyInvasionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.EnemyInvasionMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The index is truncated to int in the same way as in GetInvaderTroop, and the one leader
		// returned is pushed as an object.
		CALTAVIA.HeroIconViewData o = obj.GetInvaderTroopLeader(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
