/*
 * Makes the nested class CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon reachable from Lua
 * as a plain .NET object, registered with typeof(object) as its base. Unlike the group wrapper,
 * New does build instances, but only when it is called with no arguments. Each instance method
 * fetches self from slot 1 with GetNetObjectSelf and reads its arguments from the following slots.
 * It then forwards the call and pushes nothing back. The single field, icon, has a getter and a
 * setter, and the setter takes the new value from slot 3.
 */
using System;
using LuaInterface;

public class FF_Game_GUIHeroRelationGroup_GUIHeroRelationIconWrap
{
	public static void Register(IntPtr L)
	{
		// Scripts see these names. The six ShowAs entries and Show each forward to the icon method
		// of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("HideAll", HideAll),
			new LuaMethod("ShowAsHero", ShowAsHero),
			new LuaMethod("ShowAsSkill", ShowAsSkill),
			new LuaMethod("ShowAsEidolon", ShowAsEidolon),
			new LuaMethod("ShowAsTreasure", ShowAsTreasure),
			new LuaMethod("ShowAsEquipment", ShowAsEquipment),
			new LuaMethod("ShowAsGem", ShowAsGem),
			new LuaMethod("Show", Show),
			new LuaMethod("New", _CreateFF_Game_GUIHeroRelationGroup_GUIHeroRelationIcon),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("icon", get_icon, set_icon),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIHeroRelationGroup.GUIHeroRelationIcon", typeof(CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIHeroRelationGroup_GUIHeroRelationIcon(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed to New, for example 0 for New() and 1
		// for New(x).
		int count = LuaDLL.lua_gettop(L);

		// Only an empty argument list is accepted. A call such as New(x) takes the else branch and
		// raises a Lua error that names the method.
		if (count == 0)
		{
			CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = new CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon();
			// PushObject hands the new instance to Lua as a wrapped object, and returning 1 tells
			// Lua that one value was produced.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIHeroRelationGroup.GUIHeroRelationIcon.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = (CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon)o;

		// A null target is passed to NilTargetError with the field name before icon is read.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "icon");

		LuaScriptMgr.Push(L, obj.icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = (CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "icon");

		// The assigned value sits in slot 3 and is fetched as a UIUnifiedIcon Unity object.
		obj.icon = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.UIUnifiedIcon));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideAll(IntPtr L)
	{
		// HideAll takes nothing beyond self, so exactly one slot is required.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = (CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup.GUIHeroRelationIcon");
		obj.HideAll();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAsHero(IntPtr L)
	{
		// Three slots are required: the icon, an integer read as a double and truncated (3.8
		// becomes 3), and a HeroRelationData fetched as a .NET object. The ShowAs wrappers below
		// use the same layout.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = (CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup.GUIHeroRelationIcon");
		int args0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.HeroRelationData args1 = (CALTAVIA.HeroRelationData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.HeroRelationData));
		obj.ShowAsHero(args0, args1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAsSkill(IntPtr L)
	{
		// This uses the same three-slot layout as ShowAsHero, and only the method it forwards to
		// differs.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = (CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup.GUIHeroRelationIcon");
		int args0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.HeroRelationData args1 = (CALTAVIA.HeroRelationData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.HeroRelationData));
		obj.ShowAsSkill(args0, args1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAsEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = (CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup.GUIHeroRelationIcon");
		int args0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.HeroRelationData args1 = (CALTAVIA.HeroRelationData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.HeroRelationData));
		obj.ShowAsEidolon(args0, args1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAsTreasure(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = (CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup.GUIHeroRelationIcon");
		int args0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.HeroRelationData args1 = (CALTAVIA.HeroRelationData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.HeroRelationData));
		obj.ShowAsTreasure(args0, args1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAsEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = (CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup.GUIHeroRelationIcon");
		int args0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.HeroRelationData args1 = (CALTAVIA.HeroRelationData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.HeroRelationData));
		obj.ShowAsEquipment(args0, args1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAsGem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = (CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup.GUIHeroRelationIcon");
		int args0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.HeroRelationData args1 = (CALTAVIA.HeroRelationData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.HeroRelationData));
		obj.ShowAsGem(args0, args1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		// Show needs four slots: the icon, two integers truncated from Lua numbers, and then the
		// HeroRelationData. The integers reach Show in the order they appear on the stack.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon obj = (CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIHeroRelationGroup.GUIHeroRelationIcon");
		int args0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int args1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.HeroRelationData args2 = (CALTAVIA.HeroRelationData)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.HeroRelationData));
		obj.Show(args0, args1, args2);
		return 0;
	}

	/// <summary>
	/// GetClassType returns this Type, which is set up once and shared by every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIHeroRelationGroup.GUIHeroRelationIcon);
}
