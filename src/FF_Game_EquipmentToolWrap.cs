/*
 * Exposes the static equipment helpers of CALTAVIA.Game.EquipmentTool to Lua scripts as the
 * library FF.Game.EquipmentTool. Register pairs each Lua-visible name with a static callback and
 * passes the list to LuaScriptMgr.RegisterLib. After that, a Lua call enters one of those
 * callbacks with the Lua state L. Apart from New and GetClassType, each callback reads its
 * arguments from stack slot 1 upward, converts them to the C# parameter types, calls the matching
 * EquipmentTool method, pushes any result back, and returns how many values it pushed. Overloaded
 * C# methods appear under a plain name, which picks an overload at call time, and under suffixed
 * names that fix one overload.
 */
using System;
using LuaInterface;

/// <summary>
/// All members are static and the callbacks are private, so Lua reaches them through the delegates
/// that Register stores in the library table.
/// </summary>
public class FF_Game_EquipmentToolWrap
{
	/// <summary>
	/// Needs to run on the Lua state before scripts look up FF.Game.EquipmentTool, because that
	/// library is filled by the RegisterLib call at the end.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry maps the string a script calls to a static callback below. Overloaded methods
		// get a plain-name entry that dispatches at call time, plus one entry per overload whose
		// suffix names its C# parameter types, for example GetEquipmentName__Int64 versus
		// GetEquipmentName__DataItemEquipment. Renaming an entry's string breaks every script
		// using the old name, while the C# callback name itself is invisible to Lua.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OpenEquipmentStrengthenSuccess", OpenEquipmentStrengthenSuccess),
			new LuaMethod("OpenEquipmentRefineSuccess", OpenEquipmentRefineSuccess),
			new LuaMethod("OpenSelectEquipmentWindow", OpenSelectEquipmentWindow),
			new LuaMethod("OpenEquipmentInfoFromBag", OpenEquipmentInfoFromBag),
			new LuaMethod("OpenEquipmentInfoFromShop", OpenEquipmentInfoFromShop),
			new LuaMethod("OpenEquipmentObtainWay", OpenEquipmentObtainWay),
			new LuaMethod("OpenEquipmentInfoFromHeroTroop", OpenEquipmentInfoFromHeroTroop),
			new LuaMethod("OpenEquipmentInfoFromEquipmentList", OpenEquipmentInfoFromEquipmentList),
			new LuaMethod("OpenEquipmentFragmentInfoFromBag", OpenEquipmentFragmentInfoFromBag),
			new LuaMethod("OpenEquipmentFragmentInfoById", OpenEquipmentFragmentInfoById),
			new LuaMethod("OpenEquipmentFragmentObtainWayFromBag", OpenEquipmentFragmentObtainWayFromBag),
			new LuaMethod("OpenEquipmentStarLift", OpenEquipmentStarLift),
			new LuaMethod("OpenEquipmentStrengthen", OpenEquipmentStrengthen),
			new LuaMethod("OpenEquipmentRefine", OpenEquipmentRefine),
			new LuaMethod("OpenEquipmentAlchemy", OpenEquipmentAlchemy),
			new LuaMethod("OpenEquipmentResonance", OpenEquipmentResonance),
			new LuaMethod("CanEquipmentFragmentCompose", CanEquipmentFragmentCompose),
			new LuaMethod("GetEquipmentNameWithStrengthenLevel", GetEquipmentNameWithStrengthenLevel),
			new LuaMethod("GetEquipmentConfigName", GetEquipmentConfigName),
			new LuaMethod("GetEquipmentNameWithRefineLevel", GetEquipmentNameWithRefineLevel),
			new LuaMethod("GetEquipmentName", GetEquipmentName),
			new LuaMethod("GetEquipmentEquippedOn", GetEquipmentEquippedOn),
			new LuaMethod("GetEquipmentEquippedOnDesc", GetEquipmentEquippedOnDesc),
			new LuaMethod("GetEquipmentSuitAtiveationDesc", GetEquipmentSuitAtiveationDesc),
			new LuaMethod("GetEquipmentRelationCountDesc", GetEquipmentRelationCountDesc),
			new LuaMethod("GetEquipmentAttrAddDesc", GetEquipmentAttrAddDesc),
			new LuaMethod("GetEquipmentAttrDesc", GetEquipmentAttrDesc),
			new LuaMethod("GetEquipmentPositionDesc", GetEquipmentPositionDesc),
			new LuaMethod("GetEquipmentFragmentComposeNeedCount", GetEquipmentFragmentComposeNeedCount),
			new LuaMethod("GetEquipmentFragmentComposeTotalCount", GetEquipmentFragmentComposeTotalCount),
			new LuaMethod("GetEquipmentFragmentComposeProgress", GetEquipmentFragmentComposeProgress),
			new LuaMethod("GetEquipmentFragmentComposeProgressDesc", GetEquipmentFragmentComposeProgressDesc),
			new LuaMethod("CanQuickStrengthen", CanQuickStrengthen),
			new LuaMethod("HasHeroAbleToQuickStrengthen", HasHeroAbleToQuickStrengthen),
			new LuaMethod("QuickStengthenHero", QuickStengthenHero),
			new LuaMethod("GetMaxEquipmentStrengthenLevel", GetMaxEquipmentStrengthenLevel),
			new LuaMethod("GetEquipmentStrengthenConf", GetEquipmentStrengthenConf),
			new LuaMethod("GetEquipmentStrengthenCost", GetEquipmentStrengthenCost),
			new LuaMethod("GetStrengthenAttrAddValueTotal", GetStrengthenAttrAddValueTotal),
			new LuaMethod("GetStrengthenAttrAddValueBasedOnStrengthen", GetStrengthenAttrAddValueBasedOnStrengthen),
			new LuaMethod("GetEquipmentRefineConf", GetEquipmentRefineConf),
			new LuaMethod("GetEquipmentRefineCost", GetEquipmentRefineCost),
			new LuaMethod("GetEquipmentPos", GetEquipmentPos),
			new LuaMethod("IsEquippedOnAnyHero", IsEquippedOnAnyHero),
			new LuaMethod("IsEquippedOnHeroByUuid", IsEquippedOnHeroByUuid),
			new LuaMethod("IsEquippedOnHeroById", IsEquippedOnHeroById),
			new LuaMethod("GetComposedEquipmentConf", GetComposedEquipmentConf),
			new LuaMethod("SetEquipmentUnifiedIcon", SetEquipmentUnifiedIcon),
			new LuaMethod("GetEquipmentNameWithStrengthenLevel__Int64", GetEquipmentNameWithStrengthenLevel__Int64),
			new LuaMethod("GetEquipmentNameWithStrengthenLevel__Int32_Int32", GetEquipmentNameWithStrengthenLevel__Int32_Int32),
			new LuaMethod("GetEquipmentNameWithRefineLevel__Int64", GetEquipmentNameWithRefineLevel__Int64),
			new LuaMethod("GetEquipmentNameWithRefineLevel__Int32_Int32", GetEquipmentNameWithRefineLevel__Int32_Int32),
			new LuaMethod("GetEquipmentName__DataItemEquipment", GetEquipmentName__DataItemEquipment),
			new LuaMethod("GetEquipmentName__Int64", GetEquipmentName__Int64),
			new LuaMethod("GetEquipmentStrengthenCost__Int32_Int32", GetEquipmentStrengthenCost__Int32_Int32),
			new LuaMethod("GetEquipmentStrengthenCost__DataItemEquipment", GetEquipmentStrengthenCost__DataItemEquipment),
			new LuaMethod("GetEquipmentRefineCost__Int32_Int32", GetEquipmentRefineCost__Int32_Int32),
			new LuaMethod("GetEquipmentRefineCost__DataItemEquipment", GetEquipmentRefineCost__DataItemEquipment),
			new LuaMethod("IsEquippedOnHeroByUuid__Int32_Int64", IsEquippedOnHeroByUuid__Int32_Int64),
			new LuaMethod("IsEquippedOnHeroByUuid__Int32_Int32_Int64", IsEquippedOnHeroByUuid__Int32_Int32_Int64),
			new LuaMethod("IsEquippedOnHeroById__Int32_Int32", IsEquippedOnHeroById__Int32_Int32),
			new LuaMethod("IsEquippedOnHeroById__Int32_Int32_Int32", IsEquippedOnHeroById__Int32_Int32_Int32),
			new LuaMethod("New", _CreateFF_Game_EquipmentTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Registers the array under FF.Game.EquipmentTool, the name Lua code uses and the name
		// quoted in the error messages below.
		LuaScriptMgr.RegisterLib(L, "FF.Game.EquipmentTool", regs);
	}

