/*
 * Exposes CALTAVIA.FightPowerMan to Lua as the library "FF.FightPowerMan": Register builds tables
 * of methods and read-only fields and passes them to LuaScriptMgr.RegisterLib. Most wrappers
 * follow one path: check the Lua stack size, read the target object from slot 1, convert the
 * remaining slots to .NET types, call the instance method, push any result, and return the number
 * of values pushed. FindSkillMaxFactor and FindSkillCurrentFactor have overloads, so each gets a
 * dispatcher that chooses by argument count and types, plus suffixed entries that call one
 * overload directly. Register must run on a Lua state before scripts there can reach any of these
 * functions.
 */
using LuaInterface;

public class FF_FightPowerManWrap
{
	public static void Register(System.IntPtr L)
	{
		// Each Lua name maps to one static wrapper below. The plain overloaded names go to
		// dispatchers. The "__ObjectArray", "__Int32" and "__Int32_Object" names call a single
		// overload and skip the type test. "New" maps to the constructor wrapper.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", new LuaInterface.LuaCSFunction(OnInit)),
			new LuaMethod("Dye", new LuaInterface.LuaCSFunction(Dye)),
			new LuaMethod("CheckFightPower", new LuaInterface.LuaCSFunction(CheckFightPower)),
			new LuaMethod("PostAttributeMessage", new LuaInterface.LuaCSFunction(PostAttributeMessage)),
			new LuaMethod("RefreshEqupmentsAt", new LuaInterface.LuaCSFunction(RefreshEqupmentsAt)),
			new LuaMethod("RefreshTreasuresAt", new LuaInterface.LuaCSFunction(RefreshTreasuresAt)),
			new LuaMethod("RefreshGemsAt", new LuaInterface.LuaCSFunction(RefreshGemsAt)),
			new LuaMethod("PostSkillLevelMessage", new LuaInterface.LuaCSFunction(PostSkillLevelMessage)),
			new LuaMethod("PostWearablesSkillAttributeFactors", new LuaInterface.LuaCSFunction(PostWearablesSkillAttributeFactors)),
			new LuaMethod("PostCaptainSkillAttributeFactor", new LuaInterface.LuaCSFunction(PostCaptainSkillAttributeFactor)),
			new LuaMethod("PostMainHeroCaptainSkillAttributeFactors", new LuaInterface.LuaCSFunction(PostMainHeroCaptainSkillAttributeFactors)),
			new LuaMethod("PostEidolonCoupleSkill", new LuaInterface.LuaCSFunction(PostEidolonCoupleSkill)),
			new LuaMethod("PostHeroAugiteChanged", new LuaInterface.LuaCSFunction(PostHeroAugiteChanged)),
			new LuaMethod("SetHeroSkillAttibuteFactor", new LuaInterface.LuaCSFunction(SetHeroSkillAttibuteFactor)),
			new LuaMethod("FindSkillMaxFactor", new LuaInterface.LuaCSFunction(FindSkillMaxFactor)),
			new LuaMethod("FindSkillCurrentFactor", new LuaInterface.LuaCSFunction(FindSkillCurrentFactor)),
			new LuaMethod("PostDeckChangeMessage", new LuaInterface.LuaCSFunction(PostDeckChangeMessage)),
			new LuaMethod("FindSkillMaxFactor__ObjectArray", new LuaInterface.LuaCSFunction(FindSkillMaxFactor__ObjectArray)),
			new LuaMethod("FindSkillMaxFactor__Int32", new LuaInterface.LuaCSFunction(FindSkillMaxFactor__Int32)),
			new LuaMethod("FindSkillCurrentFactor__ObjectArray", new LuaInterface.LuaCSFunction(FindSkillCurrentFactor__ObjectArray)),
			new LuaMethod("FindSkillCurrentFactor__Int32", new LuaInterface.LuaCSFunction(FindSkillCurrentFactor__Int32)),
			new LuaMethod("FindSkillCurrentFactor__Int32_Object", new LuaInterface.LuaCSFunction(FindSkillCurrentFactor__Int32_Object)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateFF_FightPowerMan)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		// Every field has a getter and a null setter, so Lua can read these values but not assign
		// them. TroopLength and AssistsLength read static members, while FightPower reads from an
		// instance.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TroopLength", new LuaInterface.LuaCSFunction(get_TroopLength), null),
			new LuaField("AssistsLength", new LuaInterface.LuaCSFunction(get_AssistsLength), null),
			new LuaField("FightPower", new LuaInterface.LuaCSFunction(get_FightPower), null),
		};

