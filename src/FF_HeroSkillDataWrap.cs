/*
 * Exposes HeroSkillData to Lua as FF.HeroSkillData, with three methods, a no-argument constructor
 * and eleven fields. Four fields (Hero, SkillId, UnlockStar, SlotIndex) have setters; the other
 * seven are registered with a null setter and have no set_ callback in this class. Getters and
 * setters take the target from stack slot 1, setters take the new value from slot 3, and methods
 * read arguments from slot 2 onward and push one result. GetUpgradeErrorInfo is registered twice:
 * under its own name, picking an overload by argument count, and under a suffixed name bound to
 * the cost-array overload.
 */
using System;
using LuaInterface;

public class FF_HeroSkillDataWrap
{
	public static void Register(IntPtr L)
	{
		// The suffixed entry lets Lua reach the ConfCost[] overload by name instead of relying on
		// how many arguments it passes.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetLevelUpCosts", GetLevelUpCosts),
			new LuaMethod("GetUpgradeErrorInfo", GetUpgradeErrorInfo),
			new LuaMethod("GetUpgradeErrorInfo__ConfCostArray", GetUpgradeErrorInfo__ConfCostArray),
			new LuaMethod("New", _CreateFF_HeroSkillData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Skill through IsMaxLevel pass null as the setter, so only the first four entries point
		// at set_ callbacks.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Hero", get_Hero, set_Hero),
			new LuaField("SkillId", get_SkillId, set_SkillId),
			new LuaField("UnlockStar", get_UnlockStar, set_UnlockStar),
			new LuaField("SlotIndex", get_SlotIndex, set_SlotIndex),
			new LuaField("Skill", get_Skill, null),
			new LuaField("Type", get_Type, null),
			new LuaField("IsUnlocked", get_IsUnlocked, null),
			new LuaField("IsDestinyActived", get_IsDestinyActived, null),
			new LuaField("SkillLevel", get_SkillLevel, null),
			new LuaField("MaxLevel", get_MaxLevel, null),
			new LuaField("IsMaxLevel", get_IsMaxLevel, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.HeroSkillData", typeof(CALTAVIA.HeroSkillData), regs, fields, typeof(object));
	}

	/// <summary>
	/// Constructs only when the stack is empty; any argument, including an explicit nil, goes to
	/// luaL_error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_HeroSkillData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.HeroSkillData obj = new CALTAVIA.HeroSkillData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.HeroSkillData.New");
			return 0;
		}
	}

	/// <summary>
	/// Cached Type pushed unchanged by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.HeroSkillData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getters share one shape: fetch the object from slot 1, report a null target through
	/// NilTargetError with the field name, then push the value; Hero and Skill go through
	/// PushObject, numbers and booleans through Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Hero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Hero");
		LuaScriptMgr.PushObject(L, obj.Hero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SkillId");
		LuaScriptMgr.Push(L, obj.SkillId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UnlockStar");
		LuaScriptMgr.Push(L, obj.UnlockStar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SlotIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SlotIndex");
		LuaScriptMgr.Push(L, obj.SlotIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Skill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Skill");
		LuaScriptMgr.PushObject(L, obj.Skill);
		return 1;
	}

	/// <summary>
	/// Type is pushed as its int value, so Lua receives a plain number and must compare it with
	/// numbers rather than enum names.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Type");
		LuaScriptMgr.Push(L, (int)obj.Type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUnlocked(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsUnlocked");
		LuaScriptMgr.Push(L, obj.IsUnlocked);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDestinyActived(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsDestinyActived");
		LuaScriptMgr.Push(L, obj.IsDestinyActived);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SkillLevel");
		LuaScriptMgr.Push(L, obj.SkillLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MaxLevel");
		LuaScriptMgr.Push(L, obj.MaxLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsMaxLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsMaxLevel");
		LuaScriptMgr.Push(L, obj.IsMaxLevel);
		return 1;
	}

	/// <summary>
	/// Like every setter here, reads the value from slot 3 after the field key and returns 0
	/// because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Hero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Hero");
		obj.Hero = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SkillId");
		// The int cast truncates toward zero, e.g. 3.9 stores 3 and -1.5 stores -1; the same holds
		// for UnlockStar and SlotIndex.
		obj.SkillId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnlockStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UnlockStar");
		obj.UnlockStar = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SlotIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SlotIndex");
		obj.SlotIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Takes only the object; the returned ConfCost array is pushed with PushArray as a single Lua
	/// value, so the callback returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLevelUpCosts(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroSkillData");
		CALTAVIA.ConfCost[] o = obj.GetLevelUpCosts();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Chooses the overload from the raw stack size, which includes the object: 1 calls the
	/// parameterless overload, 2 reads slot 2 as a ConfCost array and calls the array overload, and
	/// any other count, such as 3, goes to luaL_error. Because lua_gettop counts explicit nils, a
	/// call with nil as the second argument still takes the array branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUpgradeErrorInfo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroSkillData");
			string o = obj.GetUpgradeErrorInfo();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroSkillData");
			CALTAVIA.ConfCost[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCost>(L, 2);
			string o = obj.GetUpgradeErrorInfo(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.HeroSkillData.GetUpgradeErrorInfo");
			return 0;
		}
	}

	/// <summary>
	/// Does the same work as the count == 2 branch of GetUpgradeErrorInfo, but here the count of 2
	/// is checked by CheckArgsCount rather than used to choose a branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUpgradeErrorInfo__ConfCostArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.HeroSkillData obj = (CALTAVIA.HeroSkillData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.HeroSkillData");
		CALTAVIA.ConfCost[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCost>(L, 2);
		string o = obj.GetUpgradeErrorInfo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
