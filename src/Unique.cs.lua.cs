/*
 * Exposes Unique.StageUnits.WormholeUnit to Lua. Register builds a method table and a field table
 * of static callbacks and hands both to LuaScriptMgr.RegisterLib under the dotted type name, with
 * StageUnit as the parent type. Each callback reads its arguments from the Lua stack at L, calls
 * into the wrapped object, pushes any result and returns how many values it pushed. Field
 * callbacks take the target object from stack slot 1, and setters take the new value from slot 3.
 * Register must run before Lua scripts can call New or read these fields.
 */
using System;
using LuaInterface;

public class Unique_StageUnits_WormholeUnitWrap
{
	public static void Register(IntPtr L)
	{
		// These are the Lua-callable names, each mapped to a callback. New maps to the constructor
		// wrapper below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("LuaFileName", LuaFileName),
			new LuaMethod("New", _CreateUnique_StageUnits_WormholeUnit),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua field name with a getter and a setter. GadgetObject,
		// WormholeTemplate, type and IsLua register a null setter, so only IsEffective, Visible
		// and Enable have assignment callbacks.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsEffective", get_IsEffective, set_IsEffective),
			new LuaField("GadgetObject", get_GadgetObject, null),
			new LuaField("WormholeTemplate", get_WormholeTemplate, null),
			new LuaField("type", get_type, null),
			new LuaField("Visible", get_Visible, set_Visible),
			new LuaField("Enable", get_Enable, set_Enable),
			new LuaField("IsLua", get_IsLua, null),
		};

		
		// The last argument names StageUnit as the parent type of this registration.
		LuaScriptMgr.RegisterLib(L, "Unique.StageUnits.WormholeUnit", typeof(Unique.StageUnits.WormholeUnit), regs, fields, typeof(Unique.StageUnits.StageUnit));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateUnique_StageUnits_WormholeUnit(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the two-argument form is bound, with a FightCore at slot 1 and a
		// WormholeUnitMetadata at slot 2. Any other count reports an error naming New.
		if (count == 2)
		{
			CALTAVIA.Fight.FightCore arg0 = (CALTAVIA.Fight.FightCore)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Fight.FightCore));
			Metadata.WormholeUnitMetadata arg1 = (Metadata.WormholeUnitMetadata)LuaScriptMgr.GetNetObject(L, 2, typeof(Metadata.WormholeUnitMetadata));
			Unique.StageUnits.WormholeUnit obj = new Unique.StageUnits.WormholeUnit(arg0,arg1);
			// The new object is pushed so that Lua receives it as the single return value.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Unique.StageUnits.WormholeUnit.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is a static field set at class initialisation, so this pushes the same Type
		// object on every call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsEffective(IntPtr L)
	{
		// Getters cast slot 1 first and only then check for null, reporting the field name if the
		// target is missing.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "IsEffective");
		LuaScriptMgr.Push(L, obj.IsEffective);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GadgetObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "GadgetObject");
		LuaScriptMgr.PushObject(L, obj.GadgetObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WormholeTemplate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "WormholeTemplate");
		LuaScriptMgr.PushObject(L, obj.WormholeTemplate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "type");
		// The type enum crosses to Lua as its integer value, not as a wrapped object.
		LuaScriptMgr.Push(L, (int)obj.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "Visible");
		LuaScriptMgr.Push(L, obj.Visible);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "Enable");
		LuaScriptMgr.Push(L, obj.Enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "IsLua");
		LuaScriptMgr.Push(L, obj.IsLua);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsEffective(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "IsEffective");
		// The new value is read from slot 3, not slot 2. set_Visible and set_Enable use the same
		// layout.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 3);
		obj.IsEffective = arg0;
		return 0;
	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "Visible");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 3);
		obj.Visible = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "Enable");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 3);
		obj.Enable = arg0;
		return 0;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaFileName(IntPtr L)
	{
		// This requires exactly one argument, the instance itself, which GetNetObjectSelf fetches
		// as the method receiver.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Unique.StageUnits.WormholeUnit obj = (Unique.StageUnits.WormholeUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "Unique.StageUnits.WormholeUnit");
		string o = obj.LuaFileName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static Type classType = typeof(Unique.StageUnits.WormholeUnit);
}
