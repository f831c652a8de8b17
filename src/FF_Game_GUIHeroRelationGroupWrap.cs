/*
 * Makes the Unity component CALTAVIA.Game.GUIHeroRelationGroup reachable from Lua under the name
 * "FF.Game.GUIHeroRelationGroup". Register collects the method callbacks and the field accessor
 * pairs and passes them to LuaScriptMgr.RegisterLib in one call, so it must run before any script
 * uses that name. Each callback works on the Lua stack: slot 1 holds the target instance and later
 * slots hold the arguments. The int each callback returns is the number of values it pushed back
 * to Lua. Field setters take the new value from slot 3, and scripts cannot create instances
 * because New only raises an error.
 */
using System;
using LuaInterface;

public class FF_Game_GUIHeroRelationGroupWrap
{
	public static void Register(IntPtr L)
	{
		// These map Lua-visible names to callbacks. "New" points at the constructor that always
		// errors, and "__eq" supplies the metamethod behind Lua's == on two wrapped objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsRightItemForData", IsRightItemForData),
			new LuaMethod("OnItemDataUpdated", OnItemDataUpdated),
			new LuaMethod("CommonSetDescription", CommonSetDescription),
			new LuaMethod("New", _CreateFF_Game_GUIHeroRelationGroup),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter. Changing a string here changes the name scripts
		// see, not the C# member that is read or written.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("relation_name", get_relation_name, set_relation_name),
			new LuaField("relation_desc", get_relation_desc, set_relation_desc),
			new LuaField("relationIcons", get_relationIcons, set_relationIcons),
			new LuaField("data", get_data, set_data),
			new LuaField("IconIndex_", get_IconIndex_, set_IconIndex_),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIHeroRelationGroup", typeof(CALTAVIA.Game.GUIHeroRelationGroup), regs, fields, typeof(CALTAVIA.Unity.UIListItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIHeroRelationGroup(IntPtr L)
	{
		// Scripts never construct this component, so any call to New ends here with a Lua error.
		LuaDLL.luaL_error(L, "FF.Game.GUIHeroRelationGroup class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_relation_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)o;

		// A null target is passed to NilTargetError along with the field name, so the script error
		// says which field was accessed.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "relation_name");

		LuaScriptMgr.Push(L, obj.relation_name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_relation_desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "relation_desc");

		LuaScriptMgr.Push(L, obj.relation_desc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_relationIcons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "relationIcons");

		// relationIcons is an array, so it goes through PushArray rather than Push.
		LuaScriptMgr.PushArray(L, obj.relationIcons);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "data");

		// data is pushed with PushObject as a wrapped .NET object, not converted to a Lua value.
		LuaScriptMgr.PushObject(L, obj.data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IconIndex_(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IconIndex_");

		LuaScriptMgr.Push(L, obj.IconIndex_);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_relation_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "relation_name");

		// Slot 3 holds the value being assigned, and GetUnityObject fetches it as a UILabel before
		// the cast.
		obj.relation_name = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_relation_desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "relation_desc");

		obj.relation_desc = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_relationIcons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "relationIcons");

		// Reads the value in slot 3 as an array of GUIHeroRelationIcon and replaces the whole
		// array, not single elements.
		obj.relationIcons = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "data");

		obj.data = (CALTAVIA.HeroRelationData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.HeroRelationData));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IconIndex_(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IconIndex_");

		// Lua numbers arrive as doubles and the cast truncates toward zero, so assigning 2.9
		// stores 2 and -1.5 stores -1.
		obj.IconIndex_ = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRightItemForData(IntPtr L)
	{
		// Two slots are required: the instance and the data value. GetVarObject accepts a Lua
		// value of any type for the second slot.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup");
		object args0 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj.IsRightItemForData(args0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnItemDataUpdated(IntPtr L)
	{
		// Three slots are required: the instance, an integer truncated from a Lua number, and an
		// untyped data value.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup");
		int args0 = (int)LuaScriptMgr.GetNumber(L, 2);
		object args1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.OnItemDataUpdated(args0, args1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommonSetDescription(IntPtr L)
	{
		// Both strings are read from slots 2 and 3 and forwarded in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroRelationGroup obj = (CALTAVIA.Game.GUIHeroRelationGroup)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup");
		string args0 = LuaScriptMgr.GetLuaString(L, 2);
		string args1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.CommonSetDescription(args0, args1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Any value that is not a UnityEngine.Object becomes null through the as cast, so two such
		// values compare equal. Unity's overloaded == also treats a destroyed object as equal to
		// null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// GetClassType returns this Type, which is set up once when the class is first used.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIHeroRelationGroup);
}