		// Binds the tables under the dotted name "FF.FightPowerMan" for the FightPowerMan type.
		// The last argument is the Bean<FightPowerMan> type.
		LuaScriptMgr.RegisterLib(L, "FF.FightPowerMan", typeof(CALTAVIA.FightPowerMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.FightPowerMan>));
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFF_FightPowerMan(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.FightPowerMan obj = new CALTAVIA.FightPowerMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error rather than returning normally. The return 0 after it
		// keeps the method's int contract.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.FightPowerMan.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TroopLength(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.FightPowerMan.TroopLength);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AssistsLength(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.FightPowerMan.AssistsLength);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FightPower(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FightPower");
		LuaScriptMgr.Push(L, obj.FightPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnInit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Dye(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.FFColor o = obj.Dye(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckFightPower(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.CheckFightPower(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PostAttributeMessage(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		CALTAVIA.AttributeMessage arg0 = (CALTAVIA.AttributeMessage)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.AttributeMessage));
		obj.PostAttributeMessage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshEqupmentsAt(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RefreshEqupmentsAt(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshTreasuresAt(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RefreshTreasuresAt(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshGemsAt(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RefreshGemsAt(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PostSkillLevelMessage(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		obj.PostSkillLevelMessage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PostWearablesSkillAttributeFactors(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.PostWearablesSkillAttributeFactors(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PostCaptainSkillAttributeFactor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		CALTAVIA.DataCaptain arg0 = (CALTAVIA.DataCaptain)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataCaptain));
		obj.PostCaptainSkillAttributeFactor(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PostMainHeroCaptainSkillAttributeFactors(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		obj.PostMainHeroCaptainSkillAttributeFactors();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PostEidolonCoupleSkill(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		obj.PostEidolonCoupleSkill();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PostHeroAugiteChanged(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		obj.PostHeroAugiteChanged(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetHeroSkillAttibuteFactor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
		System.Double arg2 = (double)LuaScriptMgr.GetNumber(L, 4);
		obj.SetHeroSkillAttibuteFactor(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindSkillMaxFactor__ObjectArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Object[] arg0 = LuaScriptMgr.GetArrayObject<System.Object>(L, 2);
		System.Double o = obj.FindSkillMaxFactor(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindSkillMaxFactor(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FightPowerMan), typeof(System.Int32)))
		{
			CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
			// CheckTypes has already confirmed slot 2, so lua_tonumber reads it directly instead
			// of the checked GetNumber.
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			System.Double o = obj.FindSkillMaxFactor(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FightPowerMan), typeof(System.Object[])))
		{
			CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
			System.Object[] arg0 = LuaScriptMgr.GetArrayObject<System.Object>(L, 2);
			System.Double o = obj.FindSkillMaxFactor(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.FightPowerMan.FindSkillMaxFactor");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindSkillMaxFactor__Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Double o = obj.FindSkillMaxFactor(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindSkillCurrentFactor__ObjectArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Object[] arg0 = LuaScriptMgr.GetArrayObject<System.Object>(L, 2);
		System.Double o = obj.FindSkillCurrentFactor(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindSkillCurrentFactor(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FightPowerMan), typeof(System.Int32)))
		{
			CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			System.Double o = obj.FindSkillCurrentFactor(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FightPowerMan), typeof(System.Object[])))
		{
			CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
			System.Object[] arg0 = LuaScriptMgr.GetArrayObject<System.Object>(L, 2);
			System.Double o = obj.FindSkillCurrentFactor(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// GetVarObject accepts any Lua value in slot 3 and hands it over as a plain object.
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			System.Double o = obj.FindSkillCurrentFactor(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.FightPowerMan.FindSkillCurrentFactor");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindSkillCurrentFactor__Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Double o = obj.FindSkillCurrentFactor(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindSkillCurrentFactor__Int32_Object(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		System.Double o = obj.FindSkillCurrentFactor(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PostDeckChangeMessage(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.FightPowerMan obj = (CALTAVIA.FightPowerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FightPowerMan");
		// Each list is fetched with GetNetObject against IList<long>, so all four arguments must
		// be .NET list objects of that interface.
		System.Collections.Generic.IList<System.Int64> arg0 = (System.Collections.Generic.IList<System.Int64>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<System.Int64>));
		System.Collections.Generic.IList<System.Int64> arg1 = (System.Collections.Generic.IList<System.Int64>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IList<System.Int64>));
		System.Collections.Generic.IList<System.Int64> arg2 = (System.Collections.Generic.IList<System.Int64>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.IList<System.Int64>));
		System.Collections.Generic.IList<System.Int64> arg3 = (System.Collections.Generic.IList<System.Int64>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Generic.IList<System.Int64>));
		obj.PostDeckChangeMessage(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// The cached Type that GetClassType returns to Lua.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.FightPowerMan);
}
