/*
 * Exposes CALTAVIA.ConfHero.HeroRelationGroup to Lua under the name FF.ConfHero.HeroRelationGroup.
 * Register builds a method table (name lookup, constructor, type query) and a field table with one
 * getter and setter pair for hero_link_ids, then hands both to LuaScriptMgr.RegisterLib. Each
 * callback reads its arguments from the Lua stack L and returns how many results it pushed, as Lua
 * C functions do.
 */
using System;
using LuaInterface;

public class FF_ConfHero_HeroRelationGroupWrap
{
	/// <summary>
	/// Stored once for the class, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfHero.HeroRelationGroup);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetRelationGroupName", GetRelationGroupName),
			new LuaMethod("New", _CreateFF_ConfHero_HeroRelationGroup),
			new LuaMethod("GetClassType", GetClassType)
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("hero_link_ids", get_hero_link_ids, set_hero_link_ids)
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfHero.HeroRelationGroup", typeof(CALTAVIA.ConfHero.HeroRelationGroup), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfHero_HeroRelationGroup(IntPtr L)
	{
		// New takes no arguments; any nonzero argument count raises a Lua error instead of
		// building an object.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfHero.HeroRelationGroup obj = new CALTAVIA.ConfHero.HeroRelationGroup();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfHero.HeroRelationGroup.New");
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
	static int get_hero_link_ids(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero.HeroRelationGroup o = (CALTAVIA.ConfHero.HeroRelationGroup)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "hero_link_ids");

		LuaScriptMgr.PushArray(L, o.hero_link_ids);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hero_link_ids(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero.HeroRelationGroup o = (CALTAVIA.ConfHero.HeroRelationGroup)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "hero_link_ids");

		// Slot 1 holds the target object and slot 3 the new value; slot 2 is not read. The whole
		// int array reference is replaced.
		o.hero_link_ids = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRelationGroupName(IntPtr L)
	{
		// Exactly one argument is required, the object itself, so Lua has to call this with colon
		// syntax, as in obj:GetRelationGroupName().
		LuaScriptMgr.CheckArgsCount(L, 1);

		CALTAVIA.ConfHero.HeroRelationGroup obj = (CALTAVIA.ConfHero.HeroRelationGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHero.HeroRelationGroup");
		System.String ret = obj.GetRelationGroupName();

		LuaScriptMgr.Push(L, ret);
		return 1;
	}
}
