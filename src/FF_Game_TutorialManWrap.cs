/*
 * Exposes a TutorialMan object to Lua scripts under the name FF.Game.TutorialMan. Register builds
 * two tables, one of named callbacks and one of property getter and setter pairs, and passes both
 * to LuaScriptMgr.RegisterLib. Each callback follows the Lua C-function convention: it reads its
 * arguments from the stack of state L and returns how many results it pushed. Instance members
 * take the TutorialMan from slot 1 and property setters take the new value from slot 3, while
 * members that are static on TutorialMan skip the self slot. A Lua function assigned to a delegate
 * property is wrapped in a C# delegate that calls back into Lua each time it fires.
 */
using System;
using CALTAVIA;
using CALTAVIA.Game;
using LuaInterface;

/// <summary>
/// Only static members are declared here. Apart from the cached classType, each call works solely
/// on the Lua stack it is given.
/// </summary>
public class FF_Game_TutorialManWrap
{
	/// <summary>
	/// Run this on a Lua state before any script uses FF.Game.TutorialMan. Only the names listed in
	/// regs and fields are bound here, so a TutorialMan member that is missing from both lists is
	/// not wired up by this method.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Maps each script-visible name to its callback. Two overloaded C# methods appear more
		// than once: HasTutorialsGoing and GetBounds choose an overload at call time from the
		// arguments, while HasTutorialsGoing__Int32 and the two GetBounds__ names each bind
		// exactly one overload. New maps to the constructor wrapper and GetClassType to the cached
		// Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetTutorialForbidMainTownJump", SetTutorialForbidMainTownJump),
			new LuaMethod("SetNowShowGroupModule", SetNowShowGroupModule),
			new LuaMethod("MainTownButtonCannotJumpOut", MainTownButtonCannotJumpOut),
			new LuaMethod("HasTutorialsGoing", HasTutorialsGoing),
			new LuaMethod("HasForceTutorialGoing", HasForceTutorialGoing),
			new LuaMethod("CurrentTutorialInfo", CurrentTutorialInfo),
			new LuaMethod("CurrentTutorialUnforcedTaskInfo", CurrentTutorialUnforcedTaskInfo),
			new LuaMethod("TriggerFactionReinforceUIEvent", TriggerFactionReinforceUIEvent),
			new LuaMethod("TriggerWorldBossUIEvent", TriggerWorldBossUIEvent),
			new LuaMethod("TriggerTopTournamentUIEvent", TriggerTopTournamentUIEvent),
			new LuaMethod("TriggerTournamentEntryUIEvent", TriggerTournamentEntryUIEvent),
			new LuaMethod("TriggerTopAreanUIEvent", TriggerTopAreanUIEvent),
			new LuaMethod("TriggerTopAreanVSUIEvent", TriggerTopAreanVSUIEvent),
			new LuaMethod("TriggerTeamRandomDungeonUIEvent", TriggerTeamRandomDungeonUIEvent),
			new LuaMethod("TriggerPetUIEvent", TriggerPetUIEvent),
			new LuaMethod("TriggerServerBattleUIEvent", TriggerServerBattleUIEvent),
			new LuaMethod("TriggerHeroPotentialUIEvent", TriggerHeroPotentialUIEvent),
			new LuaMethod("TriggerWillCrossServerUIEvent", TriggerWillCrossServerUIEvent),
			new LuaMethod("TriggerCrossedServerUIEvent", TriggerCrossedServerUIEvent),
			new LuaMethod("TriggerStockFundUIEvent", TriggerStockFundUIEvent),
			new LuaMethod("TriggerGalleryUIEvent", TriggerGalleryUIEvent),
			new LuaMethod("TriggerOathUIEvent", TriggerOathUIEvent),
			new LuaMethod("TriggerHomeLandWishBottleUIEvent", TriggerHomeLandWishBottleUIEvent),
			new LuaMethod("TriggerHomeLandTrainingUIEvent", TriggerHomeLandTrainingUIEvent),
			new LuaMethod("TriggerHomeLandDecorationCenterUIEvent", TriggerHomeLandDecorationCenterUIEvent),
			new LuaMethod("TriggerHomeLandBuildingLevelUpUIEvent", TriggerHomeLandBuildingLevelUpUIEvent),
			new LuaMethod("TriggerHomeLandBuildingSeedPackageUIEvent", TriggerHomeLandBuildingSeedPackageUIEvent),
			new LuaMethod("TriggerAugiteUIEvent", TriggerAugiteUIEvent),
			new LuaMethod("TriggerExtraUIEvent", TriggerExtraUIEvent),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("TriggerModuleUnlockEffect", TriggerModuleUnlockEffect),
			new LuaMethod("UIConditionNotSatisfiedForMainTownTutorial", UIConditionNotSatisfiedForMainTownTutorial),
			new LuaMethod("CheckTutorialStepUIConditionSatisfied", CheckTutorialStepUIConditionSatisfied),
			new LuaMethod("CheckTutorialExternalUIEnvironmentSatisfied", CheckTutorialExternalUIEnvironmentSatisfied),
			new LuaMethod("CheckTriggerTutorialForAutoPopTool", CheckTriggerTutorialForAutoPopTool),
			new LuaMethod("SetTutorialForceUILocked", SetTutorialForceUILocked),
			new LuaMethod("LogNowTutorialLockedInfo", LogNowTutorialLockedInfo),
			new LuaMethod("NeedHideEidolonSkillIconOnShow", NeedHideEidolonSkillIconOnShow),
			new LuaMethod("NeedHideSwitchPartnerIconOnShow", NeedHideSwitchPartnerIconOnShow),
			new LuaMethod("NeedHideAutoFightOnShow", NeedHideAutoFightOnShow),
			new LuaMethod("IsTutorialFinished", IsTutorialFinished),
			new LuaMethod("IsBigAnimationPlaying", IsBigAnimationPlaying),
			new LuaMethod("CompleteAllSystemTutorials", CompleteAllSystemTutorials),
			new LuaMethod("ConsoleDropNowTutorial", ConsoleDropNowTutorial),
			new LuaMethod("LetTutorialUnfinished", LetTutorialUnfinished),
			new LuaMethod("ConsoleForbidOrOpenAllTutorials", ConsoleForbidOrOpenAllTutorials),
			new LuaMethod("ConsoleForbidOrOpenFightTutorials", ConsoleForbidOrOpenFightTutorials),
			new LuaMethod("TryCheckTutorialConfigMaskForceUnSame", TryCheckTutorialConfigMaskForceUnSame),
			new LuaMethod("TryCheckTutorialConfigFirstEnterFirstStepBeAtOnce", TryCheckTutorialConfigFirstEnterFirstStepBeAtOnce),
			new LuaMethod("TryDropUnForcedGoingTutorial", TryDropUnForcedGoingTutorial),
			new LuaMethod("OnConsoleTutorialCompleteNeedCheck", OnConsoleTutorialCompleteNeedCheck),
			new LuaMethod("ForceTriggerTutorial", ForceTriggerTutorial),
			new LuaMethod("CheckAndForceUIEventTriggerTutorial", CheckAndForceUIEventTriggerTutorial),
			new LuaMethod("CheckAndForceSpecialTriggerTutorial", CheckAndForceSpecialTriggerTutorial),
			new LuaMethod("TryTriggerAnyMainTownTutorial", TryTriggerAnyMainTownTutorial),
			new LuaMethod("TryTriggerAnyTutorial", TryTriggerAnyTutorial),
			new LuaMethod("OnMainTownUIHide", OnMainTownUIHide),
			new LuaMethod("TryTriggerAnyWaitUIEventTutorialStep", TryTriggerAnyWaitUIEventTutorialStep),
			new LuaMethod("TryFinishSpecialTutorialStep", TryFinishSpecialTutorialStep),
			new LuaMethod("DropSpecialTutorialStep", DropSpecialTutorialStep),
			new LuaMethod("SetTutorialFinishedAndCommit", SetTutorialFinishedAndCommit),
			new LuaMethod("GetBounds", GetBounds),
			new LuaMethod("OnSignInFinish", OnSignInFinish),
			new LuaMethod("HasTutorialsGoing__Int32", HasTutorialsGoing__Int32),
			new LuaMethod("GetBounds__Transform_Boolean_Boolean", GetBounds__Transform_Boolean_Boolean),
			new LuaMethod("GetBounds__IEnumerable_1_Boolean_Boolean", GetBounds__IEnumerable_1_Boolean_Boolean),
			new LuaMethod("New", _CreateFF_Game_TutorialMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter. Getters take the target object from slot 1 and
		// return one value. Setters read the value from slot 3, because a Lua assignment obj.Field
		// = v passes the object, then the key, then the value. OnSignInFinished is static on
		// TutorialMan, so its accessors never read the object slot.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TutorialStart", get_TutorialStart, set_TutorialStart),
			new LuaField("TutorialFinish", get_TutorialFinish, set_TutorialFinish),
			new LuaField("OnTutorialLockSecondEvent", get_OnTutorialLockSecondEvent, set_OnTutorialLockSecondEvent),
			new LuaField("goingTutorialStep", get_goingTutorialStep, set_goingTutorialStep),
			new LuaField("nowShowGroupModule", get_nowShowGroupModule, set_nowShowGroupModule),
			new LuaField("OnSignInFinished", get_OnSignInFinished, set_OnSignInFinished),
			new LuaField("TroopSwitchParam", get_TroopSwitchParam, set_TroopSwitchParam),
			new LuaField("ForbidMenuGroupAnyWhereClick", get_ForbidMenuGroupAnyWhereClick, set_ForbidMenuGroupAnyWhereClick),
			new LuaField("IsNowTutorialUnForced", get_IsNowTutorialUnForced, set_IsNowTutorialUnForced),
			new LuaField("ForbidKickUnForcedTutorial", get_ForbidKickUnForcedTutorial, set_ForbidKickUnForcedTutorial),
			new LuaField("NeedCheckUnforcedTaskTutorialUnused", get_NeedCheckUnforcedTaskTutorialUnused, set_NeedCheckUnforcedTaskTutorialUnused),
			new LuaField("CheckUnusedRelatedTaskId", get_CheckUnusedRelatedTaskId, set_CheckUnusedRelatedTaskId),
			new LuaField("ESCDialogOpening", get_ESCDialogOpening, set_ESCDialogOpening),
			new LuaField("TutorialForbidMainTownJump", get_TutorialForbidMainTownJump, set_TutorialForbidMainTownJump),
		};

