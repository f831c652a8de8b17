/*
 * Exposes the tip manager to Lua scripts by registering a table of static callbacks under the Lua
 * name "FF.Game.UITipMan". Register must run before any Lua code can reach these names. Each
 * instance callback checks the argument count, reads the manager from stack index 1 and the
 * remaining parameters from later indexes, converts them to C# types, forwards the call, and
 * returns 0 because it pushes no result. For overloaded C# methods there are two kinds of entry: a
 * plain name that picks an overload at run time by checking argument types, and suffixed names
 * that bind one overload directly.
 */
using LuaInterface;

public class FF_Game_UITipManWrap
{
	public static void Register(System.IntPtr L)
	{
		// Each pair maps a Lua-visible name to its callback, so renaming a string here changes the
		// script API. Lua code calls "New" to construct an instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("ShowCurrencyTip", ShowCurrencyTip),
			new LuaMethod("ShowSystemIconTip", ShowSystemIconTip),
			new LuaMethod("ShowCurrencyTipWithCount", ShowCurrencyTipWithCount),
			new LuaMethod("ShowSkillTip", ShowSkillTip),
			new LuaMethod("ShowMagicStoneEnergyTip", ShowMagicStoneEnergyTip),
			new LuaMethod("ShowItemTip", ShowItemTip),
			new LuaMethod("ShowItemTipWithCount", ShowItemTipWithCount),
			new LuaMethod("ShowHeroTip", ShowHeroTip),
			new LuaMethod("ShowCommonTip", ShowCommonTip),
			new LuaMethod("ShowEquipmentTip", ShowEquipmentTip),
			new LuaMethod("ShowModuleLockedPrompt", ShowModuleLockedPrompt),
			new LuaMethod("ShowEidolonInfoTip", ShowEidolonInfoTip),
			new LuaMethod("ShowEidolonSkillTip", ShowEidolonSkillTip),
			new LuaMethod("ShowBonusesTip", ShowBonusesTip),
			new LuaMethod("ShowTransformationTip", ShowTransformationTip),
			new LuaMethod("ShowFarmSkillTip", ShowFarmSkillTip),
			new LuaMethod("HideAllTips", HideAllTips),
			new LuaMethod("ShowPetSkillTip", ShowPetSkillTip),
			new LuaMethod("ShowItemTip__ConfItem_GameObject", ShowItemTip__ConfItem_GameObject),
			new LuaMethod("ShowItemTip__ConfItem_Rect", ShowItemTip__ConfItem_Rect),
			new LuaMethod("ShowItemTipWithCount__ConfItem_String_GameObject", ShowItemTipWithCount__ConfItem_String_GameObject),
			new LuaMethod("ShowItemTipWithCount__ConfItem_String_Rect", ShowItemTipWithCount__ConfItem_String_Rect),
			new LuaMethod("ShowHeroTip__ConfHero_GameObject", ShowHeroTip__ConfHero_GameObject),
			new LuaMethod("ShowHeroTip__ConfHero_Rect", ShowHeroTip__ConfHero_Rect),
			new LuaMethod("New", _CreateFF_Game_UITipMan),
			new LuaMethod("GetClassType", GetClassType),
        };

