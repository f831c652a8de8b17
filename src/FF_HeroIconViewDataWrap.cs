/*
 * Exposes CALTAVIA.HeroIconViewData to Lua under the name FF.HeroIconViewData. Register builds a
 * table of callable functions and a table of field accessors and hands both to
 * LuaScriptMgr.RegisterLib. Every other static method here is a Lua C-function callback: it reads
 * its arguments off the Lua stack L, acts on the wrapped object, and returns how many values it
 * pushed. Construction (New) and the generic Update choose a .NET overload by checking the
 * argument count and then the types in a fixed order, while the suffixed Update__ functions fix
 * the overload by name. All field getters and setters share one shape: the target object sits at
 * stack index 1, and setters read the new value from index 3.
 */
using System;
using LuaInterface;

public class FF_HeroIconViewDataWrap
{
	/// <summary>
	/// Needs to run on a Lua state before scripts use FF.HeroIconViewData. The names in both tables
	/// are what Lua code sees, so renaming an entry breaks scripts that use it even when the C#
	/// callback is unchanged.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Both Update and the Update__ variants are listed. Lua code can either let Update choose
		// at run time or call one overload by name. New maps to the constructor dispatcher, and
		// __tostring installs Lua_ToString as the metamethod.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Update", Update),
			new LuaMethod("ToString", ToString),
			new LuaMethod("Update__GSimpleRoleInfo", Update__GSimpleRoleInfo),
			new LuaMethod("Update__GBasicRoleInfo", Update__GBasicRoleInfo),
			new LuaMethod("Update__DataRemotePlayer", Update__DataRemotePlayer),
			new LuaMethod("Update__BaseChatItemData", Update__BaseChatItemData),
			new LuaMethod("Update__GRoleInfo", Update__GRoleInfo),
			new LuaMethod("Update__GRoleInfo_GBattleHero", Update__GRoleInfo_GBattleHero),
			new LuaMethod("Update__GSimpleRoleInfo_GBattleHero", Update__GSimpleRoleInfo_GBattleHero),
			new LuaMethod("New", _CreateFF_HeroIconViewData),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// Each entry pairs a getter and a setter under one field name. The accessors read and
		// write the members of HeroIconViewData directly, so every name here must exist on that
		// class.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("isMain", get_isMain, set_isMain),
			new LuaField("heroId", get_heroId, set_heroId),
			new LuaField("faceId", get_faceId, set_faceId),
			new LuaField("hairId", get_hairId, set_hairId),
			new LuaField("hairColorId", get_hairColorId, set_hairColorId),
			new LuaField("vipLevel", get_vipLevel, set_vipLevel),
			new LuaField("upStar", get_upStar, set_upStar),
			new LuaField("features", get_features, set_features),
			new LuaField("playerId", get_playerId, set_playerId),
			new LuaField("augiteId", get_augiteId, set_augiteId),
		};

		// This Lua-side name is also passed as a literal to GetNetObjectSelf in the method
		// callbacks, so the two strings have to stay identical.
		LuaScriptMgr.RegisterLib(L, "FF.HeroIconViewData", typeof(CALTAVIA.HeroIconViewData), regs, fields, typeof(object));
	}

	/// <summary>
	/// Mono's ahead-of-time compilation needs this attribute on each static method that native Lua
	/// calls as a callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_HeroIconViewData(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed to New, and this count selects a branch
		// before any type test runs.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.HeroIconViewData obj = new CALTAVIA.HeroIconViewData();
			// Pushes the new instance and returns 1 so that Lua receives it as the single result
			// of New.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.BaseChatItemData)))
		{
			CALTAVIA.BaseChatItemData arg0 = (CALTAVIA.BaseChatItemData)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.BaseChatItemData));
			CALTAVIA.HeroIconViewData obj = new CALTAVIA.HeroIconViewData(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Realm.GRoleInfo)))
		{
			LANRAREL.Realm.GRoleInfo arg0 = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GRoleInfo));
			CALTAVIA.HeroIconViewData obj = new CALTAVIA.HeroIconViewData(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Realm.GBasicRoleInfo)))
		{
			LANRAREL.Realm.GBasicRoleInfo arg0 = (LANRAREL.Realm.GBasicRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GBasicRoleInfo));
			CALTAVIA.HeroIconViewData obj = new CALTAVIA.HeroIconViewData(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Realm.GSimpleRoleInfo)))
		{
			LANRAREL.Realm.GSimpleRoleInfo arg0 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GSimpleRoleInfo));
			CALTAVIA.HeroIconViewData obj = new CALTAVIA.HeroIconViewData(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DataRemotePlayer)))
		{
			CALTAVIA.DataRemotePlayer arg0 = (CALTAVIA.DataRemotePlayer)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataRemotePlayer));
			CALTAVIA.HeroIconViewData obj = new CALTAVIA.HeroIconViewData(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Realm.GSimpleRoleInfo), typeof(LANRAREL.Realm.GBattleHero)))
		{
			LANRAREL.Realm.GSimpleRoleInfo arg0 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GSimpleRoleInfo));
			LANRAREL.Realm.GBattleHero arg1 = (LANRAREL.Realm.GBattleHero)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GBattleHero));
			CALTAVIA.HeroIconViewData obj = new CALTAVIA.HeroIconViewData(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Realm.GRoleInfo), typeof(LANRAREL.Realm.GBattleHero)))
		{
			LANRAREL.Realm.GRoleInfo arg0 = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GRoleInfo));
			LANRAREL.Realm.GBattleHero arg1 = (LANRAREL.Realm.GBattleHero)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GBattleHero));
			CALTAVIA.HeroIconViewData obj = new CALTAVIA.HeroIconViewData(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other count or type mix ends up here, for example three arguments, or one
			// argument of an unlisted type.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.HeroIconViewData.New");
		}

		// luaL_error raises a Lua error and does not return normally, so this line only satisfies
		// the C# compiler.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type cached in classType. This gives Lua the type of the wrapped
		// class, not of this wrapper.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isMain(IntPtr L)
	{
		// Getters run as field reads, so index 1 is the object being read. A null object triggers
		// NilTargetError with the field name, so the error names the field being read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isMain");

		// Returns 1 because exactly one value, the field's current value, is pushed.
		LuaScriptMgr.Push(L, obj.isMain);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroId");

		LuaScriptMgr.Push(L, obj.heroId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_faceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "faceId");

		LuaScriptMgr.Push(L, obj.faceId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hairId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "hairId");

		LuaScriptMgr.Push(L, obj.hairId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hairColorId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "hairColorId");

		LuaScriptMgr.Push(L, obj.hairColorId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "vipLevel");

		LuaScriptMgr.Push(L, obj.vipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_upStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "upStar");

		LuaScriptMgr.Push(L, obj.upStar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_features(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "features");

		// features is pushed with PushList instead of Push, the only getter here that does so; the
		// setter shows the member is a List<Int32>.
		LuaScriptMgr.PushList(L, obj.features);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerId");

		LuaScriptMgr.Push(L, obj.playerId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_augiteId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "augiteId");

		LuaScriptMgr.Push(L, obj.augiteId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isMain(IntPtr L)
	{
		// For a field assignment, index 1 holds the object and index 3 holds the new value, so
		// every setter reads index 3 and skips index 2. Setters push nothing and return 0.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "isMain");

		obj.isMain = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "heroId");

		// The (Int32) cast drops any fractional part of the number read. For example, 5.9 is
		// stored as 5 and -2.5 as -2. The same applies to every integer setter below.
		obj.heroId = (Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_faceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "faceId");

		obj.faceId = (Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hairId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "hairId");

		obj.hairId = (Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hairColorId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "hairColorId");

		obj.hairColorId = (Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "vipLevel");

		obj.vipLevel = (Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_upStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "upStar");

		obj.upStar = (Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_features(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "features");

		// The value at index 3 is fetched by GetNetObject as a List<Int32> object, not as a plain
		// Lua number like the other fields.
		obj.features = (System.Collections.Generic.List<Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Int32>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "playerId");

		// playerId is read through GetPlayerId instead of GetNumber, so its conversion from the
		// Lua value is defined there and not by a cast in this file.
		obj.playerId = LuaScriptMgr.GetPlayerId(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_augiteId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "augiteId");

		obj.augiteId = (Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// As the __tostring metamethod, this must cope with a null object. Instead of raising an
		// error it returns a fixed label, unlike ToString below, which goes through
		// GetNetObjectSelf.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: FF.HeroIconViewData");
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update__GSimpleRoleInfo(IntPtr L)
	{
		// The suffixed Update variants fix the overload by name. CheckArgsCount demands exactly
		// self plus one argument, and GetNetObject fetches that argument for the stated type, so
		// no dispatch order applies.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Index 1 is the self object. The Lua name passed here matches the one given to
		// RegisterLib.
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
		LANRAREL.Realm.GSimpleRoleInfo arg0 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GSimpleRoleInfo));
		obj.Update(arg0);
		// Update returns no value to Lua, so the result count is 0.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		// Unlike in New, the count includes self. One-argument overloads therefore match count ==
		// 2, and two-argument overloads match count == 3.
		int count = LuaDLL.lua_gettop(L);

		// Tests run in this order: BaseChatItemData, GRoleInfo, DataRemotePlayer, GSimpleRoleInfo,
		// GBasicRoleInfo. This differs from the order New uses, so a value that passes several
		// tests can reach different overloads in New and in Update.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.HeroIconViewData), typeof(CALTAVIA.BaseChatItemData)))
		{
			CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
			// Once CheckTypes has approved the type, the argument is fetched with GetLuaObject and
			// a plain cast, not with a typed GetNetObject.
			CALTAVIA.BaseChatItemData arg0 = (CALTAVIA.BaseChatItemData)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Update(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.HeroIconViewData), typeof(LANRAREL.Realm.GRoleInfo)))
		{
			CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
			LANRAREL.Realm.GRoleInfo arg0 = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Update(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.HeroIconViewData), typeof(CALTAVIA.DataRemotePlayer)))
		{
			CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
			CALTAVIA.DataRemotePlayer arg0 = (CALTAVIA.DataRemotePlayer)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Update(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.HeroIconViewData), typeof(LANRAREL.Realm.GSimpleRoleInfo)))
		{
			CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
			LANRAREL.Realm.GSimpleRoleInfo arg0 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Update(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.HeroIconViewData), typeof(LANRAREL.Realm.GBasicRoleInfo)))
		{
			CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
			LANRAREL.Realm.GBasicRoleInfo arg0 = (LANRAREL.Realm.GBasicRoleInfo)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Update(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.HeroIconViewData), typeof(LANRAREL.Realm.GSimpleRoleInfo), typeof(LANRAREL.Realm.GBattleHero)))
		{
			// The two-argument overloads take the role record at index 2 and the GBattleHero at
			// index 3. The GSimpleRoleInfo pairing is tried before the GRoleInfo pairing, as in
			// New.
			CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
			LANRAREL.Realm.GSimpleRoleInfo arg0 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetLuaObject(L, 2);
			LANRAREL.Realm.GBattleHero arg1 = (LANRAREL.Realm.GBattleHero)LuaScriptMgr.GetLuaObject(L, 3);
			obj.Update(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.HeroIconViewData), typeof(LANRAREL.Realm.GRoleInfo), typeof(LANRAREL.Realm.GBattleHero)))
		{
			CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
			LANRAREL.Realm.GRoleInfo arg0 = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetLuaObject(L, 2);
			LANRAREL.Realm.GBattleHero arg1 = (LANRAREL.Realm.GBattleHero)LuaScriptMgr.GetLuaObject(L, 3);
			obj.Update(arg0,arg1);
			return 0;
		}
		else
		{
			// Reached for any count other than 2 or 3, or for type mixes not listed above, for
			// example a DataRemotePlayer paired with a GBattleHero.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.HeroIconViewData.Update");
		}

		// Only satisfies the compiler, since luaL_error does not return normally.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update__GBasicRoleInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
		LANRAREL.Realm.GBasicRoleInfo arg0 = (LANRAREL.Realm.GBasicRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GBasicRoleInfo));
		obj.Update(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update__DataRemotePlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
		CALTAVIA.DataRemotePlayer arg0 = (CALTAVIA.DataRemotePlayer)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataRemotePlayer));
		obj.Update(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update__BaseChatItemData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
		CALTAVIA.BaseChatItemData arg0 = (CALTAVIA.BaseChatItemData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.BaseChatItemData));
		obj.Update(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update__GRoleInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
		LANRAREL.Realm.GRoleInfo arg0 = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GRoleInfo));
		obj.Update(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update__GRoleInfo_GBattleHero(IntPtr L)
	{
		// Three stack slots are required, in this order: self, the GRoleInfo and the GBattleHero.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
		LANRAREL.Realm.GRoleInfo arg0 = (LANRAREL.Realm.GRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GRoleInfo));
		LANRAREL.Realm.GBattleHero arg1 = (LANRAREL.Realm.GBattleHero)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GBattleHero));
		obj.Update(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update__GSimpleRoleInfo_GBattleHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
		LANRAREL.Realm.GSimpleRoleInfo arg0 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GSimpleRoleInfo));
		LANRAREL.Realm.GBattleHero arg1 = (LANRAREL.Realm.GBattleHero)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GBattleHero));
		obj.Update(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Accepts only self. Unlike Lua_ToString, a missing object is handled by GetNetObjectSelf
		// instead of producing a fixed label.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.HeroIconViewData obj = (CALTAVIA.HeroIconViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroIconViewData");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	/// <summary>
	/// Set by the static field initializer before any static member of this wrapper runs.
	/// GetClassType pushes it to Lua.
	/// </summary>
	static System.Type classType=typeof(CALTAVIA.HeroIconViewData);
}
