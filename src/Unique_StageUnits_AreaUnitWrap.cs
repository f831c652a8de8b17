/*
 * Exposes AreaUnit to Lua under "Unique.StageUnits.AreaUnit", with StageUnit passed to RegisterLib
 * as the base type. Register pairs Lua names with static callbacks; each unpacks the Lua stack,
 * calls the wrapped member, pushes any result and returns the result count. Instance methods and
 * field accessors read the AreaUnit from slot 1, and setters take the new value from slot 3.
 * BeforeTickAreaUnit and _SetForceMove are static, so their first slot holds data rather than an
 * object.
 */
using System;
using LuaInterface;

public class Unique_StageUnits_AreaUnitWrap
{
	/// <summary>
	/// Cached Type that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(Unique.StageUnits.AreaUnit);

	public static void Register(IntPtr L)
	{
		// New maps to the two-argument constructor. BeforeTickAreaUnit and _SetForceMove are
		// static members reached through the same table and are called in Lua with dot syntax.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetCenter", GetCenter),
			new LuaMethod("GetRotation", GetRotation),
			new LuaMethod("CheckInShape", CheckInShape),
			new LuaMethod("BeforeTickAreaUnit", BeforeTickAreaUnit),
			new LuaMethod("_SetForceMove", _SetForceMove),
			new LuaMethod("LuaFileName", LuaFileName),
			new LuaMethod("New", _CreateUnique_StageUnits_AreaUnit),
			new LuaMethod("GetClassType", GetClassType),
		};

		// IsLowMemoryLimit, type and IsLua have no setter and are read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsLowMemoryLimit", get_IsLowMemoryLimit, null),
			new LuaField("IsAnimTriggerEnable", get_IsAnimTriggerEnable, set_IsAnimTriggerEnable),
			new LuaField("Visible", get_Visible, set_Visible),
			new LuaField("type", get_type, null),
			new LuaField("IsLua", get_IsLua, null),
		};

		LuaScriptMgr.RegisterLib(L, "Unique.StageUnits.AreaUnit", typeof(Unique.StageUnits.AreaUnit), regs, fields, typeof(Unique.StageUnits.StageUnit));
	}

	/// <summary>
	/// Needs exactly two arguments, a FightCore and an AreaUnitMetadata, both fetched as .NET
	/// objects and passed to the constructor in that order. Any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateUnique_StageUnits_AreaUnit(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.Fight.FightCore core = (CALTAVIA.Fight.FightCore)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Fight.FightCore));
			Metadata.AreaUnitMetadata meta = (Metadata.AreaUnitMetadata)LuaScriptMgr.GetNetObject(L, 2, typeof(Metadata.AreaUnitMetadata));
			Unique.StageUnits.AreaUnit obj = new Unique.StageUnits.AreaUnit(core,meta);
			LuaScriptMgr.PushObject(L,obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Unique.StageUnits.AreaUnit.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLowMemoryLimit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)o;
		// NilTargetError reports a nil object in slot 1 by the field's name, the same guard every
		// accessor here uses.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsLowMemoryLimit");
		LuaScriptMgr.Push(L, obj.IsLowMemoryLimit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsAnimTriggerEnable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsAnimTriggerEnable");
		LuaScriptMgr.Push(L, obj.IsAnimTriggerEnable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Visible");
		LuaScriptMgr.Push(L, obj.Visible);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "type");
		// type is an enum, pushed as its int value.
		LuaScriptMgr.Push(L, (int)obj.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsLua");
		LuaScriptMgr.Push(L, obj.IsLua);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsAnimTriggerEnable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsAnimTriggerEnable");
		// The new value sits in slot 3, after the object and the key, and is read as a Lua
		// boolean; set_Visible works the same way.
		obj.IsAnimTriggerEnable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Visible");
		obj.Visible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.StageUnits.AreaUnit");
		CALTAVIA.FFVector3 o = obj.GetCenter();
		// The FFVector3 from GetCenter is pushed with PushValue, the call this wrapper uses for
		// its value-type results; GetRotation does the same with its rotation.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRotation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.StageUnits.AreaUnit");
		CALTAVIA.FFRotation1 o = obj.GetRotation();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckInShape(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.StageUnits.AreaUnit");
		// The second argument is fetched as an ITransformObject, and the bool from CheckInShape is
		// pushed back as the single result.
		Unique.ITransformObject compate = (Unique.ITransformObject)LuaScriptMgr.GetNetObject(L, 2, typeof(Unique.ITransformObject));
		bool o = obj.CheckInShape(compate);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeforeTickAreaUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static, so the frame delta is read from slot 1 because no object is passed. The Lua
		// double is narrowed to float before the call.
		float dt = (float)LuaScriptMgr.GetNumber(L, 1);
		Unique.StageUnits.AreaUnit.BeforeTickAreaUnit(dt);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _SetForceMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static call that takes a Character from slot 1 and pushes the bool returned by
		// _SetForceMove.
		Client.Character.Character target = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 1, typeof(Client.Character.Character));
		bool o = Unique.StageUnits.AreaUnit._SetForceMove(target);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaFileName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.StageUnits.AreaUnit obj = (Unique.StageUnits.AreaUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.StageUnits.AreaUnit");
		// Pushes the string that the object's LuaFileName method returns.
		string o = obj.LuaFileName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
