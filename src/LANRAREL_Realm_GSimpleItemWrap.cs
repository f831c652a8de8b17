using System;
using LuaInterface;

public class LANRAREL_Realm_GSimpleItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GSimpleItem),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("type", get_type, set_type),
			new LuaField("uuid", get_uuid, set_uuid),
			new LuaField("itemid", get_itemid, set_itemid),
			new LuaField("level", get_level, set_level),
			new LuaField("strengthen_level", get_strengthen_level, set_strengthen_level),
			new LuaField("refine_level", get_refine_level, set_refine_level),
			new LuaField("alchemy_level", get_alchemy_level, set_alchemy_level),
			new LuaField("equip_index", get_equip_index, set_equip_index),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GSimpleItem", typeof(LANRAREL.Realm.GSimpleItem), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int _CreateLANRAREL_Realm_GSimpleItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GSimpleItem obj = new LANRAREL.Realm.GSimpleItem();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GSimpleItem.New");
			return 0;
		}
	}
	
	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int get_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "type");
		LuaScriptMgr.Push(L, obj.type);
		return 1;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int get_uuid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uuid");
		LuaScriptMgr.Push(L, obj.uuid);
		return 1;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int get_itemid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "itemid");
		LuaScriptMgr.Push(L, obj.itemid);
		return 1;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int get_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "level");
		LuaScriptMgr.Push(L, obj.level);
		return 1;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int get_strengthen_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "strengthen_level");
		LuaScriptMgr.Push(L, obj.strengthen_level);
		return 1;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int get_refine_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "refine_level");
		LuaScriptMgr.Push(L, obj.refine_level);
		return 1;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int get_alchemy_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "alchemy_level");
		LuaScriptMgr.Push(L, obj.alchemy_level);
		return 1;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int get_equip_index(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "equip_index");
		LuaScriptMgr.Push(L, obj.equip_index);
		return 1;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int set_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "type");
		obj.type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int set_uuid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uuid");
		obj.uuid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int set_itemid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "itemid");
		obj.itemid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int set_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "level");
		obj.level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int set_strengthen_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "strengthen_level");
		obj.strengthen_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int set_refine_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "refine_level");
		obj.refine_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int set_alchemy_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "alchemy_level");
		obj.alchemy_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int set_equip_index(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "equip_index");
		obj.equip_index = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int GetDataType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GSimpleItem");
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	#if (UNITY_WINRT && !UNITY_EDITOR) || UNITY_IPHONE
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	#endif
	static int AppendTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GSimpleItem obj = (LANRAREL.Realm.GSimpleItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GSimpleItem");
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	static Type classType = typeof(LANRAREL.Realm.GSimpleItem);
}
