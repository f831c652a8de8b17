/*
 * Makes BattleStageUnit instances usable from Lua scripts through LuaInterface callbacks. Register
 * pairs each Lua-visible name with a static callback, and each property with a getter and an
 * optional setter. It then hands both tables to LuaScriptMgr.RegisterLib, naming
 * TransformableStageUnit as the parent type. Each callback reads its target unit from stack slot
 * 1, converts any further arguments, forwards the call to the unit and returns how many values it
 * pushed back. Lua cannot build a unit here, because New raises an error.
 */
using System;
using LuaInterface;

public class Client_StageUnits_BattleStageUnitWrap
{
	/// <summary>
	/// GetClassType hands back this Type object unchanged on every call.
	/// </summary>
	private static Type classType = typeof(Client.StageUnits.BattleStageUnit);

	/// <summary>
	/// Register must run against a Lua state before scripts use Client.StageUnits.BattleStageUnit.
	/// The strings in both tables are the exact keys Lua looks up, so renaming one changes what
	/// scripts can call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua calls these methods with colon syntax, which puts the unit in slot 1 ahead of any
		// argument, matching the GetNetObjectSelf(L, 1, ...) reads below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetPosition", GetPosition),
			new LuaMethod("GetRotation", GetRotation),
			new LuaMethod("GetActive", GetActive),
			new LuaMethod("SetRotation", SetRotation),
			new LuaMethod("SetPosition", SetPosition),
			new LuaMethod("OnPauseTick", OnPauseTick),
			new LuaMethod("OnResumeTick", OnResumeTick),
			new LuaMethod("GetName", GetName),
			new LuaMethod("GetTemplateID", GetTemplateID),
			new LuaMethod("New", _CreateClient_StageUnits_BattleStageUnit),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null third argument leaves a field read-only from Lua; Visible is the only entry here
		// with a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsDestroyed", get_IsDestroyed, null),
			new LuaField("Visible", get_Visible, set_Visible),
			new LuaField("Character", get_Character, null),
			new LuaField("CharacterView", get_CharacterView, null),
			new LuaField("Radius", get_Radius, null),
		};

		// The final argument names TransformableStageUnit as the parent type; the Monster wrapper
		// in turn names BattleStageUnit as its parent.
		LuaScriptMgr.RegisterLib(L, "Client.StageUnits.BattleStageUnit", typeof(Client.StageUnits.BattleStageUnit), regs, fields, typeof(Unique.StageUnits.TransformableStageUnit));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClient_StageUnits_BattleStageUnit(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return to this frame, so the return below is
		// never reached.
		LuaDLL.luaL_error(L, "Client.StageUnits.BattleStageUnit class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDestroyed(IntPtr L)
	{
		// Property getters take the unit from slot 1 and pass the property name to NilTargetError
		// when the slot holds no object, so the message names the property that failed.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsDestroyed");

		LuaScriptMgr.Push(L, obj.IsDestroyed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Visible");

		LuaScriptMgr.Push(L, obj.Visible);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Character(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Character");

		// Character and CharacterView are pushed with PushObject, while IsDestroyed, Visible and
		// Radius use the plain Push overloads.
		LuaScriptMgr.PushObject(L, obj.Character);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CharacterView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CharacterView");

		LuaScriptMgr.PushObject(L, obj.CharacterView);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Radius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Radius");

		LuaScriptMgr.Push(L, obj.Radius);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Visible");

		// A Lua assignment arrives as (object, key, value), so the new value sits in slot 3, not
		// slot 2.
		obj.Visible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPosition(IntPtr L)
	{
		// CheckArgsCount is given 1 because the call carries only the unit.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.BattleStageUnit");
		
		// The position goes back to Lua through PushValue rather than Push or PushObject.
		CALTAVIA.FFVector3 o = obj.GetPosition();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.BattleStageUnit");
		
		CALTAVIA.FFRotation1 o = obj.GetRotation();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.BattleStageUnit");
		
		bool o = obj.GetActive();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRotation(IntPtr L)
	{
		// This call carries two stack values: the unit in slot 1 and the new rotation in slot 2,
		// which is fetched as an FFRotation1 and cast.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.BattleStageUnit");
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFRotation1));
		obj.SetRotation(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.BattleStageUnit");
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		obj.SetPosition(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPauseTick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.BattleStageUnit");
		// Returns 0 because nothing is pushed back to Lua.
		obj.OnPauseTick();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnResumeTick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.BattleStageUnit");
		obj.OnResumeTick();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.BattleStageUnit");
		
		string o = obj.GetName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTemplateID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.StageUnits.BattleStageUnit obj = (Client.StageUnits.BattleStageUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.StageUnits.BattleStageUnit");
		
		// Pushes the template id as one integer result.
		int o = obj.GetTemplateID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
