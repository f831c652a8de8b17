/*
 * Exposes the SubInfo class to Lua. Register builds one table of method callbacks and one of field
 * accessors, then passes both to LuaScriptMgr.RegisterLib under a dotted Lua name. Each callback
 * is a static function that reads its arguments from the Lua stack behind L, finds the C# instance
 * in stack slot 1, forwards to the matching SubInfo member and returns how many values it pushed
 * back. Getters push one value, setters and the ShowAs calls push none, and IsFlagEnable pushes a
 * bool. Scripts reach these callbacks only through the library that Register installs.
 */
using System;
using LuaInterface;

public class FF_Game_GUIHeroDetailInfoPane_SubInfoWrap
{
	/// <summary>
	/// Call once per Lua state: it installs both tables, so Lua can construct SubInfo objects, call
	/// the listed methods and read or write the listed fields.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua code uses with the static callback that serves it. "New"
		// is served by the constructor wrapper rather than by a SubInfo method.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ShowAsHeroTroop", ShowAsHeroTroop),
			new LuaMethod("ShowAsHeroAssistance", ShowAsHeroAssistance),
			new LuaMethod("ShowAsHeroInfoSimple", ShowAsHeroInfoSimple),
			new LuaMethod("ShowAsHeroInfoDetail", ShowAsHeroInfoDetail),
			new LuaMethod("ShowAsHeroInfoDialog", ShowAsHeroInfoDialog),
			new LuaMethod("ShowAsHeroFashionInfo", ShowAsHeroFashionInfo),
			new LuaMethod("ShowAsHeroFashionDialog", ShowAsHeroFashionDialog),
			new LuaMethod("IsFlagEnable", IsFlagEnable),
			new LuaMethod("New", _CreateFF_Game_GUIHeroDetailInfoPane_SubInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field gets a getter and a setter callback. Flag passes null as its setter, so Lua
		// can read Flag but this table gives it no way to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("fashionAttribute", get_fashionAttribute, set_fashionAttribute),
			new LuaField("heroAttribute", get_heroAttribute, set_heroAttribute),
			new LuaField("arrtibuteButtons", get_arrtibuteButtons, set_arrtibuteButtons),
			new LuaField("heroDestiny", get_heroDestiny, set_heroDestiny),
			new LuaField("heroSkill", get_heroSkill, set_heroSkill),
			new LuaField("skillButtons", get_skillButtons, set_skillButtons),
			new LuaField("heroLeaderSkill", get_heroLeaderSkill, set_heroLeaderSkill),
			new LuaField("heroRelation", get_heroRelation, set_heroRelation),
			new LuaField("heroRelationSimple", get_heroRelationSimple, set_heroRelationSimple),
			new LuaField("heroTalent", get_heroTalent, set_heroTalent),
			new LuaField("talentButtons", get_talentButtons, set_talentButtons),
			new LuaField("heroType", get_heroType, set_heroType),
			new LuaField("Flag", get_Flag, null),
		};