		// No fields or properties are exposed, so the field table is empty.
		LuaField[] fields = new LuaField[0];
		// Binds the callbacks under the dotted name for the CALTAVIA.Game.UITipMan type, passing
		// CALTAVIA.Bean<CALTAVIA.Game.UITipMan> as the final base-type argument.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UITipMan", typeof(CALTAVIA.Game.UITipMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.Game.UITipMan>));
	}

	/// <summary>
	/// The attribute marks this static method as a native callback, which ahead-of-time compiled
	/// runtimes need before a managed method can be handed to the Lua library.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_UITipMan(System.IntPtr L)
	{
		// lua_gettop returns how many arguments the script passed. New accepts only zero, so
		// FF.Game.UITipMan.New() works, but FF.Game.UITipMan:New() passes the table as an
		// argument, gives a count of 1, and errors.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Game.UITipMan obj = new CALTAVIA.Game.UITipMan();
			// The new instance is pushed to Lua, and returning 1 tells Lua there is one result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// In standard Lua, luaL_error raises the error and does not return normally. The
			// return statement is there because the method must return an int.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UITipMan.New");
			return 0;
		}
	}
	/// <summary>
	/// The type is cached once and pushed by GetClassType, so scripts can get the C# type object.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.UITipMan);
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(System.IntPtr L)
	{
		// The count of 1 is only the instance itself, so scripts must call with a colon,
		// obj:OnInit(), which puts self at index 1. The name string is used when reporting a wrong
		// self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		obj.OnInit();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowCurrencyTip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		// Enums cross from Lua as numbers. The double is cast to int, which truncates toward zero,
		// and is then cast to the enum. For example, 2.7 becomes 2, and no range check is made
		// against defined enum values.
		CALTAVIA.EGoodsType arg0 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 2);
		// The GameObject at index 3 is passed as the second C# parameter; it is read as a Unity
		// object of that type.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.ShowCurrencyTip(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSystemIconTip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		CALTAVIA.SystemIconType arg0 = (CALTAVIA.SystemIconType)(int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.ShowSystemIconTip(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowCurrencyTipWithCount(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		CALTAVIA.EGoodsType arg0 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 2);
		// The count reaches the manager as a string, not a number, so Lua must pass text or a
		// value that the string getter accepts.
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.GameObject));
		obj.ShowCurrencyTipWithCount(arg0, arg1, arg2);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSkillTip(System.IntPtr L)
	{
		// Ten stack slots are self plus nine parameters. Parameter argN is always read from stack
		// index N+2, so adding or reordering a C# parameter means shifting every index after it.
		LuaScriptMgr.CheckArgsCount(L, 10);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		UnityEngine.GameObject arg5 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 7, typeof(UnityEngine.GameObject));
		// The three flags occupy indexes 8 to 10, after the GameObject at index 7.
		bool arg6 = LuaScriptMgr.GetBoolean(L, 8);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 9);
		bool arg8 = LuaScriptMgr.GetBoolean(L, 10);
		obj.ShowSkillTip(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowMagicStoneEnergyTip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.ShowMagicStoneEnergyTip(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowItemTip__ConfItem_GameObject(System.IntPtr L)
	{
		// This suffixed entry skips type checks and binds the GameObject overload directly. It
		// uses typed getters, so a wrong type is caught by the getter instead of by a dispatcher
		// branch.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItem));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.ShowItemTip(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowItemTip(System.IntPtr L)
	{
		// Both ShowItemTip overloads take three stack values, so only the type of the third value
		// tells them apart. CheckTypes starts at index 1, so self is checked too.
		int count = LuaDLL.lua_gettop(L);

		// The Rect overload is tested first and the GameObject overload second. A value that
		// matches neither branch falls through to the error.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UITipMan), typeof(CALTAVIA.ConfItem), typeof(UnityEngine.Rect)))
		{
			CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
			// Types were already checked by CheckTypes, so the untyped GetLuaObject followed by a
			// cast is used here.
			CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.Rect arg1 = (UnityEngine.Rect)LuaScriptMgr.GetLuaObject(L, 3);
			obj.ShowItemTip(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UITipMan), typeof(CALTAVIA.ConfItem), typeof(UnityEngine.GameObject)))
		{
			CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
			CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 3);
			obj.ShowItemTip(arg0, arg1);
			return 0;
		}
		else
		{
			// This runs when the count is not 3 or the third value is neither a Rect nor a
			// GameObject.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UITipMan.ShowItemTip");
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowItemTip__ConfItem_Rect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItem));
		// Rect is a struct, so the boxed object from the stack is unboxed into a local copy before
		// the call.
		UnityEngine.Rect arg1 = (UnityEngine.Rect)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Rect));
		obj.ShowItemTip(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowItemTipWithCount__ConfItem_String_GameObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItem));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.GameObject));
		obj.ShowItemTipWithCount(arg0, arg1, arg2);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowItemTipWithCount(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// ShowItemTipWithCount dispatches the same way with four values: self, item, count string,
		// then either a Rect, tested first, or a GameObject.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UITipMan), typeof(CALTAVIA.ConfItem), typeof(string), typeof(UnityEngine.Rect)))
		{
			CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
			CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 2);
			// This dispatcher reads the count with GetString, while the suffixed entries use
			// GetLuaString.
			string arg1 = LuaScriptMgr.GetString(L, 3);
			UnityEngine.Rect arg2 = (UnityEngine.Rect)LuaScriptMgr.GetLuaObject(L, 4);
			obj.ShowItemTipWithCount(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UITipMan), typeof(CALTAVIA.ConfItem), typeof(string), typeof(UnityEngine.GameObject)))
		{
			CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
			CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 4);
			obj.ShowItemTipWithCount(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// The error is raised when the count is not 4 or the fourth value matches neither
			// anchor type.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UITipMan.ShowItemTipWithCount");
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowItemTipWithCount__ConfItem_String_Rect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItem));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.Rect arg2 = (UnityEngine.Rect)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.Rect));
		obj.ShowItemTipWithCount(arg0, arg1, arg2);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHeroTip__ConfHero_GameObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		// The hero entries work the same way as the item entries, with a ConfHero in place of a
		// ConfItem and no count string.
		CALTAVIA.ConfHero arg0 = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfHero));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.ShowHeroTip(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHeroTip(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Rect is checked before GameObject, matching the order used by the item dispatchers.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UITipMan), typeof(CALTAVIA.ConfHero), typeof(UnityEngine.Rect)))
		{
			CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
			CALTAVIA.ConfHero arg0 = (CALTAVIA.ConfHero)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.Rect arg1 = (UnityEngine.Rect)LuaScriptMgr.GetLuaObject(L, 3);
			obj.ShowHeroTip(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UITipMan), typeof(CALTAVIA.ConfHero), typeof(UnityEngine.GameObject)))
		{
			CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
			CALTAVIA.ConfHero arg0 = (CALTAVIA.ConfHero)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 3);
			obj.ShowHeroTip(arg0, arg1);
			return 0;
		}
		else
		{
			// The error is raised when the count is not 3 or the third value matches neither
			// anchor type.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UITipMan.ShowHeroTip");
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHeroTip__ConfHero_Rect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		CALTAVIA.ConfHero arg0 = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfHero));
		// The Rect is unboxed from the typed getter, the same way as in the item Rect entry.
		UnityEngine.Rect arg1 = (UnityEngine.Rect)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Rect));
		obj.ShowHeroTip(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowCommonTip(System.IntPtr L)
	{
		// Six slots are self, four strings in C# parameter order at indexes 2 to 5, and the
		// GameObject last at index 6.
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		UnityEngine.GameObject arg4 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 6, typeof(UnityEngine.GameObject));
		obj.ShowCommonTip(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowEquipmentTip(System.IntPtr L)
	{
		// Only an int id follows self, and no anchor object is passed from Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ShowEquipmentTip(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowModuleLockedPrompt(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		// A single string follows self and is forwarded unchanged.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ShowModuleLockedPrompt(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowEidolonInfoTip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		// The eidolon data object is read with a typed getter at index 2, and the anchor is read
		// at index 3.
		CALTAVIA.DataEidolon arg0 = (CALTAVIA.DataEidolon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataEidolon));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.ShowEidolonInfoTip(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowEidolonSkillTip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		// The int at index 2 is read the same way as the enum values: as a Lua number truncated to
		// int.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.ShowEidolonSkillTip(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBonusesTip(System.IntPtr L)
	{
		// Eight slots are self, a ConfBonus array, the anchor, and five strings. Unlike
		// ShowCommonTip, the anchor comes before the strings, at index 3.
		LuaScriptMgr.CheckArgsCount(L, 8);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		// GetArrayObject converts the Lua value at index 2 into a CALTAVIA.ConfBonus[] before it
		// is passed on.
		CALTAVIA.ConfBonus[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 2);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		string arg5 = LuaScriptMgr.GetLuaString(L, 7);
		string arg6 = LuaScriptMgr.GetLuaString(L, 8);
		obj.ShowBonusesTip(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTransformationTip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		// The only parameter is the anchor GameObject at index 2.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.ShowTransformationTip(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowFarmSkillTip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		// The parameter type is nested inside CALTAVIA.ConfFarmArea, so the full nested name is
		// needed for both the typed getter and the cast.
		CALTAVIA.ConfFarmArea.ConfFarmAssistant arg0 = (CALTAVIA.ConfFarmArea.ConfFarmAssistant)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfFarmArea.ConfFarmAssistant));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		obj.ShowFarmSkillTip(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideAllTips(System.IntPtr L)
	{
		// Like OnInit, this takes no parameters beyond self, so the count is 1 and the call must
		// use colon syntax.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		obj.HideAllTips();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowPetSkillTip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UITipMan obj = (CALTAVIA.Game.UITipMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UITipMan");
		// Two ints at indexes 2 and 3 are each truncated from Lua numbers, followed by the anchor
		// at index 4.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.GameObject));
		obj.ShowPetSkillTip(arg0, arg1, arg2);
		return 0;
	}
}
