/*
 * Exposes the static members of CALTAVIA.Game.HeroTool to Lua scripts as the library
 * FF.Game.HeroTool. Register builds a table that pairs Lua-visible names with callbacks and hands
 * it to LuaScriptMgr.RegisterLib. After that, each Lua call lands in one callback, which reads its
 * arguments from the Lua stack starting at index 1, converts them to the C# parameter types, calls
 * the matching HeroTool method and pushes any result back. Overloaded HeroTool methods get two
 * kinds of entry: a plain-named dispatcher that picks an overload from the argument count or
 * types, and suffixed names that bind one overload directly. Each callback returns how many values
 * it left on the Lua stack.
 */
using System;
using LuaInterface;
using CALTAVIA.Unity;
using CALTAVIA;
using CALTAVIA.Game;
using Client;


public class FF_Game_HeroToolWrap
{
	/// <summary>
	/// Scripts can reach FF.Game.HeroTool only after this has run against the Lua state. The string
	/// on the left of each entry is the name Lua sees, so renaming a C# callback leaves scripts
	/// working, but renaming a string breaks every script that uses it.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Suffixed names spell out the parameter types of one overload. For example,
		// OpenHeroInfoDialog__Int32_Int32_Int32 calls only the three-int overload, while plain
		// OpenHeroInfoDialog decides at call time from what Lua passed.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OpenHeroTroop", OpenHeroTroop),
			new LuaMethod("OpenHeroTroopWithIndex", OpenHeroTroopWithIndex),
			new LuaMethod("OpenHeroAssist", OpenHeroAssist),
			new LuaMethod("OpenHeroRemotePlayerTroop", OpenHeroRemotePlayerTroop),
			new LuaMethod("OpenHeroSelectList", OpenHeroSelectList),
			new LuaMethod("OpenHeroPotentialSelectList", OpenHeroPotentialSelectList),
			new LuaMethod("OpenHeroInfo", OpenHeroInfo),
			new LuaMethod("OpenHeroFashion", OpenHeroFashion),
			new LuaMethod("OpenHeroFragmentInfoFromBag", OpenHeroFragmentInfoFromBag),
			new LuaMethod("OpenHeroFragmentInfoById", OpenHeroFragmentInfoById),
			new LuaMethod("OpenHeroInfoDialog", OpenHeroInfoDialog),
			new LuaMethod("OpenHeroInfoDialogWithInsufficientStatus", OpenHeroInfoDialogWithInsufficientStatus),
			new LuaMethod("OpenHeroRelationInfoDialog", OpenHeroRelationInfoDialog),
			new LuaMethod("OpenFashionInfoDialog", OpenFashionInfoDialog),
			new LuaMethod("OpenSwitchWarTroopDialog", OpenSwitchWarTroopDialog),
			new LuaMethod("CanHeroStarUp", CanHeroStarUp),
			new LuaMethod("OpenHeroTroopRecommendDialog", OpenHeroTroopRecommendDialog),
			new LuaMethod("GetHeroConfToFragments", GetHeroConfToFragments),
			new LuaMethod("HasTroopHeroStarUp", HasTroopHeroStarUp),
			new LuaMethod("CreateHeroIconViewData", CreateHeroIconViewData),
			new LuaMethod("RefreshCityHeroSkin", RefreshCityHeroSkin),
			new LuaMethod("OpenHeroInfoDialog__Int32_Int32_Int32", OpenHeroInfoDialog__Int32_Int32_Int32),
			new LuaMethod("OpenHeroInfoDialog__Int32_Int32_Int32_Int32", OpenHeroInfoDialog__Int32_Int32_Int32_Int32),
			new LuaMethod("OpenHeroInfoDialog__DataHero_Int32", OpenHeroInfoDialog__DataHero_Int32),
			new LuaMethod("OpenFashionInfoDialog__DataHeroFashion_Int32", OpenFashionInfoDialog__DataHeroFashion_Int32),
			new LuaMethod("OpenFashionInfoDialog__Int32_Int32", OpenFashionInfoDialog__Int32_Int32),
			new LuaMethod("OpenSwitchWarTroopDialog__BattlePositionType_UINodeEventListener", OpenSwitchWarTroopDialog__BattlePositionType_UINodeEventListener),
			new LuaMethod("OpenSwitchWarTroopDialog__BattlePositionType_Int32_UINodeEventListener", OpenSwitchWarTroopDialog__BattlePositionType_Int32_UINodeEventListener),
			new LuaMethod("CanHeroStarUp__DataHero", CanHeroStarUp__DataHero),
			new LuaMethod("CanHeroStarUp__Int64_Boolean", CanHeroStarUp__Int64_Boolean),
			new LuaMethod("New", _CreateFF_Game_HeroTool),
			new LuaMethod("GetClassType", GetClassType),
		};


		// Only the method table is passed. Every entry forwards to a static HeroTool member, so no
		// instance type, field accessors or base type are supplied.
		LuaScriptMgr.RegisterLib(L, "FF.Game.HeroTool", regs);
	}

	/// <summary>
	/// Registered as "New". HeroTool offers no constructor to Lua, so FF.Game.HeroTool.New() raises
	/// a Lua error instead of creating an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_HeroTool(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FF.Game.HeroTool class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type held in classType, which is the wrapped HeroTool type and not this
	/// wrapper's type. Returns 1 for the single value pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Takes exactly one argument, the listener at stack index 1. GetNetObject is given the
	/// expected type and the result is cast, so an object of another type fails the cast. Nothing
	/// is pushed, hence 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroTroop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UINodeEventListener arg0 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Unity.UINodeEventListener));
		CALTAVIA.Game.HeroTool.OpenHeroTroop(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroTroopWithIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The (int) cast drops any fraction of the Lua number. For example, 2.9 becomes 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEventListener));
		CALTAVIA.Game.HeroTool.OpenHeroTroopWithIndex(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroAssist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.UINodeEventListener arg0 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Unity.UINodeEventListener));
		CALTAVIA.Game.HeroTool.OpenHeroAssist(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroRemotePlayerTroop(IntPtr L)
	{
		// Three positional arguments in a fixed order: remote player troop data, an int, then the
		// listener. Lua must pass them in exactly this order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataRemotePlayerExtendedTroop arg0 = (CALTAVIA.DataRemotePlayerExtendedTroop)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataRemotePlayerExtendedTroop));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UINodeEventListener));
		CALTAVIA.Game.HeroTool.OpenHeroRemotePlayerTroop(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroSelectList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.HeroTool.OpenHeroSelectList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroPotentialSelectList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEventListener));
		CALTAVIA.Game.HeroTool.OpenHeroPotentialSelectList(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroInfo(IntPtr L)
	{
		// Takes seven positional arguments. The two GUIHeroInfo enums and the SubInfoFlag arrive
		// as plain Lua numbers and are cast straight to their enum types. C# does not check the
		// number against the defined members, so passing 99 yields an enum value with no name.
		LuaScriptMgr.CheckArgsCount(L, 7);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		CALTAVIA.Game.GUIHeroInfo.HeroInfoTab arg1 = (CALTAVIA.Game.GUIHeroInfo.HeroInfoTab)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.GUIHeroInfo.HeroSequence arg2 = (CALTAVIA.Game.GUIHeroInfo.HeroSequence)LuaScriptMgr.GetNumber(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 6);
		CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfoFlag arg6 = (CALTAVIA.Game.GUIHeroDetailInfoPane.SubInfoFlag)LuaScriptMgr.GetNumber(L, 7);
		CALTAVIA.Game.HeroTool.OpenHeroInfo(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroFashion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroFashion.OpenArgs arg0 = (CALTAVIA.Game.GUIHeroFashion.OpenArgs)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Game.GUIHeroFashion.OpenArgs));
		CALTAVIA.Game.HeroTool.OpenHeroFashion(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroFragmentInfoFromBag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetLong reads the first argument as a 64-bit value rather than through GetNumber and an
		// int cast, so large ids are not cut down to 32 bits.
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.HeroTool.OpenHeroFragmentInfoFromBag(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroFragmentInfoById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.HeroTool.OpenHeroFragmentInfoById(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Binds only the three-int overload and skips the count dispatch done in OpenHeroInfoDialog
	/// below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroInfoDialog__Int32_Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.HeroTool.OpenHeroInfoDialog(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroInfoDialog(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, and that count alone picks the
		// overload. A count of 2 means (DataHero, int), 3 means three ints and 4 means four ints.
		// Each dispatched overload has a distinct arity, so no type checks are made.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Game.HeroTool.OpenHeroInfoDialog(arg0, arg1);
			return 0;
		}
		else if (count == 3)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.Game.HeroTool.OpenHeroInfoDialog(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			CALTAVIA.Game.HeroTool.OpenHeroInfoDialog(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			// Any other count, such as zero or five, raises a Lua error naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.HeroTool.OpenHeroInfoDialog");
		}

		return 0;
	}

	/// <summary>
	/// Makes the same call as the four-argument branch above, without the count dispatch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroInfoDialog__Int32_Int32_Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.HeroTool.OpenHeroInfoDialog(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroInfoDialogWithInsufficientStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.HeroTool.OpenHeroInfoDialogWithInsufficientStatus(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Binds the (DataHero, int) overload directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroInfoDialog__DataHero_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.HeroTool.OpenHeroInfoDialog(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroRelationInfoDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.HeroTool.OpenHeroRelationInfoDialog(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Binds the (DataHeroFashion, int) overload directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFashionInfoDialog__DataHeroFashion_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHeroFashion arg0 = (CALTAVIA.DataHeroFashion)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHeroFashion));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.HeroTool.OpenFashionInfoDialog(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFashionInfoDialog(IntPtr L)
	{
		// Both OpenFashionInfoDialog overloads take two arguments, so the count alone cannot
		// choose between them. CheckTypes inspects the values from index 1 onward, and the (int,
		// int) form is tried first.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(int)))
		{
			// The types were already checked, so the raw lua_tonumber and GetLuaObject reads are
			// used in place of the checked getters.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			CALTAVIA.Game.HeroTool.OpenFashionInfoDialog(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DataHeroFashion), typeof(int)))
		{
			CALTAVIA.DataHeroFashion arg0 = (CALTAVIA.DataHeroFashion)LuaScriptMgr.GetLuaObject(L, 1);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			CALTAVIA.Game.HeroTool.OpenFashionInfoDialog(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.HeroTool.OpenFashionInfoDialog");
		}

		return 0;
	}

	/// <summary>
	/// Binds the (int, int) overload directly, with no type inspection.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenFashionInfoDialog__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.HeroTool.OpenFashionInfoDialog(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenSwitchWarTroopDialog__BattlePositionType_UINodeEventListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The battle position type arrives as a Lua number and is cast to the enum without a range
		// check.
		CALTAVIA.BattlePositionType arg0 = (CALTAVIA.BattlePositionType)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEventListener));
		CALTAVIA.Game.HeroTool.OpenSwitchWarTroopDialog(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenSwitchWarTroopDialog(IntPtr L)
	{
		// As in OpenHeroInfoDialog, the arity alone picks the overload. Two arguments mean
		// (position type, listener) and three mean (position type, int, listener); any other count
		// errors.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.BattlePositionType arg0 = (CALTAVIA.BattlePositionType)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEventListener));
			CALTAVIA.Game.HeroTool.OpenSwitchWarTroopDialog(arg0, arg1);
			return 0;
		}
		else if (count == 3)
		{
			CALTAVIA.BattlePositionType arg0 = (CALTAVIA.BattlePositionType)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UINodeEventListener));
			CALTAVIA.Game.HeroTool.OpenSwitchWarTroopDialog(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.HeroTool.OpenSwitchWarTroopDialog");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenSwitchWarTroopDialog__BattlePositionType_Int32_UINodeEventListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.BattlePositionType arg0 = (CALTAVIA.BattlePositionType)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UINodeEventListener));
		CALTAVIA.Game.HeroTool.OpenSwitchWarTroopDialog(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Pushes the bool returned for the given DataHero and returns 1 for that single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanHeroStarUp__DataHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		bool o = CALTAVIA.Game.HeroTool.CanHeroStarUp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanHeroStarUp(IntPtr L)
	{
		// Dispatches on count. One argument is read as a DataHero, and two are read as a 64-bit
		// value plus a boolean. Both branches push one bool and return 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
			bool o = CALTAVIA.Game.HeroTool.CanHeroStarUp(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			long arg0 = LuaScriptMgr.GetLong(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			bool o = CALTAVIA.Game.HeroTool.CanHeroStarUp(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.HeroTool.CanHeroStarUp");
		}

		// Only the error branch falls through to here, and it reports zero results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenHeroTroopRecommendDialog(IntPtr L)
	{
		// Takes no arguments, so CheckArgsCount is given 0.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroTool.OpenHeroTroopRecommendDialog();
		return 0;
	}

	/// <summary>
	/// Binds the (long, bool) overload directly, with the first argument read through GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanHeroStarUp__Int64_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = CALTAVIA.Game.HeroTool.CanHeroStarUp(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroConfToFragments(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The object result goes back through PushObject, while the bool results elsewhere in this
		// wrapper use Push.
		CALTAVIA.ConfBonus o = CALTAVIA.Game.HeroTool.GetHeroConfToFragments(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasTroopHeroStarUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = CALTAVIA.Game.HeroTool.HasTroopHeroStarUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateHeroIconViewData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The PlayerInfo from the Client namespace is read at index 1. The HeroIconViewData built
		// from it is pushed back as one result.
		Client.PlayerInfo arg0 = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(Client.PlayerInfo));
		CALTAVIA.HeroIconViewData o = CALTAVIA.Game.HeroTool.CreateHeroIconViewData(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshCityHeroSkin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.HeroTool.RefreshCityHeroSkin();
		return 0;
	}

	/// <summary>
	/// Read by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.HeroTool);
}
