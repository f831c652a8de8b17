/*
 * Exposes CALTAVIA.DataHeroFashion to Lua as FF.DataHeroFashion, registered with object as its
 * base type. Lua gets a zero-argument constructor and one static formatting helper, plus three
 * instance queries that take an int. It also gets many properties, most of which have only a
 * getter. Property callbacks take the target from slot 1 and the new value from slot 3. Each
 * result is pushed with the Push variant that matches its shape: Push for scalars and strings,
 * PushObject for object references, PushArray for arrays and PushList for lists.
 */
using System;
using LuaInterface;

public class FF_DataHeroFashionWrap
{
	public static void Register(IntPtr L)
	{
		// This table mixes instance methods with static calls. GetFormattedAttibutesDescription is
		// the static one and takes no self, while GetPersonalAttrs, GetUnlockTalentInfo and
		// HasUnlockTalentInfo expect the object at slot 1.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetFormattedAttibutesDescription", GetFormattedAttibutesDescription),
			new LuaMethod("GetPersonalAttrs", GetPersonalAttrs),
			new LuaMethod("GetUnlockTalentInfo", GetUnlockTalentInfo),
			new LuaMethod("HasUnlockTalentInfo", HasUnlockTalentInfo),
			new LuaMethod("New", _CreateFF_DataHeroFashion),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only uuid, id, strengthenLevel and StrengthenLevel have setters here; every other field
		// passes null. The two names that differ only in case are separate entries, each bound to
		// its own member, and Lua must use the exact spelling.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Dummy", get_Dummy, null),
			new LuaField("uuid", get_uuid, set_uuid),
			new LuaField("id", get_id, set_id),
			new LuaField("strengthenLevel", get_strengthenLevel, set_strengthenLevel),
			new LuaField("ConfFashion", get_ConfFashion, null),
			new LuaField("Hero", get_Hero, null),
			new LuaField("ConfHero", get_ConfHero, null),
			new LuaField("Name", get_Name, null),
			new LuaField("BaseAttrs", get_BaseAttrs, null),
			new LuaField("PersonalAttrs", get_PersonalAttrs, null),
			new LuaField("TalentAttrs", get_TalentAttrs, null),
			new LuaField("UnlockTalentAttrs", get_UnlockTalentAttrs, null),
			new LuaField("NextUnlockTalentLevel", get_NextUnlockTalentLevel, null),
			new LuaField("TalentAttrsListLength", get_TalentAttrsListLength, null),
			new LuaField("HasOwned", get_HasOwned, null),
			new LuaField("IsEquipped", get_IsEquipped, null),
			new LuaField("MaxStrengthenLevel", get_MaxStrengthenLevel, null),
			new LuaField("StrengthenLevel", get_StrengthenLevel, set_StrengthenLevel),
			new LuaField("Strengthenable", get_Strengthenable, null),
			new LuaField("HasMaxStrengthened", get_HasMaxStrengthened, null),
			new LuaField("Rebornable", get_Rebornable, null),
		};

