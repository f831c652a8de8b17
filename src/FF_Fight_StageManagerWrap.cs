/*
 * Exposes the fight stage manager class to Lua scripts. Register builds a table of named method
 * callbacks and a table of field getters and setters, then hands both to LuaScriptMgr under the
 * Lua name FF.Fight.StageManager. Each callback reads its arguments from the Lua stack, calls the
 * matching member of the C# class, and pushes any result back. Instance methods take the manager
 * from stack index 1, so Lua calls them with colon syntax, while the static position helpers take
 * their first real argument from index 1 and are called with dot syntax. Every callback returns
 * how many values it left on the Lua stack, as the Lua C API requires.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks, the cached classType and an empty constructor, so the class keeps
/// no per-instance state and a Register call for a given Lua state is all the setup it needs.
/// </summary>
public class FF_Fight_StageManagerWrap
{
	/// <summary>
	/// Computed once for the process and pushed by GetClassType, so Lua can get the reflected Type
	/// without a typeof at each request.
	/// </summary>
	private static Type classType = typeof(CALTAVIA.Fight.StageManager);

	/// <summary>
	/// Call once for each Lua state L before scripts use FF.Fight.StageManager. The string in each
	/// LuaMethod is the name scripts call, so changing a string changes the Lua API even when the
	/// C# callback stays the same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The explicit length must equal the number of initializer entries or the code does not
		// compile, so adding or removing an entry also means changing 60. Overloaded C# methods
		// get two entries: one that picks the overload by argument count (IsCoopBattle) and a
		// fixed-arity one with the __DungeonPlayType suffix.
		LuaMethod[] array = new LuaMethod[60]
		{
			new LuaMethod("SetCore", SetCore),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("SetStageDeltaTime", SetStageDeltaTime),
			new LuaMethod("Tick", Tick),
			new LuaMethod("CreateStage", CreateStage),
			new LuaMethod("IsPVE", IsPVE),
			new LuaMethod("IsCanSkip", IsCanSkip),
			new LuaMethod("IsCrystalTransport", IsCrystalTransport),
			new LuaMethod("IsPVP", IsPVP),
			new LuaMethod("IsServerBattle", IsServerBattle),
			new LuaMethod("IsTopTournamet", IsTopTournamet),
			new LuaMethod("IsPeakPVP", IsPeakPVP),
			new LuaMethod("IsStripped", IsStripped),
			new LuaMethod("IsAdaptiveAttributeStage", IsAdaptiveAttributeStage),
			new LuaMethod("IsTower", IsTower),
			new LuaMethod("IsTripleRoomFight", IsTripleRoomFight),
			new LuaMethod("IsPeakFight", IsPeakFight),
			new LuaMethod("IsRandomTripleTeam", IsRandomTripleTeam),
			new LuaMethod("IsFarm", IsFarm),
			new LuaMethod("IsEnemyInvasion", IsEnemyInvasion),
			new LuaMethod("IsFactionRoutine", IsFactionRoutine),
			new LuaMethod("CanPauseDungeon", CanPauseDungeon),
			new LuaMethod("IsCoopBattle", IsCoopBattle),
			new LuaMethod("IsTeamCoopBattle", IsTeamCoopBattle),
			new LuaMethod("IsCanAccelerate", IsCanAccelerate),
			new LuaMethod("IsCoopBossBattle", IsCoopBossBattle),
			new LuaMethod("IsBattleStage", IsBattleStage),
			new LuaMethod("IsBattleStart", IsBattleStart),
			new LuaMethod("IsShowStatistic", IsShowStatistic),
			new LuaMethod("GetPlayType", GetPlayType),
			new LuaMethod("IsWorldBossBattle", IsWorldBossBattle),
			new LuaMethod("GetStageInitialFightStatus", GetStageInitialFightStatus),
			new LuaMethod("ActiveStageAchievements", ActiveStageAchievements),
			new LuaMethod("InactiveStageAchievements", InactiveStageAchievements),
			new LuaMethod("SetStageComplete", SetStageComplete),
			new LuaMethod("NotifyBattleComplete", NotifyBattleComplete),
			new LuaMethod("NotifyBattleRealComplete", NotifyBattleRealComplete),
			new LuaMethod("MoveHostHeroToEndAnimPostion", MoveHostHeroToEndAnimPostion),
			new LuaMethod("Init", Init),
			new LuaMethod("UnInit", UnInit),
			new LuaMethod("IsShowDestiny", IsShowDestiny),
			new LuaMethod("IsNewbieDungeon", IsNewbieDungeon),
			new LuaMethod("InitDungeonRepress", InitDungeonRepress),
			new LuaMethod("InitDungeonLevelRepress", InitDungeonLevelRepress),
			new LuaMethod("InitDungeonFightPowerRepress", InitDungeonFightPowerRepress),
			new LuaMethod("ApplyPeakPVPFightPowerSuppress", ApplyPeakPVPFightPowerSuppress),
			new LuaMethod("InitDynamicInfo", InitDynamicInfo),
			new LuaMethod("IsCanCastEidolon", IsCanCastEidolon),
			new LuaMethod("GetReachablePositionNoOnGround", GetReachablePositionNoOnGround),
			new LuaMethod("GetReachablePosition", GetReachablePosition),
			new LuaMethod("GetReachablePositionForCharacter", GetReachablePositionForCharacter),
			new LuaMethod("IsReachable", IsReachable),
			new LuaMethod("GetCharacterPositionOnGround", GetCharacterPositionOnGround),
			new LuaMethod("GetCharacterPositionOnGroundWithHit", GetCharacterPositionOnGroundWithHit),
			new LuaMethod("IsCoopBattle__DungeonPlayType", IsCoopBattle__DungeonPlayType),
			new LuaMethod("IsCanAccelerate__DungeonPlayType", IsCanAccelerate__DungeonPlayType),
			new LuaMethod("IsBattleStage__DungeonPlayType", IsBattleStage__DungeonPlayType),
			new LuaMethod("IsShowStatistic__DungeonPlayType", IsShowStatistic__DungeonPlayType),
			new LuaMethod("New", _CreateFF_Fight_StageManager),
			new LuaMethod("GetClassType", GetClassType)
		};
		// Each LuaField pairs a getter with an optional setter. A null setter, as for Instance,
		// HasFinished, CurrentStageID or time, makes the field read-only from Lua. As with the
		// method table, the declared length 19 must match the number of entries.
		LuaField[] array2 = new LuaField[19]
		{
			new LuaField("CharacterControllerSkinWidth", get_CharacterControllerSkinWidth, null),
			new LuaField("OnBattleComplete", get_OnBattleComplete, set_OnBattleComplete),
			new LuaField("IsFirstComplete", get_IsFirstComplete, set_IsFirstComplete),
			new LuaField("Instance", get_Instance, null),
			new LuaField("HasFinished", get_HasFinished, null),
			new LuaField("IsInCutSceneAnim", get_IsInCutSceneAnim, set_IsInCutSceneAnim),
			new LuaField("CurrentAccelerateIndex", get_CurrentAccelerateIndex, set_CurrentAccelerateIndex),
			new LuaField("CurrentFootStepEvent", get_CurrentFootStepEvent, null),
			new LuaField("CurrentAudioMeta", get_CurrentAudioMeta, null),
			new LuaField("CurrentDungeonID", get_CurrentDungeonID, null),
			new LuaField("CurrentDungeonTemplate", get_CurrentDungeonTemplate, null),
			new LuaField("CurrentStageID", get_CurrentStageID, null),
			new LuaField("CurrentStageProgressRate", get_CurrentStageProgressRate, set_CurrentStageProgressRate),
			new LuaField("PVPHealRate", get_PVPHealRate, null),
			new LuaField("CurrentStage", get_CurrentStage, set_CurrentStage),
			new LuaField("CurrentStageData", get_CurrentStageData, null),
			new LuaField("CurrentStageTemplate", get_CurrentStageTemplate, null),
			new LuaField("time", get_time, null),
			new LuaField("deltaTime", get_deltaTime, null)
		};
		// Publishes both tables under the dotted Lua name, which differs from the C# namespace
		// CALTAVIA.Fight. The GetNetObjectSelf calls below pass this same FF.Fight.StageManager
		// string, so a rename here must be mirrored there.
		LuaScriptMgr.RegisterLib(L, "FF.Fight.StageManager", typeof(CALTAVIA.Fight.StageManager), array, array2, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as a callback that native Lua code may invoke,
	/// which ahead-of-time compiled Mono targets require for methods passed to native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Fight_StageManager(IntPtr L)
	{
		// Only a bare constructor call is accepted. StageManager.New() leaves 0 values on the
		// stack and creates a manager. A colon call, StageManager:New(), puts the class table at
		// index 1, gives 1 and falls through to the error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			CALTAVIA.Fight.StageManager o = new CALTAVIA.Fight.StageManager();
			// Returning 1 tells Lua that exactly one result, the new manager, was pushed.
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// luaL_error raises a Lua error that carries this message back to the calling script.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Fight.StageManager.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Reads no arguments and ignores any it is given. The cached Type is the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CharacterControllerSkinWidth(IntPtr L)
	{
		// Pushes the literal 0.05 and reads neither the stack nor any StageManager member, so the
		// value Lua sees changes only by editing this line.
		LuaScriptMgr.Push(L, 0.05f);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnBattleComplete(IntPtr L)
	{
		// Getter layout: the target object sits at stack index 1, and GetLuaObject fetches the C#
		// object stored there.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast. A null target passes it and is reported by the check below, which names
		// the field. A non-null object of another type makes the cast throw InvalidCastException
		// before the check runs.
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnBattleComplete");
		}
		// Pushes whatever delegate is stored, which may be the wrapper that set_OnBattleComplete
		// built around a Lua function.
		LuaScriptMgr.Push(L, stageManager.OnBattleComplete);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsFirstComplete(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsFirstComplete");
		}
		// IsFirstComplete is also writable through set_IsFirstComplete, which reads a boolean from
		// index 3.
		LuaScriptMgr.Push(L, stageManager.IsFirstComplete);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		// Instance is static, so no target is read from the stack. StageManager.Instance works
		// without a receiver, and the value is pushed with PushObject like the other object-valued
		// fields.
		LuaScriptMgr.PushObject(L, CALTAVIA.Fight.StageManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasFinished(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "HasFinished");
		}
		// Read-only from Lua: its LuaField entry registers no setter.
		LuaScriptMgr.Push(L, stageManager.HasFinished);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsInCutSceneAnim(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsInCutSceneAnim");
		}
		// Paired with set_IsInCutSceneAnim, which writes the flag from the boolean at index 3.
		LuaScriptMgr.Push(L, stageManager.IsInCutSceneAnim);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentAccelerateIndex(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentAccelerateIndex");
		}
		// Paired with set_CurrentAccelerateIndex, which truncates the incoming Lua number to int
		// before storing it.
		LuaScriptMgr.Push(L, stageManager.CurrentAccelerateIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentFootStepEvent(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentFootStepEvent");
		}
		LuaScriptMgr.Push(L, stageManager.CurrentFootStepEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentAudioMeta(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentAudioMeta");
		}
		// Object-valued fields such as this one, the dungeon template and the stage objects go
		// through PushObject. Simple values go through Push.
		LuaScriptMgr.PushObject(L, stageManager.CurrentAudioMeta);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentDungeonID(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentDungeonID");
		}
		// CurrentDungeonID and CurrentStageID have no setters in the field table, so Lua can only
		// read them.
		LuaScriptMgr.Push(L, stageManager.CurrentDungeonID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentDungeonTemplate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentDungeonTemplate");
		}
		LuaScriptMgr.PushObject(L, stageManager.CurrentDungeonTemplate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentStageID(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentStageID");
		}
		LuaScriptMgr.Push(L, stageManager.CurrentStageID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentStageProgressRate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentStageProgressRate");
		}
		// Writable: set_CurrentStageProgressRate narrows the incoming Lua number to float.
		LuaScriptMgr.Push(L, stageManager.CurrentStageProgressRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PVPHealRate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "PVPHealRate");
		}
		// PVPHealRate is read-only here; its LuaField entry has a null setter.
		LuaScriptMgr.Push(L, stageManager.PVPHealRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentStage(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentStage");
		}
		// CurrentStage can also be replaced from Lua through set_CurrentStage, which asks
		// GetNetObject for a Stage.
		LuaScriptMgr.PushObject(L, stageManager.CurrentStage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentStageData(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentStageData");
		}
		LuaScriptMgr.PushObject(L, stageManager.CurrentStageData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentStageTemplate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentStageTemplate");
		}
		LuaScriptMgr.PushObject(L, stageManager.CurrentStageTemplate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_time(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "time");
		}
		// time and deltaTime have no setters, so Lua reads them as obj.time and obj.deltaTime and
		// cannot assign them.
		LuaScriptMgr.Push(L, stageManager.time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_deltaTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "deltaTime");
		}
		LuaScriptMgr.Push(L, stageManager.deltaTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnBattleComplete(IntPtr L)
	{
		// Setter layout: the target is at index 1 and the new value at index 3. Index 2 is never
		// read by any setter in this class.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnBattleComplete");
		}
		// Branches on the Lua type of the incoming value. A Lua function needs a C# delegate built
		// around it, and any other value is handed to GetNetObject as an Action<bool, bool>.
		LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
		if (luaTypes != LuaTypes.LUA_TFUNCTION)
		{
			// Covers a value that is already a .NET delegate of the exact Action<bool, bool> type.
			// What GetNetObject yields for nil or other types is decided inside LuaScriptMgr.
			stageManager.OnBattleComplete = (Action<bool, bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<bool, bool>));
		}
		else
		{
			// The LuaFunction reference is captured by the delegate below, so it stays reachable
			// as long as OnBattleComplete holds that delegate.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Each invocation calls back into Lua on the captured state L. BeginPCall returns a
			// top marker, the two flags are pushed as arguments, PCall runs the function with 2
			// arguments, and EndPCall receives the same marker. For example,
			// OnBattleComplete(true, false) calls the Lua function with true and false, and the
			// delegate returns nothing, as Action requires.
			stageManager.OnBattleComplete = delegate(bool param0, bool param1)
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}
		// A setter pushes nothing, so it returns 0.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsFirstComplete(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsFirstComplete");
		}
		// Assigns straight to the manager. A non-boolean value is converted or rejected by
		// GetBoolean, not here.
		stageManager.IsFirstComplete = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsInCutSceneAnim(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "IsInCutSceneAnim");
		}
		stageManager.IsInCutSceneAnim = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurrentAccelerateIndex(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentAccelerateIndex");
		}
		// The Lua number is a double, and the int cast truncates toward zero: 2.9 is stored as 2
		// and -1.5 as -1.
		stageManager.CurrentAccelerateIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurrentStageProgressRate(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentStageProgressRate");
		}
		// The double is narrowed to float, so a value such as 0.1 is stored only to float
		// precision.
		stageManager.CurrentStageProgressRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurrentStage(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)luaObject;
		if (stageManager == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurrentStage");
		}
		// GetNetObject is asked for a Stage, and the cast then requires the result to be a Stage
		// or null.
		stageManager.CurrentStage = (CALTAVIA.Fight.Stage)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Fight.Stage));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCore(IntPtr L)
	{
		// Method layout: CheckArgsCount counts the receiver, so sm:SetCore(core) leaves two
		// values. A dot call without the receiver, or an extra argument, fails the check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf fetches the receiver from index 1, passing the registered Lua name for
		// this class.
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		CALTAVIA.Fight.FightCore core = (CALTAVIA.Fight.FightCore)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.FightCore));
		// Returns 0 because SetCore gives Lua nothing back.
		stageManager.SetCore(core);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		// Only the receiver is expected: sm:Dispose() leaves one stack value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		stageManager.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetStageDeltaTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// The multiplier arrives as a Lua double and is narrowed to float before SetStageDeltaTime
		// receives it.
		float nTMult = (float)LuaScriptMgr.GetNumber(L, 2);
		stageManager.SetStageDeltaTime(nTMult);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Tick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// For sm:Tick(0.033) the stack holds the manager and 0.033, and that value, as a float, is
		// passed to Tick.
		float dt = (float)LuaScriptMgr.GetNumber(L, 2);
		stageManager.Tick(dt);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateStage(IntPtr L)
	{
		// Three values: the receiver, the stage ID and the fight level type.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// Both numbers are truncated to int, so sm:CreateStage(1001.7, 2) passes the same stage ID
		// as sm:CreateStage(1001, 2).
		int stageID = (int)LuaScriptMgr.GetNumber(L, 2);
		int fightLevelType = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Fight.Stage o = stageManager.CreateStage(stageID, fightLevelType);
		// The newly created Stage is pushed as the single result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsPVE(IntPtr L)
	{
		// The parameterless predicates below share this shape: exactly one stack value (the
		// receiver) and one boolean result pushed back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsPVE();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsCanSkip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsCanSkip();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsCrystalTransport(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsCrystalTransport();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsPVP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// IsPVE and IsPVP are separate manager calls, and this wrapper does not derive either one
		// from the other.
		bool b = stageManager.IsPVP();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsServerBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsServerBattle();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsTopTournamet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsTopTournamet();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsPeakPVP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsPeakPVP();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsStripped(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsStripped();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsAdaptiveAttributeStage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsAdaptiveAttributeStage();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsTower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsTower();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsTripleRoomFight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsTripleRoomFight();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsPeakFight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsPeakFight();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsRandomTripleTeam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsRandomTripleTeam();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsFarm(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsFarm();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsEnemyInvasion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsEnemyInvasion();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsFactionRoutine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsFactionRoutine();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CanPauseDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// Same one-value shape as the Is… predicates, returning the manager's answer as a boolean.
		bool b = stageManager.CanPauseDungeon();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsCoopBattle__DungeonPlayType(IntPtr L)
	{
		// Fixed-arity variant registered as IsCoopBattle__DungeonPlayType. It always needs the
		// receiver and a play type, while the IsCoopBattle entry also accepts the receiver alone.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// The play type comes from Lua as a number and is cast straight to the enum, which drops
		// any fraction. C# enum casts accept any underlying value, so a number that names no
		// defined member still reaches IsCoopBattle.
		CALTAVIA.DungeonPlayType dungeonPlayType = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
		bool b = stageManager.IsCoopBattle(dungeonPlayType);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsCoopBattle(IntPtr L)
	{
		// Dispatches on stack size, which includes the receiver. sm:IsCoopBattle() gives 1 and
		// calls the parameterless overload. sm:IsCoopBattle(t) gives 2 and calls the
		// DungeonPlayType overload. Any other count raises an error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 1)
		{
			CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
			bool b = stageManager.IsCoopBattle();
			LuaScriptMgr.Push(L, b);
			return 1;
		}
		if (count == 2)
		{
			CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
			CALTAVIA.DungeonPlayType dungeonPlayType = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
			bool b = stageManager.IsCoopBattle(dungeonPlayType);
			LuaScriptMgr.Push(L, b);
			return 1;
		}
		// Reached for zero values or three and more, such as a dot call with no receiver or an
		// extra trailing argument.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Fight.StageManager.IsCoopBattle");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsTeamCoopBattle(IntPtr L)
	{
		// Unlike IsCoopBattle, this has only the parameterless form, so a play-type argument fails
		// CheckArgsCount.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsTeamCoopBattle();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsCanAccelerate(IntPtr L)
	{
		// Same count-based dispatch as IsCoopBattle: 1 value asks about the current state, and 2
		// values pass a play type to the overload.
		int count = LuaDLL.lua_gettop(L);
		if (count == 1)
		{
			CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
			bool b = stageManager.IsCanAccelerate();
			LuaScriptMgr.Push(L, b);
			return 1;
		}
		if (count == 2)
		{
			CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
			CALTAVIA.DungeonPlayType dungeonPlayType = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
			bool b = stageManager.IsCanAccelerate(dungeonPlayType);
			LuaScriptMgr.Push(L, b);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Fight.StageManager.IsCanAccelerate");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsCanAccelerate__DungeonPlayType(IntPtr L)
	{
		// Fixed two-value form. Calling it with only the receiver fails CheckArgsCount instead of
		// falling back to the parameterless overload.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		CALTAVIA.DungeonPlayType dungeonPlayType = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
		bool b = stageManager.IsCanAccelerate(dungeonPlayType);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsCoopBossBattle(IntPtr L)
	{
		// Parameterless only; the field table has no play-type variant for this predicate.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsCoopBossBattle();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsBattleStage(IntPtr L)
	{
		// Same count-based dispatch as IsCoopBattle and IsCanAccelerate, choosing between the two
		// IsBattleStage overloads.
		int count = LuaDLL.lua_gettop(L);
		if (count == 1)
		{
			CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
			bool b = stageManager.IsBattleStage();
			LuaScriptMgr.Push(L, b);
			return 1;
		}
		if (count == 2)
		{
			CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
			CALTAVIA.DungeonPlayType dungeonPlayType = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
			bool b = stageManager.IsBattleStage(dungeonPlayType);
			LuaScriptMgr.Push(L, b);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Fight.StageManager.IsBattleStage");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsBattleStart(IntPtr L)
	{
		// Parameterless only, unlike IsBattleStage, which also has a play-type overload.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsBattleStart();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsBattleStage__DungeonPlayType(IntPtr L)
	{
		// Fixed two-value variant of IsBattleStage; the play type is truncated and cast to the
		// enum as in the other __DungeonPlayType entries.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		CALTAVIA.DungeonPlayType dungeonPlayType = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
		bool b = stageManager.IsBattleStage(dungeonPlayType);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsShowStatistic(IntPtr L)
	{
		// Count-based dispatch between the two IsShowStatistic overloads, with an error for any
		// count other than 1 or 2.
		int count = LuaDLL.lua_gettop(L);
		if (count == 1)
		{
			CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
			bool b = stageManager.IsShowStatistic();
			LuaScriptMgr.Push(L, b);
			return 1;
		}
		if (count == 2)
		{
			CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
			CALTAVIA.DungeonPlayType dungeonPlayType = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
			bool b = stageManager.IsShowStatistic(dungeonPlayType);
			LuaScriptMgr.Push(L, b);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Fight.StageManager.IsShowStatistic");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsShowStatistic__DungeonPlayType(IntPtr L)
	{
		// Fixed two-value variant; it calls the same DungeonPlayType overload as the count-2
		// branch of IsShowStatistic.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		CALTAVIA.DungeonPlayType dungeonPlayType = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
		bool b = stageManager.IsShowStatistic(dungeonPlayType);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPlayType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// The result is the same enum type that the two-argument overloads and the
		// __DungeonPlayType entries take as their second argument.
		CALTAVIA.DungeonPlayType playType = stageManager.GetPlayType();
		LuaScriptMgr.Push(L, playType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsWorldBossBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsWorldBossBattle();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStageInitialFightStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// The manager's initial fight status for the stage is pushed as the single result.
		CALTAVIA.FightStatus stageInitialFightStatus = stageManager.GetStageInitialFightStatus();
		LuaScriptMgr.Push(L, stageInitialFightStatus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ActiveStageAchievements(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// Action methods such as this one return 0: they act on the manager and push nothing.
		stageManager.ActiveStageAchievements();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InactiveStageAchievements(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// Counterpart of ActiveStageAchievements, exposed as its own Lua entry with the same
		// one-value shape.
		stageManager.InactiveStageAchievements();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetStageComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// Takes only the receiver. Any flags such as IsFirstComplete or HasFinished are read
		// through the field accessors, not returned here.
		stageManager.SetStageComplete();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int NotifyBattleComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// The flags are read in order: index 2 is the host-hero-win flag and index 3 the fast-mode
		// flag, so sm:NotifyBattleComplete(true, false) reports a win without fast mode.
		bool isHostHeroWin = LuaScriptMgr.GetBoolean(L, 2);
		bool fastMode = LuaScriptMgr.GetBoolean(L, 3);
		stageManager.NotifyBattleComplete(isHostHeroWin, fastMode);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int NotifyBattleRealComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// Same argument order as NotifyBattleComplete, but a separate Lua entry that calls a
		// different manager method.
		bool isHostHeroWin = LuaScriptMgr.GetBoolean(L, 2);
		bool fastMode = LuaScriptMgr.GetBoolean(L, 3);
		stageManager.NotifyBattleRealComplete(isHostHeroWin, fastMode);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MoveHostHeroToEndAnimPostion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		stageManager.MoveHostHeroToEndAnimPostion();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// Init and UnInit are separate entries, and each only forwards the call. This wrapper
		// imposes no pairing or order between them.
		stageManager.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		stageManager.UnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsShowDestiny(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsShowDestiny();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsNewbieDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		bool b = stageManager.IsNewbieDungeon();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitDungeonRepress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// The three repress initialisers below each take only the receiver, and this wrapper
		// imposes no order on them.
		stageManager.InitDungeonRepress();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitDungeonLevelRepress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		stageManager.InitDungeonLevelRepress();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitDungeonFightPowerRepress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		stageManager.InitDungeonFightPowerRepress();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ApplyPeakPVPFightPowerSuppress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// One-value action like the repress initialisers, forwarding to
		// ApplyPeakPVPFightPowerSuppress with no arguments.
		stageManager.ApplyPeakPVPFightPowerSuppress();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitDynamicInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// Forwards with no arguments and pushes nothing back.
		stageManager.InitDynamicInfo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsCanCastEidolon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Fight.StageManager stageManager = (CALTAVIA.Fight.StageManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Fight.StageManager");
		// Boolean predicate with the usual one-value shape.
		bool b = stageManager.IsCanCastEidolon();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetReachablePositionNoOnGround(IntPtr L)
	{
		// Static helper with no receiver, so the call must use dot syntax:
		// StageManager.GetReachablePositionNoOnGround(pos, dir, step, r). A colon call would put
		// the class table at index 1, leave five values and fail CheckArgsCount(4).
		LuaScriptMgr.CheckArgsCount(L, 4);
		// GetNetObject is asked for FFVector3 at indices 1 and 2. The step length and radius
		// follow as Lua numbers narrowed to float.
		CALTAVIA.FFVector3 position = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 direction = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float stepLength = (float)LuaScriptMgr.GetNumber(L, 3);
		float radius = (float)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.FFVector3 reachablePositionNoOnGround = CALTAVIA.Fight.StageManager.GetReachablePositionNoOnGround(position, direction, stepLength, radius);
		// FFVector3 results from these static helpers are pushed with PushValue rather than
		// PushObject.
		LuaScriptMgr.PushValue(L, reachablePositionNoOnGround);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetReachablePosition(IntPtr L)
	{
		// Same four-value layout as GetReachablePositionNoOnGround: origin, direction, step length
		// and radius, with dot-call syntax.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.FFVector3 originPos = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 direction = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float stepLength = (float)LuaScriptMgr.GetNumber(L, 3);
		float radius = (float)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.FFVector3 reachablePosition = CALTAVIA.Fight.StageManager.GetReachablePosition(originPos, direction, stepLength, radius);
		LuaScriptMgr.PushValue(L, reachablePosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetReachablePositionForCharacter(IntPtr L)
	{
		// The argument handling is the same as in GetReachablePosition; only the StageManager
		// method called differs.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.FFVector3 originPos = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 direction = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float stepLength = (float)LuaScriptMgr.GetNumber(L, 3);
		float radius = (float)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.FFVector3 reachablePositionForCharacter = CALTAVIA.Fight.StageManager.GetReachablePositionForCharacter(originPos, direction, stepLength, radius);
		LuaScriptMgr.PushValue(L, reachablePositionForCharacter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsReachable(IntPtr L)
	{
		// Three values: origin, target and radius. The answer is a single boolean, and like the
		// position helpers this is a static call.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.FFVector3 originPos = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 targetPos = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float radius = (float)LuaScriptMgr.GetNumber(L, 3);
		bool b = CALTAVIA.Fight.StageManager.IsReachable(originPos, targetPos, radius);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCharacterPositionOnGround(IntPtr L)
	{
		// Two values: a world position and a radius narrowed to float. The on-ground position is
		// the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 fromWorldPos = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		float radius = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.FFVector3 characterPositionOnGround = CALTAVIA.Fight.StageManager.GetCharacterPositionOnGround(fromWorldPos, radius);
		LuaScriptMgr.PushValue(L, characterPositionOnGround);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCharacterPositionOnGroundWithHit(IntPtr L)
	{
		// Three stack values are required, but only indices 1 and 3 are read. Slot 2 matches the
		// position of the out parameter in the C# signature.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.FFVector3 fromWorldPos = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		float radius = (float)LuaScriptMgr.GetNumber(L, 3);
		bool isHit;
		// isHit is set through the out parameter and handed back to Lua as a second result, not
		// written into an argument.
		CALTAVIA.FFVector3 characterPositionOnGroundWithHit = CALTAVIA.Fight.StageManager.GetCharacterPositionOnGroundWithHit(fromWorldPos, out isHit, radius);
		LuaScriptMgr.PushValue(L, characterPositionOnGroundWithHit);
		LuaScriptMgr.Push(L, isHit);
		// Two results, so Lua receives them as local pos, hit =
		// StageManager.GetCharacterPositionOnGroundWithHit(p, nil, r), where any value may fill
		// the unread second slot.
		return 2;
	}

	/// <summary>
	/// Nothing to initialise; every other member of this class is static.
	/// </summary>
	public FF_Fight_StageManagerWrap()
	{
	}
}
