/*
 * Exposes the CALTAVIA.Game.UIUnifiedIcon.Parameters options object to Lua scripts under the name
 * FF.Game.UIUnifiedIcon.Parameters. Register hands the Lua library two tables: callable methods
 * and named fields, each entry pointing at a static callback below. Every callback receives only
 * the Lua state pointer, reads its inputs from the Lua stack by slot number, and returns how many
 * results it pushed. A script can change an option in two ways. It can assign a field, which runs
 * a set_ callback, or it can call a Set method, which forwards to the C# method of the same name
 * and hands back that method's returned instance.
 */
using System;
using LuaInterface;

/// <summary>
/// Has no instance state. Apart from the cached classType, every member is a static callback that
/// works only on the Lua state passed to it.
/// </summary>
public class FF_Game_UIUnifiedIcon_ParametersWrap
{
	/// <summary>
	/// Has to run against a Lua state before any script uses FF.Game.UIUnifiedIcon.Parameters,
	/// since the library built here is what gives scripts New, GetClassType, the Set methods and
	/// the fields.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each string is the name Lua code calls. It matches the C# callback it reaches except for
		// New, which maps to the constructor callback.
		LuaMethod[]				regs	=	new LuaMethod[]
			{
                new LuaMethod("SetShowTip", SetShowTip),
                new LuaMethod("SetOnlyMain", SetOnlyMain),
                new LuaMethod("SetHideZeroCount", SetHideZeroCount),
                new LuaMethod("SetHasNew", SetHasNew),
                new LuaMethod("SetHasLock", SetHasLock),
                new LuaMethod("SetHasLeader", SetHasLeader),
                new LuaMethod("SetHasHeroStar", SetHasHeroStar),
                new LuaMethod("SetHasVipFrame", SetHasVipFrame),
                new LuaMethod("SetHasFirstPass", SetHasFirstPass),
                new LuaMethod("SetHasIndicator", SetHasIndicator),
                new LuaMethod("SetHasOutOfDate", SetHasOutOfDate),
                new LuaMethod("SetHasDualOutput", SetHasDualOutput),
                new LuaMethod("SetHasInfoDialog", SetHasInfoDialog),
                new LuaMethod("SetVipLevel", SetVipLevel),
                new LuaMethod("SetLessThanOwnedShowRed", SetLessThanOwnedShowRed),
                new LuaMethod("SetCountDisplayMode", SetCountDisplayMode),
				new LuaMethod("New", _CreateFF_Game_UIUnifiedIcon_Parameters),
				new LuaMethod("GetClassType", GetClassType),
			};

		// Each field pairs a getter and a setter for one property, so reading p.VipLevel runs
		// get_VipLevel and assigning p.VipLevel = 3 runs set_VipLevel. The sixteen fields cover
		// the same sixteen options as the sixteen Set methods, in a different order.
		LuaField[]				fields	=	new LuaField[]
			{
                new LuaField("CountDisplayMode", get_CountDisplayMode, set_CountDisplayMode),
                new LuaField("ShowTip", get_ShowTip, set_ShowTip),
                new LuaField("OnlyMain", get_OnlyMain, set_OnlyMain),
                new LuaField("HideZeroCount", get_HideZeroCount, set_HideZeroCount),
                new LuaField("HasHeroStar", get_HasHeroStar, set_HasHeroStar),
                new LuaField("HasVipFrame", get_HasVipFrame, set_HasVipFrame),
                new LuaField("HasNew", get_HasNew, set_HasNew),
                new LuaField("HasLock", get_HasLock, set_HasLock),
                new LuaField("HasLeader", get_HasLeader, set_HasLeader),
                new LuaField("HasFirstPass", get_HasFirstPass, set_HasFirstPass),
                new LuaField("HasIndicator", get_HasIndicator, set_HasIndicator),
                new LuaField("HasOutOfDate", get_HasOutOfDate, set_HasOutOfDate),
                new LuaField("HasDualOutput", get_HasDualOutput, set_HasDualOutput),
                new LuaField("HasInfoDialog", get_HasInfoDialog, set_HasInfoDialog),
                new LuaField("VipLevel", get_VipLevel, set_VipLevel),
                new LuaField("LessThanOwnedShowRed", get_LessThanOwnedShowRed, set_LessThanOwnedShowRed),
			};

