/*
 * Exposes a CALTAVIA.ModuleMan instance to Lua under the library name FF.ModuleMan. Register
 * builds a table of method callbacks and a table of field accessors and passes both to
 * LuaScriptMgr.RegisterLib. Every callback follows the same path: it reads the target object from
 * stack slot 1, converts the remaining Lua values to C# types, calls the matching ModuleMan
 * member, pushes any result, and returns how many values it pushed. Enum parameters arrive as Lua
 * numbers and are truncated to int before the cast, so scripts pass the numeric enum value. The
 * two delegate fields accept either a Lua function, which is wrapped in a C# closure, or an
 * existing .NET delegate.
 */
using LuaInterface;

/// <summary>
/// Holds only static callbacks and one cached Type; all state read or changed lives in the
/// ModuleMan objects that Lua passes in.
/// </summary>
public class FF_ModuleManWrap
{
	/// <summary>
	/// Cached Type that GetClassType hands to Lua, so scripts can get the System.Type of ModuleMan.
	/// </summary>
	private static System.Type classType = typeof(CALTAVIA.ModuleMan);

	/// <summary>
	/// Must run on a Lua state before any script uses FF.ModuleMan. The strings in the two arrays
	/// are the exact keys scripts use, so renaming an entry here changes the Lua-side API without
	/// touching ModuleMan.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Method table mapping each Lua-visible name to a static callback below. "New" maps to
		// _CreateFF_ModuleMan rather than a same-named method, so Lua builds instances with
		// FF.ModuleMan.New().
		LuaMethod[] reg1 = new LuaMethod[]
		{
			new LuaMethod("CheckModuleIsMask", CheckModuleIsMask),
			new LuaMethod("CheckDailyPlayTypeIsMask", CheckDailyPlayTypeIsMask),
			new LuaMethod("CheckTaskIsMask", CheckTaskIsMask),
			new LuaMethod("CheckFortuneIsMask", CheckFortuneIsMask),
			new LuaMethod("CheckWormHoleIsMask", CheckWormHoleIsMask),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("ShowModuleLockedPrompt", ShowModuleLockedPrompt),
			new LuaMethod("GetModuleUnlockedLevel", GetModuleUnlockedLevel),
			new LuaMethod("GetModuleUnlockedDungeonId", GetModuleUnlockedDungeonId),
			new LuaMethod("GetModuleIdByName", GetModuleIdByName),
			new LuaMethod("GetModuleUnlockedVipLevel", GetModuleUnlockedVipLevel),
			new LuaMethod("GetModuleUnlockedFactionLevel", GetModuleUnlockedFactionLevel),
			new LuaMethod("IsModuleUnlocked", IsModuleUnlocked),
			new LuaMethod("IsModuleVisible", IsModuleVisible),
			new LuaMethod("IsLuaModule", IsLuaModule),
			new LuaMethod("NumOfNewIndicator", NumOfNewIndicator),
			new LuaMethod("IfFirstMainFortuneNew", IfFirstMainFortuneNew),
			new LuaMethod("IfFirstMainFortuneForChargeNew", IfFirstMainFortuneForChargeNew),
			new LuaMethod("FormatModuleUnlockPrompt", FormatModuleUnlockPrompt),
			new LuaMethod("FormatModuleUnlockShortPrompt", FormatModuleUnlockShortPrompt),
			new LuaMethod("CheckOpenedModules", CheckOpenedModules),
			new LuaMethod("NewOpenedModules", NewOpenedModules),
			new LuaMethod("IsConditionAchieved", IsConditionAchieved),
			new LuaMethod("GetModuleCondition", GetModuleCondition),
			new LuaMethod("New", _CreateFF_ModuleMan),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Field table: each entry has a getter and a setter. The last five pass null as the
		// setter, so Lua can read those mask values but has no registered way to assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnModuleOpened", get_OnModuleOpened, set_OnModuleOpened),
			new LuaField("OnShowModuleLockedPrompt", get_OnShowModuleLockedPrompt, set_OnShowModuleLockedPrompt),
			new LuaField("horizontalFold", get_horizontalFold, set_horizontalFold),
			new LuaField("IsModuleOpenShowing", get_IsModuleOpenShowing, set_IsModuleOpenShowing),
			new LuaField("EidolonCoupleIsMask", get_EidolonCoupleIsMask, null),
			new LuaField("ChatSpeechIsMask", get_ChatSpeechIsMask, null),
			new LuaField("ChatReportIsMask", get_ChatReportIsMask, null),
			new LuaField("RoleInfoAboutIsMask", get_RoleInfoAboutIsMask, null),
			new LuaField("SummonCoinIsMask", get_SummonCoinIsMask, null),
		};

