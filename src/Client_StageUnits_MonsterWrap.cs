/*
 * Makes Monster usable from Lua in the same way as the BattleStageUnit wrapper, and names
 * BattleStageUnit as its parent type at registration. Unlike that wrapper, New builds a real
 * Monster from six stack values and pushes it back to the caller. Property getters and the single
 * setter read the monster from slot 1. Commands such as Suicide and KillImmediately take only the
 * monster and return nothing, while IsEnemy, IsConvoyAlly and IsGuardAlly each push one boolean.
 */
using System;
using LuaInterface;

public class Client_StageUnits_MonsterWrap
{
	/// <summary>
	/// GetClassType hands back this Type object unchanged on every call.
	/// </summary>
	private static Type classType = typeof(Client.StageUnits.Monster);

	public static void Register(IntPtr L)
	{
		// GetTemplateID also appears in the BattleStageUnit table; this entry binds it to
		// Monster's own callback below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Suicide", Suicide),
			new LuaMethod("SuicideForButchMode", SuicideForButchMode),
			new LuaMethod("KillImmediately", KillImmediately),
			new LuaMethod("IsEnemy", IsEnemy),
			new LuaMethod("IsConvoyAlly", IsConvoyAlly),
			new LuaMethod("IsGuardAlly", IsGuardAlly),
			new LuaMethod("GetTemplateID", GetTemplateID),
			new LuaMethod("_SendEnterFightStageEvent", _SendEnterFightStageEvent),
			new LuaMethod("New", _CreateClient_StageUnits_Monster),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Both a TemplateID field and a GetTemplateID method are exposed; the field reads the
		// TemplateID member, while the method calls GetTemplateID().
		LuaField[] fields = new LuaField[]
		{
			new LuaField("npc", get_npc, null),
			new LuaField("TemplateID", get_TemplateID, null),
			new LuaField("type", get_type, null),
			new LuaField("SpawnWithBornAction", get_SpawnWithBornAction, set_SpawnWithBornAction),
			new LuaField("DetailMonsterType", get_DetailMonsterType, null),
		};

		// BattleStageUnit is given as the parent type, which links this registration to that
		// wrapper's own.
		LuaScriptMgr.RegisterLib(L, "Client.StageUnits.Monster", typeof(Client.StageUnits.Monster), regs, fields, typeof(Client.StageUnits.BattleStageUnit));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClient_StageUnits_Monster(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which for this call equals the
		// argument count.
		int count = LuaDLL.lua_gettop(L);

		// Only one form is accepted: fight core, two numbers, position, rotation and a flag, in
		// exactly that order.
		if (count == 6)
		{
			CALTAVIA.Fight.FightCore arg0 = (CALTAVIA.Fight.FightCore)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Fight.FightCore));
			// Lua numbers arrive as double, and the C# cast truncates toward zero, so 3.9 becomes
			// 3 and -2.5 becomes -2.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.FFVector3 arg3 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.FFVector3));
			CALTAVIA.FFRotation1 arg4 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 5, typeof(CALTAVIA.FFRotation1));
			bool arg5 = LuaScriptMgr.GetBoolean(L, 6);
			Client.StageUnits.Monster obj = new Client.StageUnits.Monster(arg0, arg1, arg2, arg3, arg4, arg5);
			// The new monster is pushed as the single result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other count, for example five or seven values, raises this error. luaL_error
			// does not return, so the trailing return 0 is never reached.
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.StageUnits.Monster.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_npc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "npc");

		LuaScriptMgr.PushObject(L, obj.npc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "TemplateID");

		LuaScriptMgr.Push(L, obj.TemplateID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "type");

		// type is passed to Lua as an int through an explicit cast, so scripts see a number.
		LuaScriptMgr.Push(L, (int)obj.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpawnWithBornAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "SpawnWithBornAction");

		LuaScriptMgr.Push(L, obj.SpawnWithBornAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DetailMonsterType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "DetailMonsterType");

		// DetailMonsterType is cast to int in the same way before it is pushed.
		LuaScriptMgr.Push(L, (int)obj.DetailMonsterType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpawnWithBornAction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "SpawnWithBornAction");

		// The assigned value is read from slot 3, following the (object, key, value) order of a
		// Lua assignment.
		obj.SpawnWithBornAction = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Suicide(IntPtr L)
	{
		// The argument count is 1 because the call carries only the monster; nothing is pushed
		// back, hence the 0 result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.Monster");
		obj.Suicide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SuicideForButchMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.Monster");
		obj.SuicideForButchMode();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int KillImmediately(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.Monster");
		obj.KillImmediately();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEnemy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.Monster");
		// Pushes one boolean, so the return count is 1.
		bool o = obj.IsEnemy();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsConvoyAlly(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.Monster");
		bool o = obj.IsConvoyAlly();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsGuardAlly(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.Monster");
		bool o = obj.IsGuardAlly();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTemplateID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.Monster");
		int o = obj.GetTemplateID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _SendEnterFightStageEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.Monster obj = (Client.StageUnits.Monster)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.Monster");
		// The leading underscore changes nothing for Lua: the method is registered under the same
		// name and can be called from scripts like the others.
		obj._SendEnterFightStageEvent();
		return 0;
	}
}