	/// <summary>
	/// Marks the callback so it can be handed to native Lua as a function pointer; ahead-of-time
	/// platforms such as iOS under Unity require this for native code calling back into managed
	/// static methods. Every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_EquipmentTool(IntPtr L)
	{
		// Registered as New, so a script that tries to construct the tool gets a Lua error instead
		// of an object; the callbacks here call the wrapped methods statically.
		LuaDLL.luaL_error(L, "FF.Game.EquipmentTool class does not have a constructor function");
		// luaL_error raises a Lua error and does not return normally, so this return only gives C#
		// the int value the signature needs.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type of CALTAVIA.Game.EquipmentTool and reports one result, so Lua
		// code can obtain the wrapped type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentStrengthenSuccess(IntPtr L)
	{
		// Expects four arguments in this order: a 64-bit equipment uuid, an int list, an item id
		// and an added value; the Lua call must pass them in the same slot order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		// The list is fetched as a .NET List<int> object through GetNetObject, not assembled from
		// separate Lua numbers.
		System.Collections.Generic.List<int> list1 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
		// Lua numbers arrive as doubles and the int cast truncates toward zero, so 12.9 becomes 12
		// and -1.5 becomes -1; every (int)GetNumber read in this file behaves this way.
		int itemId2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int addValue3 = (int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentStrengthenSuccess(uuid0, list1, itemId2, addValue3);
		// Returning 0 tells Lua the function produced no results, so a script that assigns the
		// call gets nil.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentRefineSuccess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		bool isRecord1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentRefineSuccess(uuid0, isRecord1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenSelectEquipmentWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Hero id and troop position are plain ints, not 64-bit uuids, unlike the equipment keys
		// read with GetLong elsewhere.
		int heroId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int troopPosition1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.EquipmentTool.OpenSelectEquipmentWindow(heroId0, troopPosition1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentInfoFromBag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Equipment instances are addressed by a 64-bit uuid read with GetLong, which keeps values
		// beyond the 32-bit range that an int cast could not hold.
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentInfoFromBag(uuid0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentInfoFromShop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The shop entry is passed on as an int key; this callback does no lookup of its own.
		int shopItem0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentInfoFromShop(shopItem0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentObtainWay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentObtainWay(itemId0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentInfoFromHeroTroop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentInfoFromHeroTroop(uuid0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentInfoFromEquipmentList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentInfoFromEquipmentList(uuid0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentFragmentInfoFromBag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentFragmentInfoFromBag(uuid0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentFragmentInfoById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Fragments can be opened either by a bag uuid, as in the previous callback, or here by an
		// int item id.
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentFragmentInfoById(itemId0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentFragmentObtainWayFromBag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentFragmentObtainWayFromBag(uuid0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentStarLift(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentStarLift(uuid0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentStrengthen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentStrengthen(uuid0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentRefine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentRefine(uuid0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentAlchemy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentAlchemy(uuid0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenEquipmentResonance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike the neighbouring Open callbacks that take a 64-bit equipment uuid, this one takes
		// an int item id.
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.EquipmentTool.OpenEquipmentResonance(itemId0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanEquipmentFragmentCompose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool o = CALTAVIA.Game.EquipmentTool.CanEquipmentFragmentCompose(itemId0);
		// The C# bool is pushed as a Lua boolean and one result is reported.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentNameWithStrengthenLevel__Int64(IntPtr L)
	{
		// Fixed-overload entry for the single-uuid form; unlike the plain-name dispatcher, it
		// checks the argument count against exactly one.
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentNameWithStrengthenLevel(uuid0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentNameWithStrengthenLevel(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack, and that count is all this
		// dispatcher uses to pick an overload: one argument means a uuid, two mean an item id plus
		// a strengthen level.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			long uuid0 = LuaScriptMgr.GetLong(L, 1);
			string o = CALTAVIA.Game.EquipmentTool.GetEquipmentNameWithStrengthenLevel(uuid0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			// With two arguments, for example (1001, 5), slot 1 becomes itemId 1001 and slot 2
			// strengthen level 5; neither slot's type is tested before reading.
			int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int strengthenLevel1 = (int)LuaScriptMgr.GetNumber(L, 2);
			string o = CALTAVIA.Game.EquipmentTool.GetEquipmentNameWithStrengthenLevel(itemId0, strengthenLevel1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached for zero or three or more arguments; the message names the Lua-side method so
		// the script error points at the failing call.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.EquipmentTool.GetEquipmentNameWithStrengthenLevel");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentNameWithStrengthenLevel__Int32_Int32(IntPtr L)
	{
		// Fixed-overload entry for the item id and level form, with the count checked against
		// exactly two.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int strengthenLevel1 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentNameWithStrengthenLevel(itemId0, strengthenLevel1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentConfigName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentConfigName(itemId0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentNameWithRefineLevel__Int64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentNameWithRefineLevel(uuid0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentNameWithRefineLevel(IntPtr L)
	{
		// Same count-based choice as GetEquipmentNameWithStrengthenLevel: one argument selects the
		// uuid overload, two select item id and refine level.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			long uuid0 = LuaScriptMgr.GetLong(L, 1);
			string o = CALTAVIA.Game.EquipmentTool.GetEquipmentNameWithRefineLevel(uuid0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int refineLevel1 = (int)LuaScriptMgr.GetNumber(L, 2);
			string o = CALTAVIA.Game.EquipmentTool.GetEquipmentNameWithRefineLevel(itemId0, refineLevel1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.EquipmentTool.GetEquipmentNameWithRefineLevel");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentNameWithRefineLevel__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int refineLevel1 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentNameWithRefineLevel(itemId0, refineLevel1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentName__DataItemEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Reads slot 1 as a DataItemEquipment object through GetNetObject, matching the
		// GetEquipmentName__DataItemEquipment registration.
		CALTAVIA.DataItemEquipment dataItemEquipment0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentName(dataItemEquipment0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentName(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both overloads take one argument, so dispatch here tests the type as well as the count.
		// The long test runs first, so a value it accepts takes the uuid path; only a value that
		// fails it and passes the DataItemEquipment test reaches the second branch.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(long)))
		{
			long uuid0 = LuaScriptMgr.GetLong(L, 1);
			string o = CALTAVIA.Game.EquipmentTool.GetEquipmentName(uuid0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DataItemEquipment)))
		{
			// The type was already tested, so the object is fetched with GetLuaObject and cast
			// directly instead of going through GetNetObject's typed read.
			CALTAVIA.DataItemEquipment dataItemEquipment0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetLuaObject(L, 1);
			string o = CALTAVIA.Game.EquipmentTool.GetEquipmentName(dataItemEquipment0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached for any count other than one, or for a single argument that matches neither
		// type.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.EquipmentTool.GetEquipmentName");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentName__Int64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentName(uuid0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentEquippedOn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long equipEqUID0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.DataHero o = CALTAVIA.Game.EquipmentTool.GetEquipmentEquippedOn(equipEqUID0);
		// The hero data is a .NET object, so it goes back through PushObject, as do the
		// configuration and cost objects further down; strings, numbers and bools use Push.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentEquippedOnDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long equipEqUID0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentEquippedOnDesc(equipEqUID0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentSuitAtiveationDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is an int count and slot 2 a 64-bit equipment uid; swapped arguments would
		// truncate the uid into num and read the count as a uid.
		int num0 = (int)LuaScriptMgr.GetNumber(L, 1);
		long equipUID1 = LuaScriptMgr.GetLong(L, 2);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentSuitAtiveationDesc(num0, equipUID1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentRelationCountDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Same order as the suit description: an int count first, then a 64-bit uid.
		int count0 = (int)LuaScriptMgr.GetNumber(L, 1);
		long unEquipUID1 = LuaScriptMgr.GetLong(L, 2);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentRelationCountDesc(count0, unEquipUID1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentAttrAddDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentAttrAddDesc(uuid0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentAttrDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentAttrDesc(uuid0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentPositionDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The number is truncated to int and then cast to the EquipPosition enum; C# does not
		// check that the int is a defined member, so any integer reaches GetEquipmentPositionDesc
		// unchanged.
		CALTAVIA.ConfItemEquipment.EquipPosition position0 = (CALTAVIA.ConfItemEquipment.EquipPosition)(int)LuaScriptMgr.GetNumber(L, 1);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentPositionDesc(position0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentFragmentComposeNeedCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int o = CALTAVIA.Game.EquipmentTool.GetEquipmentFragmentComposeNeedCount(itemId0);
		// Fragment counts come back as ints and are pushed as Lua numbers.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentFragmentComposeTotalCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int o = CALTAVIA.Game.EquipmentTool.GetEquipmentFragmentComposeTotalCount(itemId0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentFragmentComposeProgress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float o = CALTAVIA.Game.EquipmentTool.GetEquipmentFragmentComposeProgress(itemId0);
		// The float progress is pushed as a Lua number, so Lua sees it with float precision, not
		// as a rounded integer.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentFragmentComposeProgressDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = CALTAVIA.Game.EquipmentTool.GetEquipmentFragmentComposeProgressDesc(itemId0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanQuickStrengthen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool o = CALTAVIA.Game.EquipmentTool.CanQuickStrengthen(itemId0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasHeroAbleToQuickStrengthen(IntPtr L)
	{
		// A query with no parameters; the count check expects zero arguments.
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = CALTAVIA.Game.EquipmentTool.HasHeroAbleToQuickStrengthen();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QuickStengthenHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The Lua name and the wrapped method share the spelling QuickStengthenHero, so scripts
		// must use that exact string.
		CALTAVIA.Game.EquipmentTool.QuickStengthenHero(itemId0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxEquipmentStrengthenLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Zero-argument query whose int result is pushed as a Lua number.
		int o = CALTAVIA.Game.EquipmentTool.GetMaxEquipmentStrengthenLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentStrengthenConf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The strengthen configuration for the item id comes back as a .NET object rather than
		// separate values.
		CALTAVIA.ConfEquipmentStrengthen o = CALTAVIA.Game.EquipmentTool.GetEquipmentStrengthenConf(itemId0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentStrengthenCost__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int strengthenLevel1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfEquipmentStrengthen.StrengthenCost o = CALTAVIA.Game.EquipmentTool.GetEquipmentStrengthenCost(itemId0, strengthenLevel1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentStrengthenCost(IntPtr L)
	{
		// Chooses by count only: one argument is taken as a DataItemEquipment, two as item id and
		// strengthen level. No type test is made, so a single number in slot 1 is still read
		// through GetNetObject as equipment.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.DataItemEquipment dataItemEquipment0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
			CALTAVIA.ConfEquipmentStrengthen.StrengthenCost o = CALTAVIA.Game.EquipmentTool.GetEquipmentStrengthenCost(dataItemEquipment0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int strengthenLevel1 = (int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.ConfEquipmentStrengthen.StrengthenCost o = CALTAVIA.Game.EquipmentTool.GetEquipmentStrengthenCost(itemId0, strengthenLevel1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.EquipmentTool.GetEquipmentStrengthenCost");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentStrengthenCost__DataItemEquipment(IntPtr L)
	{
		// Fixed-overload entry for the equipment-object form, with the count checked against
		// exactly one.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemEquipment dataItemEquipment0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
		CALTAVIA.ConfEquipmentStrengthen.StrengthenCost o = CALTAVIA.Game.EquipmentTool.GetEquipmentStrengthenCost(dataItemEquipment0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStrengthenAttrAddValueTotal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int strengthenLevel1 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = CALTAVIA.Game.EquipmentTool.GetStrengthenAttrAddValueTotal(itemId0, strengthenLevel1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStrengthenAttrAddValueBasedOnStrengthen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int strengthenLevel1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Three ints in order: item id, strengthen level and the attribute value before
		// strengthening; the result comes back as a string, not a number.
		int valueBeforeStrengthen2 = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = CALTAVIA.Game.EquipmentTool.GetStrengthenAttrAddValueBasedOnStrengthen(itemId0, strengthenLevel1, valueBeforeStrengthen2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentRefineConf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The refine configuration for the item id is returned as a .NET object through
		// PushObject.
		CALTAVIA.ConfEquipmentRefine o = CALTAVIA.Game.EquipmentTool.GetEquipmentRefineConf(itemId0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentRefineCost__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int refineLevel1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfEquipmentRefine.RefineCost o = CALTAVIA.Game.EquipmentTool.GetEquipmentRefineCost(itemId0, refineLevel1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentRefineCost(IntPtr L)
	{
		// Mirrors the strengthen cost dispatcher: one argument is read as a DataItemEquipment, two
		// as item id and refine level.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.DataItemEquipment dataItemEquipment0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
			CALTAVIA.ConfEquipmentRefine.RefineCost o = CALTAVIA.Game.EquipmentTool.GetEquipmentRefineCost(dataItemEquipment0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int refineLevel1 = (int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.ConfEquipmentRefine.RefineCost o = CALTAVIA.Game.EquipmentTool.GetEquipmentRefineCost(itemId0, refineLevel1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.EquipmentTool.GetEquipmentRefineCost");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentRefineCost__DataItemEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataItemEquipment dataItemEquipment0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemEquipment));
		CALTAVIA.ConfEquipmentRefine.RefineCost o = CALTAVIA.Game.EquipmentTool.GetEquipmentRefineCost(dataItemEquipment0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.ConfItemEquipment.EquipPosition o = CALTAVIA.Game.EquipmentTool.GetEquipmentPos(itemId0);
		// The EquipPosition enum result goes through Push; LuaScriptMgr decides how an enum value
		// appears in Lua.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquippedOnAnyHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long uuid0 = LuaScriptMgr.GetLong(L, 1);
		bool o = CALTAVIA.Game.EquipmentTool.IsEquippedOnAnyHero(uuid0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquippedOnHeroByUuid__Int32_Int64(IntPtr L)
	{
		// Two-argument form: an int item id first, then a 64-bit hero uuid.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		long heroUuid1 = LuaScriptMgr.GetLong(L, 2);
		bool o = CALTAVIA.Game.EquipmentTool.IsEquippedOnHeroByUuid(itemId0, heroUuid1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquippedOnHeroByUuid(IntPtr L)
	{
		// The count picks the overload: two arguments give (itemId, heroUuid) and three give
		// (itemId, pos, heroUuid). In both forms the hero uuid sits in the last slot and is read
		// as 64-bit.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
			long heroUuid1 = LuaScriptMgr.GetLong(L, 2);
			bool o = CALTAVIA.Game.EquipmentTool.IsEquippedOnHeroByUuid(itemId0, heroUuid1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int pos1 = (int)LuaScriptMgr.GetNumber(L, 2);
			long heroUuid2 = LuaScriptMgr.GetLong(L, 3);
			bool o = CALTAVIA.Game.EquipmentTool.IsEquippedOnHeroByUuid(itemId0, pos1, heroUuid2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.EquipmentTool.IsEquippedOnHeroByUuid");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquippedOnHeroByUuid__Int32_Int32_Int64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int pos1 = (int)LuaScriptMgr.GetNumber(L, 2);
		long heroUuid2 = LuaScriptMgr.GetLong(L, 3);
		bool o = CALTAVIA.Game.EquipmentTool.IsEquippedOnHeroByUuid(itemId0, pos1, heroUuid2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquippedOnHeroById__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int heroId1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = CALTAVIA.Game.EquipmentTool.IsEquippedOnHeroById(itemId0, heroId1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquippedOnHeroById(IntPtr L)
	{
		// Same shape as IsEquippedOnHeroByUuid, but the hero is an int id, so all slots of the
		// three-argument form are truncated to ints; for example, (2001, 3, 15) means item 2001,
		// position 3, hero 15.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int heroId1 = (int)LuaScriptMgr.GetNumber(L, 2);
			bool o = CALTAVIA.Game.EquipmentTool.IsEquippedOnHeroById(itemId0, heroId1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int pos1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int heroId2 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool o = CALTAVIA.Game.EquipmentTool.IsEquippedOnHeroById(itemId0, pos1, heroId2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.EquipmentTool.IsEquippedOnHeroById");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEquippedOnHeroById__Int32_Int32_Int32(IntPtr L)
	{
		// Fixed-overload entry for the three-int form, with the count checked against exactly
		// three.
		LuaScriptMgr.CheckArgsCount(L, 3);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int pos1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int heroId2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.EquipmentTool.IsEquippedOnHeroById(itemId0, pos1, heroId2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComposedEquipmentConf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int itemId0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.ConfItemEquipment o = CALTAVIA.Game.EquipmentTool.GetComposedEquipmentConf(itemId0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEquipmentUnifiedIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The icon is a Unity object and is read with GetUnityObject; the equipment data uses
		// GetNetObject and the text GetLuaString, so one call takes three different kinds of Lua
		// value.
		CALTAVIA.Game.UIUnifiedIcon unifiedIcon0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
		CALTAVIA.DataItemEquipment dataItemEquipment1 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemEquipment));
		string equipmentText2 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.Game.EquipmentTool.SetEquipmentUnifiedIcon(unifiedIcon0, dataItemEquipment1, equipmentText2);
		// Returns no values to Lua.
		return 0;
	}

	/// <summary>
	/// Initialised once with the class and shared by every GetClassType call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.EquipmentTool);
}