		// Binds both tables and the TutorialMan type under the dotted library name, passing
		// Bean<TutorialMan> as the final type argument.
		LuaScriptMgr.RegisterLib(L, "FF.Game.TutorialMan", typeof(TutorialMan), regs, fields, typeof(Bean<TutorialMan>));
	}

	/// <summary>
	/// Accepts only a call with no arguments. FF.Game.TutorialMan.New() gives a count of 0 and
	/// pushes one new instance. The colon form, called on an existing object, passes that object as
	/// an argument, so the count becomes 1 and the error branch runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_TutorialMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			TutorialMan obj = new TutorialMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error rather than returning normally. The return statement
			// after it is still required for the C# method to compile.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.TutorialMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Ignores any arguments and pushes the single Type object cached in classType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The value in slot 1 is cast to TutorialMan. A nil casts to null, which reaches the check
	/// below, while an object of another type makes the cast throw InvalidCastException before the
	/// check runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TutorialStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		// NilTargetError receives the member name, so the report says which property was read on a
		// nil target. The same check recurs in every instance accessor below.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "TutorialStart");

		LuaScriptMgr.Push(L, obj.TutorialStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TutorialFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "TutorialFinish");

		LuaScriptMgr.Push(L, obj.TutorialFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnTutorialLockSecondEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnTutorialLockSecondEvent");

		LuaScriptMgr.Push(L, obj.OnTutorialLockSecondEvent);
		return 1;
	}

	/// <summary>
	/// Uses PushObject, the same call the constructor wrapper uses for a new instance, so Lua
	/// receives the ConfTutorialStep object itself as a reference.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_goingTutorialStep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "goingTutorialStep");

		LuaScriptMgr.PushObject(L, obj.goingTutorialStep);
		return 1;
	}

	/// <summary>
	/// Lua sees the enum only as its integer value. set_nowShowGroupModule casts a number back to
	/// ModuleName, so reading a member and writing back the same number restores that member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nowShowGroupModule(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "nowShowGroupModule");

		LuaScriptMgr.Push(L, (int)obj.nowShowGroupModule);
		return 1;
	}

	/// <summary>
	/// The property is static on TutorialMan, so no target object is read or checked and the stored
	/// delegate is pushed directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnSignInFinished(IntPtr L)
	{
		LuaScriptMgr.Push(L, TutorialMan.OnSignInFinished);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopSwitchParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "TroopSwitchParam");

		LuaScriptMgr.Push(L, obj.TroopSwitchParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ForbidMenuGroupAnyWhereClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ForbidMenuGroupAnyWhereClick");

		LuaScriptMgr.Push(L, obj.ForbidMenuGroupAnyWhereClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNowTutorialUnForced(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsNowTutorialUnForced");

		LuaScriptMgr.Push(L, obj.IsNowTutorialUnForced);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ForbidKickUnForcedTutorial(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ForbidKickUnForcedTutorial");

		LuaScriptMgr.Push(L, obj.ForbidKickUnForcedTutorial);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedCheckUnforcedTaskTutorialUnused(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "NeedCheckUnforcedTaskTutorialUnused");

		LuaScriptMgr.Push(L, obj.NeedCheckUnforcedTaskTutorialUnused);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CheckUnusedRelatedTaskId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CheckUnusedRelatedTaskId");

		LuaScriptMgr.Push(L, obj.CheckUnusedRelatedTaskId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ESCDialogOpening(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ESCDialogOpening");

		LuaScriptMgr.Push(L, obj.ESCDialogOpening);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TutorialForbidMainTownJump(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "TutorialForbidMainTownJump");

		LuaScriptMgr.Push(L, obj.TutorialForbidMainTownJump);
		return 1;
	}

	/// <summary>
	/// Assignment replaces whatever delegate was stored, because it uses = and does not combine
	/// with a previous handler. Assigning from Lua therefore drops any handler set earlier, whether
	/// from C# or from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TutorialStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "TutorialStart");

		// The Lua type of the value in slot 3 decides how it is stored. A Lua function is wrapped
		// in a new delegate, and any other value must already be a C# object of the delegate type.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // GetNetObject is given the exact delegate type FFAction<object,TutorialEventArgs>,
			 // and its result is cast to that type.
			 obj.TutorialStart = (FFAction<object,TutorialEventArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(FFAction<object,TutorialEventArgs>));
		}
		else
		{
			// The wrapper captures func and this L. Each time the delegate fires, BeginPCall
			// records the stack top, and the sender is pushed with PushVarObject, which takes a
			// value of any type. The event args are pushed with PushObject, PCall runs the
			// function with those 2 arguments, and EndPCall restores the stack to the recorded
			// top.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.TutorialStart = (object param0, TutorialEventArgs param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	/// <summary>
	/// Same scheme as set_TutorialStart, applied to the finish delegate. The Lua function again
	/// receives the sender and the TutorialEventArgs as its two arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TutorialFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "TutorialFinish");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.TutorialFinish = (FFAction<object,TutorialEventArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(FFAction<object,TutorialEventArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.TutorialFinish = (object param0, TutorialEventArgs param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	/// <summary>
	/// The delegate type here is the parameterless FFAction. A wrapped Lua function is simply
	/// invoked through func.Call() with no arguments, without the BeginPCall and EndPCall stack
	/// bookkeeping used by the two-argument handlers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnTutorialLockSecondEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnTutorialLockSecondEvent");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnTutorialLockSecondEvent = (FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnTutorialLockSecondEvent = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	/// <summary>
	/// Slot 3 is fetched as a ConfTutorialStep object and cast to that type. No number or string
	/// conversion is attempted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_goingTutorialStep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "goingTutorialStep");

		obj.goingTutorialStep = (ConfTutorialStep)LuaScriptMgr.GetNetObject(L, 3, typeof(ConfTutorialStep));
		return 0;
	}

	/// <summary>
	/// Casting a number to an enum in C# keeps any integer. A value that matches no named
	/// ModuleName member is stored as is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_nowShowGroupModule(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "nowShowGroupModule");

		obj.nowShowGroupModule = (ModuleName)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// This setter is static but still reads slot 3, because Lua passes the table and the key ahead
	/// of the assigned value even when no instance is involved.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnSignInFinished(IntPtr L)
	{
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 TutorialMan.OnSignInFinished = (FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			TutorialMan.OnSignInFinished = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	/// <summary>
	/// The double from Lua is truncated toward zero by the int cast: 2.7 is stored as 2 and -2.7 as
	/// -2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TroopSwitchParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "TroopSwitchParam");

		obj.TroopSwitchParam = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// This and the boolean setters that follow convert slot 3 with LuaScriptMgr.GetBoolean before
	/// assigning it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ForbidMenuGroupAnyWhereClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ForbidMenuGroupAnyWhereClick");

		obj.ForbidMenuGroupAnyWhereClick = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsNowTutorialUnForced(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsNowTutorialUnForced");

		obj.IsNowTutorialUnForced = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ForbidKickUnForcedTutorial(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ForbidKickUnForcedTutorial");

		obj.ForbidKickUnForcedTutorial = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NeedCheckUnforcedTaskTutorialUnused(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "NeedCheckUnforcedTaskTutorialUnused");

		obj.NeedCheckUnforcedTaskTutorialUnused = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Truncated toward zero like TroopSwitchParam, so a script passing 12.9 stores 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CheckUnusedRelatedTaskId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CheckUnusedRelatedTaskId");

		obj.CheckUnusedRelatedTaskId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ESCDialogOpening(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ESCDialogOpening");

		obj.ESCDialogOpening = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TutorialForbidMainTownJump(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TutorialMan obj = (TutorialMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "TutorialForbidMainTownJump");

		obj.TutorialForbidMainTownJump = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Expects exactly three stack values: self, a boolean and a string, as in
	/// tm:SetTutorialForbidMainTownJump(true, s). Unlike the TutorialForbidMainTownJump property
	/// setter, this passes the string argument along with the flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTutorialForbidMainTownJump(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetTutorialForbidMainTownJump(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Takes a ModuleEntrance object from slot 2. This differs from the nowShowGroupModule property
	/// setter, which takes a number and casts it to ModuleName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNowShowGroupModule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		ModuleEntrance arg0 = (ModuleEntrance)LuaScriptMgr.GetNetObject(L, 2, typeof(ModuleEntrance));
		obj.SetNowShowGroupModule(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only self and pushes the boolean result, so the callback returns one value to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MainTownButtonCannotJumpOut(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean o = obj.MainTownButtonCannotJumpOut();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Chooses the overload from the stack count, which includes self. tm:HasTutorialsGoing() gives
	/// 1 and calls the parameterless overload, tm:HasTutorialsGoing(7) gives 2 and calls the int
	/// overload, and any other count raises an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasTutorialsGoing(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
			System.Boolean o = obj.HasTutorialsGoing();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Boolean o = obj.HasTutorialsGoing(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.TutorialMan.HasTutorialsGoing");
			return 0;
		}
	}

	/// <summary>
	/// Takes only self and returns one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasForceTutorialGoing(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean o = obj.HasForceTutorialGoing();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Binds the int overload directly, so CheckArgsCount rejects any call that does not pass
	/// exactly self and one number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasTutorialsGoing__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.HasTutorialsGoing(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the string returned by TutorialMan as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CurrentTutorialInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.String o = obj.CurrentTutorialInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CurrentTutorialUnforcedTaskInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.String o = obj.CurrentTutorialUnforcedTaskInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Accepts only self, calls the matching TutorialMan method and returns nothing to Lua. Every
	/// parameterless Trigger…UIEvent wrapper below, through TriggerAugiteUIEvent, has this same
	/// shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerFactionReinforceUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerFactionReinforceUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerWorldBossUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerWorldBossUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerTopTournamentUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerTopTournamentUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerTournamentEntryUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerTournamentEntryUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerTopAreanUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerTopAreanUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerTopAreanVSUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerTopAreanVSUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerTeamRandomDungeonUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerTeamRandomDungeonUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerPetUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerPetUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerServerBattleUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerServerBattleUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerHeroPotentialUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerHeroPotentialUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerWillCrossServerUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerWillCrossServerUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerCrossedServerUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerCrossedServerUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerStockFundUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerStockFundUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerGalleryUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerGalleryUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerOathUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerOathUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerHomeLandWishBottleUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerHomeLandWishBottleUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerHomeLandTrainingUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerHomeLandTrainingUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerHomeLandDecorationCenterUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerHomeLandDecorationCenterUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerHomeLandBuildingLevelUpUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerHomeLandBuildingLevelUpUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerHomeLandBuildingSeedPackageUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerHomeLandBuildingSeedPackageUIEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerAugiteUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TriggerAugiteUIEvent();
		return 0;
	}

	/// <summary>
	/// The only Trigger…UIEvent wrapper that takes an argument: a number in slot 2, truncated to
	/// int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerExtraUIEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.TriggerExtraUIEvent(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only self and forwards to TutorialMan.OnInit with no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.OnInit();
		return 0;
	}

	/// <summary>
	/// Reads a Vector3 from slot 2 through LuaScriptMgr.GetVector3 and forwards it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TriggerModuleUnlockEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.TriggerModuleUnlockEffect(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only self and pushes one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIConditionNotSatisfiedForMainTownTutorial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean o = obj.UIConditionNotSatisfiedForMainTownTutorial();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The number in slot 2 is cast to WindowID, so any integer passes through even if it matches
	/// no named member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTutorialStepUIConditionSatisfied(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		WindowID arg0 = (WindowID)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.CheckTutorialStepUIConditionSatisfied(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTutorialExternalUIEnvironmentSatisfied(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean o = obj.CheckTutorialExternalUIEnvironmentSatisfied();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and returns the boolean produced by TutorialMan.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTriggerTutorialForAutoPopTool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean o = obj.CheckTriggerTutorialForAutoPopTool();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards one boolean read from slot 2. Nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTutorialForceUILocked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetTutorialForceUILocked(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards the string in slot 2 and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogNowTutorialLockedInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.LogNowTutorialLockedInfo(arg0);
		return 0;
	}

	/// <summary>
	/// This wrapper and the next two have the same shape: self only, one boolean pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NeedHideEidolonSkillIconOnShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean o = obj.NeedHideEidolonSkillIconOnShow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NeedHideSwitchPartnerIconOnShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean o = obj.NeedHideSwitchPartnerIconOnShow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NeedHideAutoFightOnShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean o = obj.NeedHideAutoFightOnShow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The tutorial id comes from slot 2 truncated to int, so 5.0 and 5.9 both ask about tutorial
	/// 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsTutorialFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.IsTutorialFinished(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsBigAnimationPlaying(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean o = obj.IsBigAnimationPlaying();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompleteAllSystemTutorials(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.CompleteAllSystemTutorials();
		return 0;
	}

	/// <summary>
	/// Reads the boolean flag from slot 2 and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConsoleDropNowTutorial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ConsoleDropNowTutorial(arg0);
		return 0;
	}

	/// <summary>
	/// The id in slot 2 is truncated to int before being forwarded.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LetTutorialUnfinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.LetTutorialUnfinished(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards the boolean in slot 2. ConsoleForbidOrOpenFightTutorials below has the same
	/// signature.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConsoleForbidOrOpenAllTutorials(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ConsoleForbidOrOpenAllTutorials(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConsoleForbidOrOpenFightTutorials(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ConsoleForbidOrOpenFightTutorials(arg0);
		return 0;
	}

	/// <summary>
	/// This wrapper and the three after it take only self and return no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryCheckTutorialConfigMaskForceUnSame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TryCheckTutorialConfigMaskForceUnSame();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryCheckTutorialConfigFirstEnterFirstStepBeAtOnce(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TryCheckTutorialConfigFirstEnterFirstStepBeAtOnce();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryDropUnForcedGoingTutorial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TryDropUnForcedGoingTutorial();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnConsoleTutorialCompleteNeedCheck(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.OnConsoleTutorialCompleteNeedCheck();
		return 0;
	}

	/// <summary>
	/// Argument order matters: slot 2 must be the numeric id and slot 3 the boolean, as in
	/// tm:ForceTriggerTutorial(12, true).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForceTriggerTutorial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ForceTriggerTutorial(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Slot 2 is cast to TutorialTriggerUIEvent without checking that the number names a member,
	/// and the boolean result is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckAndForceUIEventTriggerTutorial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		TutorialTriggerUIEvent arg0 = (TutorialTriggerUIEvent)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.CheckAndForceUIEventTriggerTutorial(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both numbers are truncated to int and forwarded in stack order. The C# method's result, if
	/// it has one, is not pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckAndForceSpecialTriggerTutorial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CheckAndForceSpecialTriggerTutorial(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Takes only self and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryTriggerAnyMainTownTutorial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.TryTriggerAnyMainTownTutorial();
		return 0;
	}

	/// <summary>
	/// Needs four stack values: self, a number cast to TutorialTrigger, then two numbers truncated
	/// to int, forwarded in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryTriggerAnyTutorial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		TutorialTrigger arg0 = (TutorialTrigger)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.TryTriggerAnyTutorial(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Takes only self and forwards the call with no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMainTownUIHide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		obj.OnMainTownUIHide();
		return 0;
	}

	/// <summary>
	/// Forwards the string from slot 2 and pushes the boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryTriggerAnyWaitUIEventTutorialStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Boolean o = obj.TryTriggerAnyWaitUIEventTutorialStep(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Four values are expected: self, two ints and a boolean, passed on in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryFinishSpecialTutorialStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.TryFinishSpecialTutorialStep(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// Takes self and two numbers truncated to int, and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DropSpecialTutorialStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DropSpecialTutorialStep(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Forwards one truncated int id and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTutorialFinishedAndCommit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TutorialMan obj = (TutorialMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.TutorialMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetTutorialFinishedAndCommit(arg0);
		return 0;
	}

	/// <summary>
	/// GetBounds is static, so slot 1 holds the Transform itself and not a TutorialMan, and scripts
	/// call it with the dot form. This entry always binds the single-Transform overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBounds__Transform_Boolean_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
		UnityEngine.Bounds o = TutorialMan.GetBounds(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Picks a static GetBounds overload at call time by inspecting the types of the three
	/// arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBounds(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The IEnumerable<Transform> test runs first, so a value in slot 1 that passes it goes to
		// the collection overload, even if it would also pass the Transform test below.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.IEnumerable<UnityEngine.Transform>), typeof(System.Boolean), typeof(System.Boolean)))
		{
			System.Collections.Generic.IEnumerable<UnityEngine.Transform> arg0 = (System.Collections.Generic.IEnumerable<UnityEngine.Transform>)LuaScriptMgr.GetLuaObject(L, 1);
			// lua_toboolean applies Lua truthiness: only nil and false give false. A script
			// passing 0 therefore gets true, which differs from the GetBoolean conversion used by
			// the fixed GetBounds__ entries.
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			bool arg2 = LuaDLL.lua_toboolean(L, 3);
			UnityEngine.Bounds o = TutorialMan.GetBounds(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(System.Boolean), typeof(System.Boolean)))
		{
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			bool arg2 = LuaDLL.lua_toboolean(L, 3);
			UnityEngine.Bounds o = TutorialMan.GetBounds(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached when the count is not 3 or when slot 1 matches neither accepted type.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.TutorialMan.GetBounds");
			return 0;
		}
	}

	/// <summary>
	/// Binds the collection overload directly. Slot 1 is fetched with GetNetObject using the
	/// IEnumerable&lt;Transform&gt; type, and exactly three stack values are required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBounds__IEnumerable_1_Boolean_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.IEnumerable<UnityEngine.Transform> arg0 = (System.Collections.Generic.IEnumerable<UnityEngine.Transform>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IEnumerable<UnityEngine.Transform>));
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
		UnityEngine.Bounds o = TutorialMan.GetBounds(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static with a required count of 0, so it must be called as
	/// FF.Game.TutorialMan.OnSignInFinish(). The colon form adds an object argument and fails the
	/// count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSignInFinish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		TutorialMan.OnSignInFinish();
		return 0;
	}
    
	/// <summary>
	/// Cached Type returned by GetClassType. As a static field initializer, it is set before the
	/// field is first read.
	/// </summary>
	static Type classType = typeof(TutorialMan);
}