		// The base type argument is typeof(object). The friend wrappers pass
		// CALTAVIA.DataRemotePlayer in this place.
		LuaScriptMgr.RegisterLib(L, "FF.DataHeroFashion", typeof(CALTAVIA.DataHeroFashion), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_DataHeroFashion(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The constructor here takes no arguments. Passing any argument to New raises a Lua error.
		if (count == 0)
		{
			CALTAVIA.DataHeroFashion obj = new CALTAVIA.DataHeroFashion();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataHeroFashion.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in the static classType field, which is assigned when the class
		// is initialized.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Dummy(IntPtr L)
	{
		// Dummy is a static member of DataHeroFashion. This getter ignores the stack entirely,
		// needs no instance, and always pushes the same static reference.
		LuaScriptMgr.PushObject(L, CALTAVIA.DataHeroFashion.Dummy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_uuid(IntPtr L)
	{
		// Shared getter pattern: take slot 1, cast it to DataHeroFashion, report a null target by
		// field name, then push the value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uuid");
		LuaScriptMgr.Push(L, obj.uuid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_strengthenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "strengthenLevel");
		LuaScriptMgr.Push(L, obj.strengthenLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ConfFashion(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ConfFashion");
		// ConfFashion, Hero and ConfHero are object references, so they go out through PushObject
		// rather than Push.
		LuaScriptMgr.PushObject(L, obj.ConfFashion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Hero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Hero");
		LuaScriptMgr.PushObject(L, obj.Hero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ConfHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ConfHero");
		LuaScriptMgr.PushObject(L, obj.ConfHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Name");
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BaseAttrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BaseAttrs");
		// BaseAttrs and PersonalAttrs are pushed with PushArray, which is the array path, and are
		// not passed as single objects.
		LuaScriptMgr.PushArray(L, obj.BaseAttrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PersonalAttrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PersonalAttrs");
		LuaScriptMgr.PushArray(L, obj.PersonalAttrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TalentAttrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TalentAttrs");
		// TalentAttrs and UnlockTalentAttrs use PushList, which is the path this file uses for
		// list-typed values.
		LuaScriptMgr.PushList(L, obj.TalentAttrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UnlockTalentAttrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UnlockTalentAttrs");
		LuaScriptMgr.PushList(L, obj.UnlockTalentAttrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NextUnlockTalentLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NextUnlockTalentLevel");
		LuaScriptMgr.Push(L, obj.NextUnlockTalentLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TalentAttrsListLength(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TalentAttrsListLength");
		// TalentAttrsListLength is read as its own property and is not computed from the
		// TalentAttrs value pushed above.
		LuaScriptMgr.Push(L, obj.TalentAttrsListLength);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasOwned(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasOwned");
		LuaScriptMgr.Push(L, obj.HasOwned);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsEquipped(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsEquipped");
		LuaScriptMgr.Push(L, obj.IsEquipped);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaxStrengthenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MaxStrengthenLevel");
		LuaScriptMgr.Push(L, obj.MaxStrengthenLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StrengthenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StrengthenLevel");
		LuaScriptMgr.Push(L, obj.StrengthenLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Strengthenable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Strengthenable");
		LuaScriptMgr.Push(L, obj.Strengthenable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasMaxStrengthened(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasMaxStrengthened");
		LuaScriptMgr.Push(L, obj.HasMaxStrengthened);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Rebornable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Rebornable");
		LuaScriptMgr.Push(L, obj.Rebornable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_uuid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uuid");
		// uuid is read with GetLong so that the whole long value is kept.
		obj.uuid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		// The double from GetNumber is truncated toward zero. For example, 12.8 stores 12.
		obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_strengthenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "strengthenLevel");
		// This writes the lower-case strengthenLevel member. The setter further down writes
		// StrengthenLevel, a different member.
		obj.strengthenLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_StrengthenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StrengthenLevel");
		// Assigns through the capitalized StrengthenLevel. The value is truncated, so 4.5 stores
		// 4.
		obj.StrengthenLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFormattedAttibutesDescription(IntPtr L)
	{
		// The count is 1 because this static call has no self. The list is the only argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObject is given the exact generic List type expected. The result is then cast to
		// that type before the static call.
		System.Collections.Generic.List<CALTAVIA.ConfCommonAttrSetPack> arg0 = (System.Collections.Generic.List<CALTAVIA.ConfCommonAttrSetPack>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.ConfCommonAttrSetPack>));
		// Called on the type, not on an instance, so no DataHeroFashion object is needed.
		string o = CALTAVIA.DataHeroFashion.GetFormattedAttibutesDescription(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPersonalAttrs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The count of 2 means self at slot 1 plus an int argument at slot 2, as in
		// fashion:GetPersonalAttrs(3).
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHeroFashion");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The method returns an array, so PushArray hands it to Lua the same way as the BaseAttrs
		// getter.
		CALTAVIA.ConfCommonAttrSetPack[] o = obj.GetPersonalAttrs(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUnlockTalentInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHeroFashion");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int argument is passed on to the object, and its string result is pushed as the
		// single return value.
		string o = obj.GetUnlockTalentInfo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HasUnlockTalentInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHeroFashion obj = (CALTAVIA.DataHeroFashion)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHeroFashion");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Same calling shape as GetUnlockTalentInfo, with the same self-plus-int arguments, but
		// the result is a bool.
		bool o = obj.HasUnlockTalentInfo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Shared by GetClassType. It holds the same type that Register passes to RegisterLib.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.DataHeroFashion);
}