		// The Lua-side name starts with FF while the C# type lives under CALTAVIA, so scripts must
		// use the string given here. System.Object is given as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UIUnifiedIcon.Parameters", typeof(CALTAVIA.Game.UIUnifiedIcon.Parameters), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua code calls back into, which
	/// ahead-of-time compiled Mono and IL2CPP builds need for such callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_UIUnifiedIcon_Parameters(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which for this constructor is the
		// number of arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an object. Parameters.New() yields an instance with
		// whatever the parameterless constructor sets, while Parameters.New(1) takes the error
		// branch.
		if (count == 0)
		{
			CALTAVIA.Game.UIUnifiedIcon.Parameters obj = new CALTAVIA.Game.UIUnifiedIcon.Parameters();
			// The new instance is handed to Lua, and returning 1 tells Lua that one result is on
			// the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// The message names the Lua-side path, so a script error points at
			// FF.Game.UIUnifiedIcon.Parameters.New rather than at the C# type name.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIUnifiedIcon.Parameters.New");
			// Returning 0 gives this branch an int result like the success branch.
			return 0;
		}
	}

	/// <summary>
	/// Evaluated once when the class is initialised and reused by every GetClassType call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.UIUnifiedIcon.Parameters);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself, not an instance, so a script can obtain the C#
		// type for Parameters.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Runs when a script reads p.CountDisplayMode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CountDisplayMode(IntPtr L)
	{
		// Slot 1 holds the object whose field is read. The explicit cast leaves a null as null, so
		// the check below sees it, but a non-null value of another type makes the cast throw
		// InvalidCastException first.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		// The check comes before obj is dereferenced. It passes the field name so the report says
		// which field was read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CountDisplayMode");
		// The enum is pushed as its int value, so a mode whose underlying value is 2 reaches Lua
		// as the number 2. Both setters for this option accept that same number back, so the value
		// round-trips.
		LuaScriptMgr.Push(L, (int)obj.CountDisplayMode);
		// One result, the field value, is left for Lua.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowTip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShowTip");
		// Same steps as get_CountDisplayMode, except the value is pushed as it is, with no cast.
		LuaScriptMgr.Push(L, obj.ShowTip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnlyMain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnlyMain");
		// The name given to NilTargetError matches the field being read, as in every getter here.
		LuaScriptMgr.Push(L, obj.OnlyMain);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideZeroCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HideZeroCount");
		// Follows the same read, check and push steps as the other getters.
		LuaScriptMgr.Push(L, obj.HideZeroCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasHeroStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasHeroStar");
		// Slot 1 again holds the target object; no other slot is read by a getter.
		LuaScriptMgr.Push(L, obj.HasHeroStar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasVipFrame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasVipFrame");
		LuaScriptMgr.Push(L, obj.HasVipFrame);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasNew(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasNew");
		// Pushes the current HasNew value and reports one result.
		LuaScriptMgr.Push(L, obj.HasNew);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasLock(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasLock");
		// Reads HasLock from the object in slot 1.
		LuaScriptMgr.Push(L, obj.HasLock);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasLeader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasLeader");
		// Reads HasLeader from the object in slot 1.
		LuaScriptMgr.Push(L, obj.HasLeader);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasFirstPass(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasFirstPass");
		// Reads HasFirstPass from the object in slot 1.
		LuaScriptMgr.Push(L, obj.HasFirstPass);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasIndicator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasIndicator");
		// Reads HasIndicator from the object in slot 1.
		LuaScriptMgr.Push(L, obj.HasIndicator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasOutOfDate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasOutOfDate");
		// Reads HasOutOfDate from the object in slot 1.
		LuaScriptMgr.Push(L, obj.HasOutOfDate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasDualOutput(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasDualOutput");
		// Reads HasDualOutput from the object in slot 1.
		LuaScriptMgr.Push(L, obj.HasDualOutput);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasInfoDialog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasInfoDialog");
		// Reads HasInfoDialog from the object in slot 1.
		LuaScriptMgr.Push(L, obj.HasInfoDialog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "VipLevel");
		// VipLevel is pushed without a cast, unlike CountDisplayMode, whose enum needs the int
		// conversion.
		LuaScriptMgr.Push(L, obj.VipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LessThanOwnedShowRed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LessThanOwnedShowRed");
		// Reads LessThanOwnedShowRed from the object in slot 1.
		LuaScriptMgr.Push(L, obj.LessThanOwnedShowRed);
		return 1;
	}

	/// <summary>
	/// Runs when a script assigns p.CountDisplayMode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CountDisplayMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		// The null check runs before the assignment, using the same field name as the matching
		// getter.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CountDisplayMode");
		// The new value comes from slot 3, with slot 1 holding the object and slot 2 left unread.
		// The Lua number is cast straight to the enum: 1 stores the member whose value is 1, and
		// 1.7 is first truncated to 1. No check limits the number to defined members.
		obj.CountDisplayMode = (CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode)LuaScriptMgr.GetNumber(L, 3);
		// An assignment gives Lua no result, so 0 is returned.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowTip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShowTip");
		// The new value is read with GetBoolean from slot 3, the slot every setter here uses.
		obj.ShowTip = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnlyMain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnlyMain");
		// Stores the boolean from slot 3 and returns no result.
		obj.OnlyMain = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HideZeroCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HideZeroCount");
		// Stores the boolean from slot 3 and returns no result.
		obj.HideZeroCount = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasHeroStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasHeroStar");
		// Stores the boolean from slot 3 and returns no result.
		obj.HasHeroStar = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasVipFrame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasVipFrame");
		// Stores the boolean from slot 3 and returns no result.
		obj.HasVipFrame = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasNew(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasNew");
		// Stores the boolean from slot 3 and returns no result.
		obj.HasNew = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasLock(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasLock");
		// Stores the boolean from slot 3 and returns no result.
		obj.HasLock = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasLeader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasLeader");
		// Stores the boolean from slot 3 and returns no result.
		obj.HasLeader = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasFirstPass(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasFirstPass");
		// Stores the boolean from slot 3 and returns no result.
		obj.HasFirstPass = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasIndicator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasIndicator");
		// Stores the boolean from slot 3 and returns no result.
		obj.HasIndicator = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasOutOfDate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasOutOfDate");
		// Stores the boolean from slot 3 and returns no result.
		obj.HasOutOfDate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasDualOutput(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasDualOutput");
		// Stores the boolean from slot 3 and returns no result.
		obj.HasDualOutput = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasInfoDialog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasInfoDialog");
		// Stores the boolean from slot 3 and returns no result.
		obj.HasInfoDialog = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "VipLevel");
		// The int cast truncates toward zero, so p.VipLevel = 3.9 stores 3 and p.VipLevel = -0.5
		// stores 0.
		obj.VipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LessThanOwnedShowRed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LessThanOwnedShowRed");
		// Stores the boolean from slot 3 and returns no result.
		obj.LessThanOwnedShowRed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetShowTip(IntPtr L)
	{
		// Checks that the stack holds two values: the object and the new setting. With Lua's colon
		// syntax, p:SetShowTip(true) supplies both, with the object first.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf is given the Lua-side type name, unlike the field getters and setters,
		// which fetch slot 1 with GetLuaObject and no name.
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		// For a method call the value sits in slot 2, whereas the field setters read slot 3.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// The work is done by the C# method, and its returned Parameters instance is kept for Lua.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetShowTip(arg0);
		// Pushing the returned instance lets a script write p:SetShowTip(true):SetHasLock(false),
		// each call acting on the object the previous one returned.
		LuaScriptMgr.PushObject(L, o);
		// One result, the returned instance.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnlyMain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetOnlyMain(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHideZeroCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHideZeroCount(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHasNew(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHasNew(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHasLock(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHasLock(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHasLeader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHasLeader(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHasHeroStar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHasHeroStar(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHasVipFrame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHasVipFrame(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHasFirstPass(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHasFirstPass(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHasIndicator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHasIndicator(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHasOutOfDate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHasOutOfDate(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHasDualOutput(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHasDualOutput(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHasInfoDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetHasInfoDialog(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVipLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		// Truncated toward zero like set_VipLevel, so p:SetVipLevel(5.5) passes 5.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Its result is pushed back like the boolean Set methods, so SetVipLevel can sit anywhere
		// in a chain.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetVipLevel(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLessThanOwnedShowRed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Forwards the boolean from slot 2 and pushes the returned instance for chaining.
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetLessThanOwnedShowRed(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCountDisplayMode(IntPtr L)
	{
		// Two values are expected, as for the other Set methods: the object and the mode number.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters obj = (CALTAVIA.Game.UIUnifiedIcon.Parameters)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIUnifiedIcon.Parameters");
		// Converted from a Lua number as in set_CountDisplayMode, so p:SetCountDisplayMode(0)
		// passes the member whose underlying value is 0. No check limits the number to defined
		// members.
		CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode arg0 = (CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.UIUnifiedIcon.Parameters o = obj.SetCountDisplayMode(arg0);
		// The returned instance is pushed, so a mode change can start or continue a chain of Set
		// calls.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
