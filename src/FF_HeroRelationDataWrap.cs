/*
 * Exposes HeroRelationData to Lua as FF.HeroRelationData, with a no-argument constructor and five
 * read-write fields but no methods of its own. Each field has a getter that reads the object from
 * stack slot 1 and pushes the property value, and a setter that reads the object from slot 1 and
 * the new value from slot 3. Hero, Conf and Group hold object references and move through
 * PushObject and GetNetObject, while OnlyShowGroupName and IsActive are booleans moved with Push
 * and GetBoolean.
 */
using System;
using LuaInterface;

public class FF_HeroRelationDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_HeroRelationData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs the name Lua indexes with its getter and setter; the string, not the C#
		// property name, is what Lua code uses.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Hero", get_Hero, set_Hero),
			new LuaField("Conf", get_Conf, set_Conf),
			new LuaField("Group", get_Group, set_Group),
			new LuaField("OnlyShowGroupName", get_OnlyShowGroupName, set_OnlyShowGroupName),
			new LuaField("IsActive", get_IsActive, set_IsActive),
		};

		LuaScriptMgr.RegisterLib(L, "FF.HeroRelationData", typeof(CALTAVIA.HeroRelationData), regs, fields, typeof(object));
	}

	/// <summary>
	/// Constructs only when the stack is empty; any argument sends the call to luaL_error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_HeroRelationData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.HeroRelationData obj = new CALTAVIA.HeroRelationData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.HeroRelationData.New");
			return 0;
		}
	}

	/// <summary>
	/// Cached Type pushed unchanged by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.HeroRelationData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getters fetch the target with GetLuaObject and cast it; a null target is reported through
	/// NilTargetError with the field name, so the message names the field being read, and a
	/// non-null object of another type makes the cast throw InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Hero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroRelationData obj = (CALTAVIA.HeroRelationData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Hero");
		LuaScriptMgr.PushObject(L, obj.Hero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Conf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroRelationData obj = (CALTAVIA.HeroRelationData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Conf");
		LuaScriptMgr.PushObject(L, obj.Conf);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Group(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroRelationData obj = (CALTAVIA.HeroRelationData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Group");
		LuaScriptMgr.PushObject(L, obj.Group);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnlyShowGroupName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroRelationData obj = (CALTAVIA.HeroRelationData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnlyShowGroupName");
		LuaScriptMgr.Push(L, obj.OnlyShowGroupName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsActive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroRelationData obj = (CALTAVIA.HeroRelationData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsActive");
		LuaScriptMgr.Push(L, obj.IsActive);
		return 1;
	}

	/// <summary>
	/// Setters read the value from slot 3 rather than 2, so the caller supplies the object, then
	/// the field key, then the value; they return 0 because an assignment pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Hero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroRelationData obj = (CALTAVIA.HeroRelationData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Hero");
		obj.Hero = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Conf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroRelationData obj = (CALTAVIA.HeroRelationData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Conf");
		obj.Conf = (CALTAVIA.ConfHeroRelation)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfHeroRelation));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Group(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroRelationData obj = (CALTAVIA.HeroRelationData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Group");
		// The type handed to GetNetObject is the nested ConfHero.HeroRelationGroup and must stay
		// in step with the property's declared type.
		obj.Group = (CALTAVIA.ConfHero.HeroRelationGroup)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfHero.HeroRelationGroup));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnlyShowGroupName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroRelationData obj = (CALTAVIA.HeroRelationData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnlyShowGroupName");
		// GetBoolean turns slot 3 into the bool stored on the object; nothing is pushed back.
		obj.OnlyShowGroupName = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsActive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroRelationData obj = (CALTAVIA.HeroRelationData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsActive");
		obj.IsActive = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
}
