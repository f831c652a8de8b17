/*
 * Makes the CALTAVIA.Game.UIPathFindingMan type callable from Lua under the library name
 * FF.Game.UIPathFindingMan. Register pairs Lua names with static callbacks and one property
 * accessor, then hands them to LuaScriptMgr.RegisterLib. Each callback finds the instance in stack
 * slot 1, converts the remaining slots to C# values, calls the same-named method on that instance,
 * pushes any result, and returns how many values it pushed. Overloaded methods can be reached two
 * ways: through a dispatching entry that picks by argument count (and sometimes by type), or
 * through an entry whose name spells out the parameter types.
 */
using System;
using LuaInterface;

public class FF_Game_UIPathFindingManWrap {
	public static void Register(IntPtr L) {
		// Lua-visible names mapped to callbacks. Entries with suffixes such as __Int32 or
		// __Character call one fixed overload and skip the runtime dispatch that the plain
		// TryNPCAutoPathFind and TryGadgetAutoPathFind entries do. "New" is bound to the
		// constructor callback.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("BroadCastAutoPathFindStartEvent", BroadCastAutoPathFindStartEvent),
			new LuaMethod("TryPathFindingFromGUIPathInfo", TryPathFindingFromGUIPathInfo),
			new LuaMethod("TryAutoPathUnLockModule", TryAutoPathUnLockModule),
			new LuaMethod("TryPathFinding", TryPathFinding),
			new LuaMethod("CanPathFinding", CanPathFinding),
			new LuaMethod("FormatPathFindLockPrompt", FormatPathFindLockPrompt),
			new LuaMethod("IsPathFinding", IsPathFinding),
			new LuaMethod("ClearTarget", ClearTarget),
			new LuaMethod("GetPathFindMayBeRelatedTaskID", GetPathFindMayBeRelatedTaskID),
			new LuaMethod("ClearAutoFindTarget", ClearAutoFindTarget),
			new LuaMethod("TryModuleUsableTaskPathFind", TryModuleUsableTaskPathFind),
			new LuaMethod("SetNPCTaskFindID", SetNPCTaskFindID),
			new LuaMethod("TryNPCAutoPathFind", TryNPCAutoPathFind),
			new LuaMethod("TryGadgetAutoPathFind", TryGadgetAutoPathFind),
			new LuaMethod("TryWormholeAutoPathFind", TryWormholeAutoPathFind),
			new LuaMethod("TryTaskStepPathFind", TryTaskStepPathFind),
			new LuaMethod("TryStopAutoPathFindIfGoing", TryStopAutoPathFindIfGoing),
			new LuaMethod("OnTaskStepOver", OnTaskStepOver),
			new LuaMethod("OnLuHanPicOver", OnLuHanPicOver),
			new LuaMethod("TryNPCAutoPathFind__Int32_Int32_Boolean_Int32", TryNPCAutoPathFind__Int32_Int32_Boolean_Int32),
			new LuaMethod("TryNPCAutoPathFind__Int32", TryNPCAutoPathFind__Int32),
			new LuaMethod("TryGadgetAutoPathFind__Int32_Int32_Boolean_Int32", TryGadgetAutoPathFind__Int32_Int32_Boolean_Int32),
			new LuaMethod("TryNPCAutoPathFind__Character", TryNPCAutoPathFind__Character),
			new LuaMethod("TryGadgetAutoPathFind__Gadget", TryGadgetAutoPathFind__Gadget),
			new LuaMethod("New", _CreateFF_Game_UIPathFindingMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The single property, with both a getter and a setter, so Lua can read and assign
		// OnAutoPathFindStart like a field.
		LuaField[] fields = new LuaField[]{
			new LuaField("OnAutoPathFindStart", get_OnAutoPathFindStart, set_OnAutoPathFindStart),
		};

		// Registers the method and field tables under the dotted Lua name, passing the managed
		// type and the generic Bean type along with them.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UIPathFindingMan", typeof(CALTAVIA.Game.UIPathFindingMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.Game.UIPathFindingMan>));
	}

	/// <summary>
	/// Constructor for Lua. It accepts only an empty argument list, so New() pushes a fresh
	/// instance and New(1) raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_UIPathFindingMan(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			CALTAVIA.Game.UIPathFindingMan obj = new CALTAVIA.Game.UIPathFindingMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			// luaL_error raises a Lua error and does not return normally. The return 0 that
			// follows only satisfies the C# compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIPathFindingMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the cached Type held in classType, so Lua can get the managed type without reflection
	/// at call time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Property getter. Slot 1 holds the instance, and the stored delegate is cast to Delegate
	/// before being pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnAutoPathFindStart(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnAutoPathFindStart");
		LuaScriptMgr.Push(L, (Delegate)obj.OnAutoPathFindStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnAutoPathFindStart(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnAutoPathFindStart");
		// The assigned value is read from slot 3. Its Lua type decides how it becomes an FFAction.
		LuaTypes t2 = LuaDLL.lua_type(L, 3);
		// A non-function value is converted as an existing managed FFAction object, for example a
		// delegate that was read earlier through the getter.
		if (t2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnAutoPathFindStart = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// A Lua function is wrapped in a closure that captures func. Each time the event
			// fires, the Lua function is called with no arguments and whatever it returns is
			// discarded.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnAutoPathFindStart = delegate { func.Call(); };
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L) {
		// A count of 1 means the instance alone; every argument count checked in this class
		// includes that self slot. The class name is passed so a wrong or missing self can be
		// reported by name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastAutoPathFindStartEvent(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		obj.BroadCastAutoPathFindStartEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryPathFindingFromGUIPathInfo(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		// The path-find configuration arrives as a managed ConfPathFind object in slot 2, not as a
		// Lua table of fields.
		CALTAVIA.ConfPathFind arg0 = (CALTAVIA.ConfPathFind)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfPathFind));
		obj.TryPathFindingFromGUIPathInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryAutoPathUnLockModule(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		// Lua passes the module as a number, which is truncated to int and then cast to the enum.
		// For example, 3 becomes ModuleName value 3, and 3.9 also becomes 3.
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.TryAutoPathUnLockModule(arg0);
		// The bool result is pushed as a Lua boolean, and returning 1 tells Lua one value is on
		// the stack.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryPathFinding(IntPtr L) {
		// Four values means self plus the configuration, a flag and an int, read from slots 2, 3
		// and 4 in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		CALTAVIA.ConfPathFind arg0 = (CALTAVIA.ConfPathFind)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfPathFind));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.TryPathFinding(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanPathFinding(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		CALTAVIA.ConfPathFind arg0 = (CALTAVIA.ConfPathFind)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfPathFind));
		bool o = obj.CanPathFinding(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatPathFindLockPrompt(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		CALTAVIA.ConfPathFind arg0 = (CALTAVIA.ConfPathFind)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfPathFind));
		// The formatted prompt text is pushed as a Lua string.
		string o = obj.FormatPathFindLockPrompt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPathFinding(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		bool o = obj.IsPathFinding();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTarget(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		obj.ClearTarget();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPathFindMayBeRelatedTaskID(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		// The task ID int is pushed as a Lua number.
		int o = obj.GetPathFindMayBeRelatedTaskID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAutoFindTarget(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		obj.ClearAutoFindTarget();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryModuleUsableTaskPathFind(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		// Any fractional part of the Lua number is dropped by the int cast before the call.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.TryModuleUsableTaskPathFind(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNPCTaskFindID(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetNPCTaskFindID(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryNPCAutoPathFind__Int32_Int32_Boolean_Int32(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.TryNPCAutoPathFind(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryNPCAutoPathFind(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIPathFindingMan), typeof(Client.Character.Character))) {
			CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
			// CheckTypes has already confirmed a Character in slot 2, so the raw object is read
			// and cast directly.
			Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetLuaObject(L, 2);
			obj.TryNPCAutoPathFind(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIPathFindingMan), typeof(int))) {
			CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
			// The slot is already known to be numeric, so lua_tonumber reads it directly and the
			// value is truncated to int.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.TryNPCAutoPathFind(arg0);
			return 0;
		}
		else if (count == 5) {
			CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			obj.TryNPCAutoPathFind(arg0, arg1, arg2, arg3);
			return 0;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIPathFindingMan.TryNPCAutoPathFind");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryNPCAutoPathFind__Int32(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.TryNPCAutoPathFind(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryGadgetAutoPathFind__Int32_Int32_Boolean_Int32(IntPtr L) {
		// Fixed four-argument gadget overload, with the same slot layout as the NPC one.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.TryGadgetAutoPathFind(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryGadgetAutoPathFind(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 2) {
			CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
			// GetNetObject converts slot 2 against the Gadget type, so this single-argument path
			// relies on that conversion instead of a CheckTypes test.
			Client.StageUnits.Gadget arg0 = (Client.StageUnits.Gadget)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.StageUnits.Gadget));
			obj.TryGadgetAutoPathFind(arg0);
			return 0;
		}
		else if (count == 5) {
			CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			obj.TryGadgetAutoPathFind(arg0, arg1, arg2, arg3);
			return 0;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIPathFindingMan.TryGadgetAutoPathFind");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryWormholeAutoPathFind(IntPtr L) {
		// Four values: self, two ints and a bool. This method has no trailing int the way the NPC
		// and gadget variants do.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.TryWormholeAutoPathFind(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryTaskStepPathFind(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		// The task step comes in as a managed ConfTaskStep, followed by a bool in slot 3 and an
		// int in slot 4.
		CALTAVIA.ConfTaskStep arg0 = (CALTAVIA.ConfTaskStep)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfTaskStep));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.TryTaskStepPathFind(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryStopAutoPathFindIfGoing(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		obj.TryStopAutoPathFindIfGoing();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryNPCAutoPathFind__Character(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		obj.TryNPCAutoPathFind(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryGadgetAutoPathFind__Gadget(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		Client.StageUnits.Gadget arg0 = (Client.StageUnits.Gadget)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.StageUnits.Gadget));
		obj.TryGadgetAutoPathFind(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTaskStepOver(IntPtr L) {
		// Three values: self, an int, and a step type given as a number that is truncated to int
		// and cast to TaskStepType.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.TaskStepType arg1 = (CALTAVIA.TaskStepType)(int)LuaScriptMgr.GetNumber(L, 3);
		obj.OnTaskStepOver(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLuHanPicOver(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIPathFindingMan obj = (CALTAVIA.Game.UIPathFindingMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.UIPathFindingMan");
		obj.OnLuHanPicOver();
		return 0;
	}

	/// <summary>
	/// Cached once when the class initializes and returned by GetClassType on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.UIPathFindingMan);
}
