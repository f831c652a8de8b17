/*
 * Exposes a CALTAVIA.TrackerMan instance to Lua scripts under the name FF.TrackerMan. Register
 * builds tables of static callbacks, and LuaScriptMgr.RegisterLib binds them to method names and
 * to three delegate-typed fields. Each method callback reads its target from Lua stack slot 1 and
 * checks the total argument count, which includes that target. It then converts the remaining
 * slots to .NET values, calls the matching TrackerMan member, pushes any result back and returns
 * how many values it pushed. Field setters accept either a .NET delegate or a Lua function, and a
 * Lua function is wrapped in a C# delegate so TrackerMan can invoke it later.
 */
using LuaInterface;

/// <summary>
/// The class keeps no per-instance state; every callback receives the Lua state pointer and works
/// only from its stack.
/// </summary>
public class FF_TrackerManWrap
{
	/// <summary>
	/// Cached once and pushed to Lua by GetClassType so scripts can obtain the System.Type of
	/// TrackerMan.
	/// </summary>
	private static System.Type classType = typeof(CALTAVIA.TrackerMan);

	public static void Register(System.IntPtr L)
	{
		// The string in each entry is the name Lua code calls. New maps to the constructor wrapper
		// and GetClassType to the type lookup; the other 19 entries forward to TrackerMan members.
		LuaMethod[] array = new LuaMethod[21]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("BroadCastTrackerStopShowEvent", BroadCastTrackerStopShowEvent),
			new LuaMethod("ShowTrackingTipInfo", ShowTrackingTipInfo),
			new LuaMethod("ShowFarmAwards", ShowFarmAwards),
			new LuaMethod("StartTrack", StartTrack),
			new LuaMethod("StopTrack", StopTrack),
			new LuaMethod("SynSpecificalBonusChanged", SynSpecificalBonusChanged),
			new LuaMethod("StartLevelUpTrack", StartLevelUpTrack),
			new LuaMethod("StopLevelUpTrack", StopLevelUpTrack),
			new LuaMethod("AddHeroToFragment", AddHeroToFragment),
			new LuaMethod("AddFashionHero", AddFashionHero),
			new LuaMethod("IsLevelUp", IsLevelUp),
			new LuaMethod("GetChangedTrackerItems", GetChangedTrackerItems),
			new LuaMethod("GetChangedBonuses", GetChangedBonuses),
			new LuaMethod("GetChangedBonusesForTask", GetChangedBonusesForTask),
			new LuaMethod("GetChangedHeros", GetChangedHeros),
			new LuaMethod("GetFragmentHeros", GetFragmentHeros),
			new LuaMethod("GetChangedHeroFashions", GetChangedHeroFashions),
			new LuaMethod("GetChangedEidolons", GetChangedEidolons),
			new LuaMethod("New", _CreateFF_TrackerMan),
			new LuaMethod("GetClassType", GetClassType)
		};
		// Each field pairs a getter and a setter callback, so Lua reads and writes of these three
		// names route through them rather than through the method table.
		LuaField[] fields = new LuaField[3]
		{
			new LuaField("OnTrackerStopAndShow", get_OnTrackerStopAndShow, set_OnTrackerStopAndShow),
			new LuaField("OnTrackingTipInfoShow", get_OnTrackingTipInfoShow, set_OnTrackingTipInfoShow),
			new LuaField("OnTrackingFarmAwards", get_OnTrackingFarmAwards, set_OnTrackingFarmAwards)
		};
		// Binds both tables under FF.TrackerMan for the TrackerMan type, with Bean<TrackerMan>
		// passed as the final type argument of the registration.
		LuaScriptMgr.RegisterLib(L, "FF.TrackerMan", typeof(CALTAVIA.TrackerMan), array, fields, typeof(CALTAVIA.Bean<CALTAVIA.TrackerMan>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_TrackerMan(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack. New accepts only a bare call, so
		// FF.TrackerMan.New() yields one new object and New(x) raises an error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			CALTAVIA.TrackerMan obj = new CALTAVIA.TrackerMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// luaL_error raises a Lua error and does not return normally, so the trailing return 0
		// only satisfies the C# signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.TrackerMan.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Returning 1 tells Lua that one value, the cached Type, was pushed.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnTrackerStopAndShow(System.IntPtr L)
	{
		// Slot 1 holds the object being indexed. The explicit cast below fails for a .NET object
		// of any other type.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)luaObject;
		// A null target is reported through NilTargetError with the field name, so the Lua error
		// identifies which member was read.
		if (trackerMan == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnTrackerStopAndShow");
		}
		// Pushes whatever delegate is currently stored, which may be one wrapped around a Lua
		// function by the matching setter.
		LuaScriptMgr.Push(L, trackerMan.OnTrackerStopAndShow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnTrackingTipInfoShow(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)luaObject;
		if (trackerMan == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnTrackingTipInfoShow");
		}
		LuaScriptMgr.Push(L, trackerMan.OnTrackingTipInfoShow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnTrackingFarmAwards(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)luaObject;
		if (trackerMan == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnTrackingFarmAwards");
		}
		LuaScriptMgr.Push(L, trackerMan.OnTrackingFarmAwards);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnTrackerStopAndShow(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)luaObject;
		if (trackerMan == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnTrackerStopAndShow");
		}
		// For a field assignment, slot 2 holds the field name and slot 3 the assigned value, so
		// the type check looks at slot 3.
		LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
		if (luaTypes != LuaTypes.LUA_TFUNCTION)
		{
			// Anything that is not a Lua function is fetched as a .NET object of the exact
			// delegate type, so a delegate created on the C# side can be assigned directly.
			trackerMan.OnTrackerStopAndShow = (CALTAVIA.FFAction<CALTAVIA.TrackingType, bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.TrackingType, bool>));
		}
		else
		{
			// The LuaFunction is captured by the closure below, which calls it each time
			// TrackerMan invokes the delegate.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper also captures L, so every invocation pushes its arguments onto the state
			// this setter was called with.
			trackerMan.OnTrackerStopAndShow = delegate(CALTAVIA.TrackingType param0, bool param1)
			{
				// BeginPCall's return value is handed unchanged to PCall and EndPCall, which
				// bracket one protected call of the Lua function.
				int nArgs = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				// The second argument must equal the number of values pushed after BeginPCall. It
				// is 2 here for param0 and param1, and 1 in the single-argument setters below.
				func.PCall(nArgs, 2);
				func.EndPCall(nArgs);
			};
		}
		// Setters push nothing onto the stack, so they return 0 results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnTrackingTipInfoShow(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)luaObject;
		if (trackerMan == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnTrackingTipInfoShow");
		}
		LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
		if (luaTypes != LuaTypes.LUA_TFUNCTION)
		{
			trackerMan.OnTrackingTipInfoShow = (CALTAVIA.FFAction<CALTAVIA.TrackingType>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.TrackingType>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			trackerMan.OnTrackingTipInfoShow = delegate(CALTAVIA.TrackingType param0)
			{
				int nArgs = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(nArgs, 1);
				func.EndPCall(nArgs);
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnTrackingFarmAwards(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)luaObject;
		if (trackerMan == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnTrackingFarmAwards");
		}
		LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
		if (luaTypes != LuaTypes.LUA_TFUNCTION)
		{
			trackerMan.OnTrackingFarmAwards = (CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.FarmAwardsData>>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.FarmAwardsData>>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			trackerMan.OnTrackingFarmAwards = delegate(System.Collections.Generic.List<CALTAVIA.FarmAwardsData> param0)
			{
				int nArgs = func.BeginPCall();
				// The list argument goes through PushList, unlike the scalar arguments pushed by
				// the other two setters.
				LuaScriptMgr.PushList(L, param0);
				func.PCall(nArgs, 1);
				func.EndPCall(nArgs);
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnInit(System.IntPtr L)
	{
		// The count includes the self object in slot 1, so 1 means a call with no extra arguments,
		// as in tracker:OnInit().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads slot 1 as the instance the method is called on; every method
		// wrapper below starts the same way.
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		trackerMan.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BroadCastTrackerStopShowEvent(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		// Lua numbers arrive as double and are truncated to int before the enum cast, so 2.7
		// becomes TrackingType value 2. Numbers outside the enum's defined members are not
		// rejected here.
		CALTAVIA.TrackingType trackingType = (CALTAVIA.TrackingType)(int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is read as a Lua boolean and passed as the second argument.
		bool boolean = LuaScriptMgr.GetBoolean(L, 3);
		trackerMan.BroadCastTrackerStopShowEvent(trackingType, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowTrackingTipInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		CALTAVIA.TrackingType type = (CALTAVIA.TrackingType)(int)LuaScriptMgr.GetNumber(L, 2);
		trackerMan.ShowTrackingTipInfo(type);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowFarmAwards(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		// Slot 2 is fetched as a .NET object of type List<FarmAwardsData>, the same element type
		// that OnTrackingFarmAwards callbacks receive.
		System.Collections.Generic.List<CALTAVIA.FarmAwardsData> farmAwardsDatas = (System.Collections.Generic.List<CALTAVIA.FarmAwardsData>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CALTAVIA.FarmAwardsData>));
		trackerMan.ShowFarmAwards(farmAwardsDatas);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartTrack(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		trackerMan.StartTrack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopTrack(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		trackerMan.StopTrack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SynSpecificalBonusChanged(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		// Both numbers are truncated to int. For example, arguments 3 and 10.9 reach
		// SynSpecificalBonusChanged as 3 and 10.
		int bonusType = (int)LuaScriptMgr.GetNumber(L, 2);
		int bonus = (int)LuaScriptMgr.GetNumber(L, 3);
		trackerMan.SynSpecificalBonusChanged(bonusType, bonus);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartLevelUpTrack(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		trackerMan.StartLevelUpTrack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopLevelUpTrack(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		trackerMan.StopLevelUpTrack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddHeroToFragment(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		// The hero is fetched as a .NET object of type LANRAREL.Realm.GHero.
		LANRAREL.Realm.GHero hero = (LANRAREL.Realm.GHero)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GHero));
		// Fashion entries use the separate AddFashionHero wrapper, which fetches a GHeroFashion
		// instead.
		trackerMan.AddHeroToFragment(hero);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddFashionHero(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		LANRAREL.Realm.GHeroFashion hero = (LANRAREL.Realm.GHeroFashion)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GHeroFashion));
		trackerMan.AddFashionHero(hero);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsLevelUp(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		// The bool is pushed as a Lua boolean, and the 1 returned tells Lua there is one result.
		bool b = trackerMan.IsLevelUp();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChangedTrackerItems(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		// This is the only getter that takes a filter argument. Slot 2 is truncated to a
		// TrackingType, and the items for that type come back as a List<TrackerItem>.
		CALTAVIA.TrackingType trackingType = (CALTAVIA.TrackingType)(int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<CALTAVIA.TrackerMan.TrackerItem> changedTrackerItems = trackerMan.GetChangedTrackerItems(trackingType);
		// PushList hands the whole list to Lua as a single result. The other GetChanged wrappers
		// follow this shape, with no argument beyond self.
		LuaScriptMgr.PushList(L, changedTrackerItems);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChangedBonuses(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		System.Collections.Generic.List<CALTAVIA.ConfBonus> changedBonuses = trackerMan.GetChangedBonuses();
		LuaScriptMgr.PushList(L, changedBonuses);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChangedBonusesForTask(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		System.Collections.Generic.List<CALTAVIA.ConfBonus> changedBonusesForTask = trackerMan.GetChangedBonusesForTask();
		LuaScriptMgr.PushList(L, changedBonusesForTask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChangedHeros(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		System.Collections.Generic.List<long> changedHeros = trackerMan.GetChangedHeros();
		LuaScriptMgr.PushList(L, changedHeros);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFragmentHeros(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		// GetFragmentHeros returns a TempList<int> rather than a List, but it goes through the
		// same PushList call.
		CALTAVIA.TempList<int> fragmentHeros = trackerMan.GetFragmentHeros();
		LuaScriptMgr.PushList(L, fragmentHeros);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChangedHeroFashions(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		System.Collections.Generic.List<int> changedHeroFashions = trackerMan.GetChangedHeroFashions();
		LuaScriptMgr.PushList(L, changedHeroFashions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChangedEidolons(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TrackerMan trackerMan = (CALTAVIA.TrackerMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TrackerMan");
		// Eidolon changes come back as long values, like heroes in GetChangedHeros, while
		// GetChangedHeroFashions returns ints.
		System.Collections.Generic.List<long> changedEidolons = trackerMan.GetChangedEidolons();
		LuaScriptMgr.PushList(L, changedEidolons);
		return 1;
	}
}