		// The C# type passed here is the type the registered library stands for, and
		// typeof(object) is given as its base type.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIHeroDetailInfoPane.SubInfo", typeof(CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo), regs, fields, typeof(object));
	}

	/// <summary>
	/// Builds a new SubInfo for Lua's New call. Only the argument-free form is supported.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_GUIHeroDetailInfoPane_SubInfo(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// With zero arguments the default constructor runs and its result is pushed, so the return
		// of 1 tells Lua that one value was produced.
		if (count == 0)
		{
			CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = new CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument at all, even a single nil, lands here and raises a Lua error whose
			// message names the Lua-side method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIHeroDetailInfoPane.SubInfo.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the cached classType value, so Lua can get the System.Type without any SubInfo
	/// instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field getter: stack slot 1 holds the object being indexed. GetLuaObject returns it as
	/// object, and the cast throws InvalidCastException if it is some other type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fashionAttribute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		// A null instance is reported through NilTargetError, with the field name in the message.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fashionAttribute");

		// Pushes whatever fashionAttribute currently holds and returns 1, its single result.
		LuaScriptMgr.Push(L, obj.fashionAttribute);
		return 1;
	}

	/// <summary>
	/// Same read path as get_fashionAttribute, pushing heroAttribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroAttribute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroAttribute");

		LuaScriptMgr.Push(L, obj.heroAttribute);
		return 1;
	}

	/// <summary>
	/// Reads the field under the name it has in SubInfo, which is also the key registered in the
	/// fields table, so Lua must use that exact spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_arrtibuteButtons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "arrtibuteButtons");

		LuaScriptMgr.Push(L, obj.arrtibuteButtons);
		return 1;
	}

	/// <summary>
	/// Same read path, pushing heroDestiny.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroDestiny(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroDestiny");

		LuaScriptMgr.Push(L, obj.heroDestiny);
		return 1;
	}

	/// <summary>
	/// Same read path, pushing heroSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroSkill");

		LuaScriptMgr.Push(L, obj.heroSkill);
		return 1;
	}

	/// <summary>
	/// Same read path, pushing skillButtons.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_skillButtons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "skillButtons");

		LuaScriptMgr.Push(L, obj.skillButtons);
		return 1;
	}

	/// <summary>
	/// Same read path, pushing heroLeaderSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroLeaderSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroLeaderSkill");

		LuaScriptMgr.Push(L, obj.heroLeaderSkill);
		return 1;
	}

	/// <summary>
	/// Same read path, pushing heroRelation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroRelation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroRelation");

		LuaScriptMgr.Push(L, obj.heroRelation);
		return 1;
	}

	/// <summary>
	/// Same read path, pushing heroRelationSimple.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroRelationSimple(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroRelationSimple");

		LuaScriptMgr.Push(L, obj.heroRelationSimple);
		return 1;
	}

	/// <summary>
	/// Same read path, pushing heroTalent.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroTalent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroTalent");

		LuaScriptMgr.Push(L, obj.heroTalent);
		return 1;
	}

	/// <summary>
	/// Same read path, pushing talentButtons.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_talentButtons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "talentButtons");

		LuaScriptMgr.Push(L, obj.talentButtons);
		return 1;
	}

	/// <summary>
	/// Same read path, pushing heroType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroType");

		LuaScriptMgr.Push(L, obj.heroType);
		return 1;
	}

	/// <summary>
	/// Backs the read-only Flag entry.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Flag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "Flag");

		// The cast to int means Lua receives a plain number. Lua code can pass that number back
		// into IsFlagEnable, which casts it the other way.
		LuaScriptMgr.Push(L, (int)obj.Flag);
		return 1;
	}

	/// <summary>
	/// Field setter: the instance sits in slot 1 and the new value in slot 3. Slot 2 holds the key
	/// that selected this setter, so it is not read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fashionAttribute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "fashionAttribute");

		// GetUnityObject is asked for a GameObject from slot 3. The setter returns 0 because an
		// assignment gives Lua no result.
		obj.fashionAttribute = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path as set_fashionAttribute, storing into heroAttribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroAttribute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroAttribute");

		obj.heroAttribute = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path, storing into arrtibuteButtons under the name used in the fields table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_arrtibuteButtons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "arrtibuteButtons");

		obj.arrtibuteButtons = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path, storing into heroDestiny.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroDestiny(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroDestiny");

		obj.heroDestiny = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path, storing into heroSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroSkill");

		obj.heroSkill = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path, storing into skillButtons.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_skillButtons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "skillButtons");

		obj.skillButtons = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path, storing into heroLeaderSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroLeaderSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroLeaderSkill");

		obj.heroLeaderSkill = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path, storing into heroRelation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroRelation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroRelation");

		obj.heroRelation = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path, storing into heroRelationSimple.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroRelationSimple(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroRelationSimple");

		obj.heroRelationSimple = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path, storing into heroTalent.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroTalent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroTalent");

		obj.heroTalent = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path, storing into talentButtons.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_talentButtons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "talentButtons");

		obj.talentButtons = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Same write path, storing into heroType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroType");

		obj.heroType = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	/// <summary>
	/// Method callback for a colon call such as obj:ShowAsHeroTroop(). The only argument on the
	/// stack is the instance itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAsHeroTroop(IntPtr L)
	{
		// Requires exactly one stack value. A dot call without self, or any extra argument, fails
		// here before SubInfo is touched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf takes the instance from slot 1. The type name string is passed along to
		// it with the slot.
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane.SubInfo");
		// Calls the instance's void method and returns 0, so Lua sees no result.
		obj.ShowAsHeroTroop();
		return 0;
	}

	/// <summary>
	/// Same shape as ShowAsHeroTroop: exactly one argument (self), no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAsHeroAssistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane.SubInfo");
		obj.ShowAsHeroAssistance();
		return 0;
	}

	/// <summary>
	/// Same shape: self only, forwarding to ShowAsHeroInfoSimple.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAsHeroInfoSimple(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane.SubInfo");
		obj.ShowAsHeroInfoSimple();
		return 0;
	}

	/// <summary>
	/// Same shape: self only, forwarding to ShowAsHeroInfoDetail.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAsHeroInfoDetail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane.SubInfo");
		obj.ShowAsHeroInfoDetail();
		return 0;
	}

	/// <summary>
	/// Same shape: self only, forwarding to ShowAsHeroInfoDialog.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAsHeroInfoDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane.SubInfo");
		obj.ShowAsHeroInfoDialog();
		return 0;
	}

	/// <summary>
	/// Same shape: self only, forwarding to ShowAsHeroFashionInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAsHeroFashionInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane.SubInfo");
		obj.ShowAsHeroFashionInfo();
		return 0;
	}

	/// <summary>
	/// Same shape: self only, forwarding to ShowAsHeroFashionDialog.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAsHeroFashionDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane.SubInfo");
		obj.ShowAsHeroFashionDialog();
		return 0;
	}

	/// <summary>
	/// Asks the instance whether a given ShowFlag is enabled. Lua passes the instance first and the
	/// flag second, as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsFlagEnable(IntPtr L)
	{
		// Two stack values are required: self in slot 1 and the flag in slot 2. Any other count
		// fails before the lookup.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo obj = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroDetailInfoPane.SubInfo");
		// The number read from slot 2 is converted to ShowFlag by an explicit cast, so any numeric
		// value is accepted even when no named ShowFlag member has that value.
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo.ShowFlag arg0 = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo.ShowFlag)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsFlagEnable(arg0);
		// The bool is pushed as the single result, matching the return of 1.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Holds the System.Type that GetClassType pushes. It is a static field, so its initializer has
	/// run before any callback here reads it.
	/// </summary>
	private static Type classType = typeof(CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfo);
}
