/*
 * Exposes the static hero helper methods of HeroUtils to Lua scripts as the library
 * "FF.HeroUtils". Register binds each Lua-visible name to one callback. Each callback reads its
 * arguments from the Lua stack by 1-based position, calls the matching HeroUtils method, and
 * pushes the results back. Following the Lua C-function convention, it returns the number of
 * values it pushed. Register must run on a Lua state before any script calls into the library.
 */
using LuaInterface;

public class FF_HeroUtilsWrap
{
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback. The suffixed IsDestinyInList
		// names let a script pick one overload directly, while the plain name chooses an overload
		// by argument count.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetSwitchedHeroTroop", GetSwitchedHeroTroop),
			new LuaMethod("GetSwitchedHeroAssist", GetSwitchedHeroAssist),
			new LuaMethod("GetQuickAssist", GetQuickAssist),
			new LuaMethod("IsDestinyInList", IsDestinyInList),
			new LuaMethod("CanHeroFragmentCompose", CanHeroFragmentCompose),
			new LuaMethod("GetHeroRelatedFragment", GetHeroRelatedFragment),
			new LuaMethod("GetDisplayAttrs", GetDisplayAttrs),
			new LuaMethod("GetUpgradableSkillIndex", GetUpgradableSkillIndex),
			new LuaMethod("HasHeroAbleToUpgradeSkill", HasHeroAbleToUpgradeSkill),
			new LuaMethod("GetSkillDataBySlotIndex", GetSkillDataBySlotIndex),
			new LuaMethod("CalSkillLevelUpBonus", CalSkillLevelUpBonus),
			new LuaMethod("FormatStarName", FormatStarName),
			new LuaMethod("GetSkillDesc", GetSkillDesc),
			new LuaMethod("GetSkillLevelupDesc", GetSkillLevelupDesc),
			new LuaMethod("GetSkillComboDesc", GetSkillComboDesc),
			new LuaMethod("GetRelations", GetRelations),
			new LuaMethod("GetSkillBasicDescription", GetSkillBasicDescription),
			new LuaMethod("GetSuperWeaponDescription", GetSuperWeaponDescription),
			new LuaMethod("GetRelationById", GetRelationById),
			new LuaMethod("GetSkillConfById", GetSkillConfById),
			new LuaMethod("IsDestinyInList__Int64_Int64Array_Int64Array", IsDestinyInList__Int64_Int64Array_Int64Array),
			new LuaMethod("IsDestinyInList__Int64_Int64Array", IsDestinyInList__Int64_Int64Array),
			new LuaMethod("New", _CreateFF_HeroUtils),
			new LuaMethod("GetClassType", GetClassType),
		};

		// All entries are published under "FF.HeroUtils", so a name left out of the array above
		// cannot be reached from Lua even though its callback exists.
		LuaScriptMgr.RegisterLib(L, "FF.HeroUtils", regs);
	}

	/// <summary>
	/// Mono needs this attribute on static methods handed to native code as callbacks so they can
	/// be called back under ahead-of-time compilation; every callback here carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_HeroUtils(System.IntPtr L)
	{
		// Calling "New" from Lua raises a Lua error, since HeroUtils is used only through static
		// calls.
		LuaDLL.luaL_error(L, "FF.HeroUtils class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the Type object held in classType, the field at the end of the class, so Lua can
		// get the wrapped .NET type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetSwitchedHeroTroop(System.IntPtr L)
	{
		// Any argument count other than four fails here before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 4);
		// The Lua number is cast to Int32, which truncates toward zero: 3.9 becomes 3 and -3.9
		// becomes -3.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		// Lua arrays in positions 3 and 4 are converted to Int64 arrays and handed in as inputs,
		// unlike GetSwitchedHeroAssist, where the arrays are outputs.
		System.Int64[] arg2 = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 3);
		System.Int64[] arg3 = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 4);
		System.Boolean o = CALTAVIA.HeroUtils.GetSwitchedHeroTroop(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetSwitchedHeroAssist(System.IntPtr L)
	{
		// Four values must be passed, but only positions 1 and 2 are read; the two arrays are out
		// parameters filled by HeroUtils.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		System.Int64[] arg2;
		System.Int64[] arg3;
		// The boolean becomes the first Lua return value, and the two out arrays become the second
		// and third, in the order they are pushed below.
		System.Boolean o = CALTAVIA.HeroUtils.GetSwitchedHeroAssist(arg0, arg1, out arg2, out arg3);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushArray(L, arg2);
		LuaScriptMgr.PushArray(L, arg3);
		return 3;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetQuickAssist(System.IntPtr L)
	{
		// Two values must be passed, yet none are read, because both arrays are out parameters of
		// HeroUtils.GetQuickAssist.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Int64[] arg0;
		System.Int64[] arg1;
		// Lua receives three results in order: the boolean, then arg0, then arg1.
		System.Boolean o = CALTAVIA.HeroUtils.GetQuickAssist(out arg0, out arg1);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushArray(L, arg0);
		LuaScriptMgr.PushArray(L, arg1);
		return 3;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  IsDestinyInList__Int64_Int64Array_Int64Array(System.IntPtr L)
	{
		// Bound only to the three-argument overload, so a call with two arguments fails here
		// instead of falling back.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.Int64[] arg1 = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 2);
		System.Int64[] arg2 = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 3);
		System.Boolean o = CALTAVIA.HeroUtils.IsDestinyInList(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  IsDestinyInList(System.IntPtr L)
	{
		// Unlike the other callbacks, this one does not call CheckArgsCount. It reads the stack
		// size itself and dispatches on it.
		int count = LuaDLL.lua_gettop(L);

		// With two values, it uses the overload without the second array. For example,
		// IsDestinyInList(5, {1,2}) takes this branch.
		if (count == 2)
		{
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int64[] arg1 = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 2);
			System.Boolean o = CALTAVIA.HeroUtils.IsDestinyInList(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int64[] arg1 = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 2);
			System.Int64[] arg2 = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 3);
			System.Boolean o = CALTAVIA.HeroUtils.IsDestinyInList(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any count other than two or three ends with a Lua error naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.HeroUtils.IsDestinyInList");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  IsDestinyInList__Int64_Int64Array(System.IntPtr L)
	{
		// Bound only to the two-argument overload, independent of the count-based dispatch in
		// IsDestinyInList.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
		System.Int64[] arg1 = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 2);
		System.Boolean o = CALTAVIA.HeroUtils.IsDestinyInList(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  CanHeroFragmentCompose(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The first argument must be a .NET object that Lua holds; GetNetObject is given the
		// expected fragment type to convert it.
		CALTAVIA.DataItemHeroFragment arg0 = (CALTAVIA.DataItemHeroFragment)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItemHeroFragment));
		System.Boolean o = CALTAVIA.HeroUtils.CanHeroFragmentCompose(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetHeroRelatedFragment(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.ConfItemHeroFragment o = CALTAVIA.HeroUtils.GetHeroRelatedFragment(arg0);
		// PushObject is used here instead of Push because the result is a reference object rather
		// than a primitive.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetDisplayAttrs(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		CALTAVIA.TempList<CALTAVIA.DataFightAttrForDisplay> o = CALTAVIA.HeroUtils.GetDisplayAttrs(arg0);
		// The TempList result goes back through PushList, the only list push in this file.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetUpgradableSkillIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		// The second argument is read as a Lua boolean and passed through unchanged.
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.Int32 o = CALTAVIA.HeroUtils.GetUpgradableSkillIndex(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  HasHeroAbleToUpgradeSkill(System.IntPtr L)
	{
		// Takes no arguments; the answer comes entirely from HeroUtils.
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.Boolean o = CALTAVIA.HeroUtils.HasHeroAbleToUpgradeSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetSkillDataBySlotIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		// The slot index is truncated to Int32 like the other number arguments, so 1.5 selects
		// slot 1.
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.HeroSkillData o = CALTAVIA.HeroUtils.GetSkillDataBySlotIndex(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  CalSkillLevelUpBonus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		// The bonus list is read as a wrapped .NET List object through GetNetObject, not converted
		// from a Lua table with GetArrayNumber.
		System.Collections.Generic.List<CALTAVIA.ConfBonus> arg1 = (System.Collections.Generic.List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CALTAVIA.ConfBonus>));
		// The HeroUtils call returns nothing, so the callback pushes no values and returns 0.
		CALTAVIA.HeroUtils.CalSkillLevelUpBonus(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  FormatStarName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.String o = CALTAVIA.HeroUtils.FormatStarName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetSkillDesc(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		// Position 2 must hold an object that can be converted to IAttributeProvider; the number
		// arguments on either side are truncated to Int32.
		CALTAVIA.IAttributeProvider arg1 = (CALTAVIA.IAttributeProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.IAttributeProvider));
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 4);
		System.String o = CALTAVIA.HeroUtils.GetSkillDesc(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetSkillLevelupDesc(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.IAttributeProvider arg0 = (CALTAVIA.IAttributeProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.IAttributeProvider));
		// Unlike GetSkillDesc, this method takes the skill as a configuration object instead of a
		// numeric id, with the attribute provider first.
		CALTAVIA.ConfSkill arg1 = (CALTAVIA.ConfSkill)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfSkill));
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 4);
		System.String o = CALTAVIA.HeroUtils.GetSkillLevelupDesc(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetSkillComboDesc(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.IAttributeProvider arg0 = (CALTAVIA.IAttributeProvider)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.IAttributeProvider));
		CALTAVIA.ConfSkill arg1 = (CALTAVIA.ConfSkill)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfSkill));
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// A fifth argument, the combo info object, is read between the level number and the final
		// boolean, so the argument order must match exactly.
		CALTAVIA.SkillComboInfo arg3 = (CALTAVIA.SkillComboInfo)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.SkillComboInfo));
		System.Boolean arg4 = LuaScriptMgr.GetBoolean(L, 5);
		System.String o = CALTAVIA.HeroUtils.GetSkillComboDesc(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetRelations(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.HeroRelationData[] o = CALTAVIA.HeroUtils.GetRelations(arg0, arg1, arg2);
		// The HeroRelationData array returned by HeroUtils goes back to Lua through PushArray as a
		// single return value.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetSkillBasicDescription(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.String o = CALTAVIA.HeroUtils.GetSkillBasicDescription(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetSuperWeaponDescription(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both arguments are truncated to Int32 before HeroUtils receives them.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.String o = CALTAVIA.HeroUtils.GetSuperWeaponDescription(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetRelationById(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.ConfHeroRelation o = CALTAVIA.HeroUtils.GetRelationById(arg0);
		// Like GetSkillConfById below, this looks up a configuration object by a truncated Int32
		// id and pushes it as an object.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int  GetSkillConfById(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.ConfSkill o = CALTAVIA.HeroUtils.GetSkillConfById(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// GetClassType reads this static field, which is set when the class is first used.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.HeroUtils);
}