		// The final argument passes Bean<ModuleMan> as the base type of the registered library.
		LuaScriptMgr.RegisterLib(L, "FF.ModuleMan", typeof(CALTAVIA.ModuleMan), reg1, fields, typeof(CALTAVIA.Bean<CALTAVIA.ModuleMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ModuleMan(System.IntPtr L)
	{
		// Only the zero-argument form is accepted. FF.ModuleMan.New() gives a count of 0 and
		// pushes one new instance; FF.ModuleMan:New() passes the table itself as an argument,
		// making the count 1, which takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ModuleMan obj = new CALTAVIA.ModuleMan();
			// PushObject hands Lua a reference to the new object, and the callback returns 1 for
			// that single value.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else 
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ModuleMan.New");
			// luaL_error raises a Lua error and does not return normally, so this return only
			// gives the path the value C# requires.
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached Type as the single return value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnModuleOpened(System.IntPtr L)
	{
		// Getters read the target from slot 1. A nil target casts to null and is reported through
		// NilTargetError with the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnModuleOpened");
		// The cast to System.Delegate selects the delegate overload of Push for the FFAction
		// value.
		LuaScriptMgr.Push(L, (System.Delegate)obj.OnModuleOpened);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnShowModuleLockedPrompt(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnShowModuleLockedPrompt");
		// Same delegate push as OnModuleOpened, for the callback that takes a string.
		LuaScriptMgr.Push(L, (System.Delegate)obj.OnShowModuleLockedPrompt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalFold(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "horizontalFold");
		// Plain bool values are pushed directly with no conversion.
		LuaScriptMgr.Push(L, obj.horizontalFold);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsModuleOpenShowing(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsModuleOpenShowing");
		LuaScriptMgr.Push(L, obj.IsModuleOpenShowing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonCoupleIsMask(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EidolonCoupleIsMask");
		// The five mask getters from here on share this shape and have no setter counterpart.
		LuaScriptMgr.Push(L, obj.EidolonCoupleIsMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChatSpeechIsMask(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChatSpeechIsMask");
		LuaScriptMgr.Push(L, obj.ChatSpeechIsMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChatReportIsMask(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChatReportIsMask");
		LuaScriptMgr.Push(L, obj.ChatReportIsMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleInfoAboutIsMask(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RoleInfoAboutIsMask");
		LuaScriptMgr.Push(L, obj.RoleInfoAboutIsMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SummonCoinIsMask(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SummonCoinIsMask");
		LuaScriptMgr.Push(L, obj.SummonCoinIsMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnModuleOpened(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnModuleOpened");
		// Setters run on assignment from Lua, so slot 1 holds the target, slot 2 the field name
		// and slot 3 the new value.
		LuaTypes types = LuaDLL.lua_type(L, 3);
		
		// A Lua function is wrapped in a C# closure; any other value is fetched as a .NET object
		// of the delegate type.
		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures func and L, so each later call from C# runs the Lua function on
			// the state this setter was called with.
			obj.OnModuleOpened = (CALTAVIA.ModuleName param0) =>
			{
				// BeginPCall records the stack top and EndPCall receives it back. The enum is
				// boxed as System.Enum for Push, and PCall runs the function with 1 argument.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, (System.Enum)param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			}
;
		}
		else
		{
			// Non-function values are fetched as FFAction<ModuleName> and stored as they are.
			obj.OnModuleOpened = (CALTAVIA.FFAction<CALTAVIA.ModuleName>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.ModuleName>));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnShowModuleLockedPrompt(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnShowModuleLockedPrompt");
		LuaTypes types = LuaDLL.lua_type(L, 3);
		
		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same wrapping as OnModuleOpened, but the single argument pushed is the prompt
			// string.
			obj.OnShowModuleLockedPrompt = (string param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			}
;
		}
		else
		{
			obj.OnShowModuleLockedPrompt = (CALTAVIA.FFAction<System.String>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.String>));
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalFold(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "horizontalFold");
		// Reads the assigned value from slot 3 as a C# bool.
		obj.horizontalFold = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsModuleOpenShowing(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsModuleOpenShowing");
		// Same slot-3 read as horizontalFold; only the target field differs.
		obj.IsModuleOpenShowing = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckModuleIsMask(System.IntPtr L)
	{
		// Method callbacks expect colon calls. The count includes the target, so CheckArgsCount(L,
		// 2) matches obj:CheckModuleIsMask(name) with one real argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf fetches the target from slot 1; the string is the type name used when
		// reporting a bad target.
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		// Lua numbers are doubles, and the int cast truncates toward zero, so 5.9 becomes the
		// ModuleName with value 5. Nothing limits the result to defined enum members.
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckModuleIsMask(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckDailyPlayTypeIsMask(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		// DailyPlayType goes through the same number-to-int-to-enum conversion.
		CALTAVIA.DailyPlayType arg0 = (CALTAVIA.DailyPlayType)(int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckDailyPlayTypeIsMask(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTaskIsMask(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		// The task id is truncated straight to Int32, with no enum step.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckTaskIsMask(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckFortuneIsMask(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		// Same integer truncation as CheckTaskIsMask, passed to the fortune check.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckFortuneIsMask(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckWormHoleIsMask(System.IntPtr L)
	{
		// Three slots: the target and two integers, passed to CheckWormHoleIsMask in stack order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.CheckWormHoleIsMask(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(System.IntPtr L)
	{
		// Only the target is expected. OnInit returns nothing, so the callback pushes nothing and
		// returns 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowModuleLockedPrompt(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		// Void member: nothing is pushed back, so the callback returns 0.
		obj.ShowModuleLockedPrompt(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModuleUnlockedLevel(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		// The second argument passes through as a plain truncated integer alongside the module
		// enum.
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 o = obj.GetModuleUnlockedLevel(arg0, arg1);
		// The int result reaches Lua as a number.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModuleUnlockedDungeonId(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		// One enum argument in, one integer out.
		System.Int32 o = obj.GetModuleUnlockedDungeonId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModuleIdByName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		// Same shape as GetModuleUnlockedDungeonId: the module enum goes in and an integer id
		// comes back.
		System.Int32 o = obj.GetModuleIdByName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModuleUnlockedVipLevel(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// Same enum-plus-integer argument pattern as GetModuleUnlockedLevel.
		System.Int32 o = obj.GetModuleUnlockedVipLevel(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModuleUnlockedFactionLevel(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// Same argument pattern again; only the ModuleMan member called differs.
		System.Int32 o = obj.GetModuleUnlockedFactionLevel(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsModuleUnlocked(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes the bool result from IsModuleUnlocked for the truncated module value.
		bool o = obj.IsModuleUnlocked(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsModuleVisible(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		// Same one-enum, bool-result shape as IsModuleUnlocked.
		bool o = obj.IsModuleVisible(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsLuaModule(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		// Same shape again, asking IsLuaModule about the module.
		bool o = obj.IsLuaModule(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NumOfNewIndicator(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// The enum and an integer go in, and the integer count comes back to Lua.
		System.Int32 o = obj.NumOfNewIndicator(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IfFirstMainFortuneNew(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		// Takes only the target and pushes the bool result.
		bool o = obj.IfFirstMainFortuneNew();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IfFirstMainFortuneForChargeNew(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		// Same target-only, bool-result shape as IfFirstMainFortuneNew.
		bool o = obj.IfFirstMainFortuneForChargeNew();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatModuleUnlockPrompt(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is the bool flag; the formatted string is pushed back as the single result.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		string o = obj.FormatModuleUnlockPrompt(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatModuleUnlockShortPrompt(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		// Same arguments as FormatModuleUnlockPrompt, calling the short variant.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		string o = obj.FormatModuleUnlockShortPrompt(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckOpenedModules(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		// The flag in slot 2 is the only argument, and nothing is returned to Lua.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.CheckOpenedModules(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewOpenedModules(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		System.Collections.Generic.List<CALTAVIA.ModuleName> o = obj.NewOpenedModules();
		// PushList sends the whole List<ModuleName> to Lua as one value, so the callback returns
		// 1.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsConditionAchieved(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		// The condition is not a number: it must be a .NET ConfCondition object already held by
		// Lua, fetched from slot 2 and cast.
		CALTAVIA.ConfAccess.ConfCondition arg0 = (CALTAVIA.ConfAccess.ConfCondition)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfAccess.ConfCondition));
		bool o = obj.IsConditionAchieved(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModuleCondition(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ModuleMan obj = (CALTAVIA.ModuleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ModuleMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfAccess o = obj.GetModuleCondition(arg0);
		// The ConfAccess result is pushed with PushObject, the same call New uses for a fresh
		// ModuleMan.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
