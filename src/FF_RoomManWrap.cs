/*
 * Exposes a CALTAVIA.RoomMan instance to Lua scripts as the library FF.RoomMan. Register builds
 * two tables and hands them to LuaScriptMgr.RegisterLib: one maps Lua names to static method
 * callbacks, the other maps field names to getter and setter pairs. Every callback gets the Lua
 * state and reads its inputs from the Lua stack, with the RoomMan target at index 1. It converts
 * those inputs to .NET types, calls the matching RoomMan member, and returns how many results it
 * pushed. Callback-field setters wrap a Lua function in a C# lambda so RoomMan can call back into
 * Lua. The only state kept here is the cached class type that GetClassType returns.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Holds only static callbacks. Each one has the LuaCSFunction shape: it takes the Lua state
/// pointer and returns the number of values it left on the stack as results.
/// </summary>
public class FF_RoomManWrap {
	/// <summary>
	/// Needs to run on a Lua state before scripts use FF.RoomMan. After that, FF.RoomMan.New(),
	/// colon-style method calls such as room:IsMaster(), and field reads and writes on an instance
	/// all reach the callbacks below.
	/// </summary>
	public static void Register(IntPtr L) {
		// Each entry pairs a Lua-visible name with its callback. OnRoomNotify is reachable under
		// three names. The plain name picks an overload by runtime type test, while the __List_1
		// and __DataRoomNotify names each fix one overload and skip the test.
		LuaMethod[] regs = new LuaMethod[]{
				new LuaMethod("CommitActivityThreeRoomCreate", CommitActivityThreeRoomCreate),
					new LuaMethod("CommitActivityThreeRoomFastEnter", CommitActivityThreeRoomFastEnter),
					new LuaMethod("CommitCrystalTransportRoomEnter", CommitCrystalTransportRoomEnter),
					new LuaMethod("CommitCrystalTransportRoomExpel", CommitCrystalTransportRoomExpel),
					new LuaMethod("OnRoomNotify", OnRoomNotify),
					new LuaMethod("CommitCrystalTransportRoomLeave", CommitCrystalTransportRoomLeave),
					new LuaMethod("CommitDuplicateRoomCreate", CommitDuplicateRoomCreate),
					new LuaMethod("CommitDuplicateRoomFastEnter", CommitDuplicateRoomFastEnter),
					new LuaMethod("TryRoomEnter_TeamDungeon", TryRoomEnter_TeamDungeon),
					new LuaMethod("TryRoomEnter_RandomDungeon", TryRoomEnter_RandomDungeon),
					new LuaMethod("TryRoomEnter_ItemMultiDungeon", TryRoomEnter_ItemMultiDungeon),
					new LuaMethod("TryRoomEnter_TaskMultiDungeon", TryRoomEnter_TaskMultiDungeon),
					new LuaMethod("CommitDuplicateRoomEnter", CommitDuplicateRoomEnter),
					new LuaMethod("CommitFortuneRoomEnter", CommitFortuneRoomEnter),
					new LuaMethod("CommitDuplicateRoomLeave", CommitDuplicateRoomLeave),
					new LuaMethod("CommitDuplicateRoomExpel", CommitDuplicateRoomExpel),
					new LuaMethod("CommitDuplicateRoomChangeDuplicate", CommitDuplicateRoomChangeDuplicate),
					new LuaMethod("CommitDuplicateRoomStartDungeon", CommitDuplicateRoomStartDungeon),
					new LuaMethod("SendRoomTroopChangeStatus", SendRoomTroopChangeStatus),
					new LuaMethod("TryCheckRoomStatusNeedGet", TryCheckRoomStatusNeedGet),
					new LuaMethod("OnInit", OnInit),
					new LuaMethod("RoomLeave", RoomLeave),
					new LuaMethod("LockUI", LockUI),
					new LuaMethod("IsMaster", IsMaster),
					new LuaMethod("IsWorking", IsWorking),
					new LuaMethod("IsNotSelf", IsNotSelf),
					new LuaMethod("AddAppliedFriendUuids", AddAppliedFriendUuids),
					new LuaMethod("IsFriendUuidApplied", IsFriendUuidApplied),
					new LuaMethod("AddInvitedFriendUuid", AddInvitedFriendUuid),
					new LuaMethod("IsFriendUuidInvited", IsFriendUuidInvited),
					new LuaMethod("IsRandomSelfHeroSameAsDungeonElement", IsRandomSelfHeroSameAsDungeonElement),
					new LuaMethod("IsRandomOtherHeroSameAsDungeonElement", IsRandomOtherHeroSameAsDungeonElement),
					new LuaMethod("GetPlayerFullName", GetPlayerFullName),
					new LuaMethod("OnRoomNotify__List_1", OnRoomNotify__List_1),
					new LuaMethod("OnRoomNotify__DataRoomNotify", OnRoomNotify__DataRoomNotify),
					new LuaMethod("New", _CreateFF_RoomMan),
					new LuaMethod("GetClassType", GetClassType),
			};

		// Every field gets both a getter and a setter. Getters read the target at stack index 1.
		// Setters read the assigned value at index 3, after the target and the field name, as in
		// room.backupHardness = 2.
		LuaField[] fields = new LuaField[]{
				new LuaField("OnDuplicateRoomLeave", get_OnDuplicateRoomLeave, set_OnDuplicateRoomLeave),
					new LuaField("OnRoomEnter", get_OnRoomEnter, set_OnRoomEnter),
					new LuaField("OnRoomRefresh", get_OnRoomRefresh, set_OnRoomRefresh),
					new LuaField("OnRoomBeExpel", get_OnRoomBeExpel, set_OnRoomBeExpel),
					new LuaField("OnRoomLeave", get_OnRoomLeave, set_OnRoomLeave),
					new LuaField("OnDuplicateChange", get_OnDuplicateChange, set_OnDuplicateChange),
					new LuaField("OnOperateFail", get_OnOperateFail, set_OnOperateFail),
					new LuaField("OnStartBattle", get_OnStartBattle, set_OnStartBattle),
					new LuaField("OnDuplicateEnterFailed", get_OnDuplicateEnterFailed, set_OnDuplicateEnterFailed),
					new LuaField("OnRoomNeedLock", get_OnRoomNeedLock, set_OnRoomNeedLock),
					new LuaField("OnRoomMemberTroopStatus", get_OnRoomMemberTroopStatus, set_OnRoomMemberTroopStatus),
					new LuaField("waitDuplicateConfigID", get_waitDuplicateConfigID, set_waitDuplicateConfigID),
					new LuaField("inviteTargets", get_inviteTargets, set_inviteTargets),
					new LuaField("inviteTargetsAnother", get_inviteTargetsAnother, set_inviteTargetsAnother),
					new LuaField("_invitedFriendUuids", get__invitedFriendUuids, set__invitedFriendUuids),
					new LuaField("appliedFriendUuids", get_appliedFriendUuids, set_appliedFriendUuids),
					new LuaField("invitedFriendUuids", get_invitedFriendUuids, set_invitedFriendUuids),
					new LuaField("backupRoomType", get_backupRoomType, set_backupRoomType),
					new LuaField("backupRoomMasterID", get_backupRoomMasterID, set_backupRoomMasterID),
					new LuaField("backupConfigID", get_backupConfigID, set_backupConfigID),
					new LuaField("backupActivityID", get_backupActivityID, set_backupActivityID),
					new LuaField("backupHardness", get_backupHardness, set_backupHardness),
					new LuaField("IsInRoomUI", get_IsInRoomUI, set_IsInRoomUI),
			};

		// The dotted name given here is the same string later passed to GetNetObjectSelf in every
		// method callback. RoomMan is the wrapped type, and Bean<RoomMan> is passed as the base
		// type argument.
		LuaScriptMgr.RegisterLib(L, "FF.RoomMan", typeof(CALTAVIA.RoomMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.RoomMan>));
	}

	/// <summary>
	/// Backs FF.RoomMan.New and supports only the parameterless RoomMan constructor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_RoomMan(IntPtr L) {
		// On entry the stack holds just the call's arguments, so this is the argument count: New()
		// gives 0 and New(x) gives 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			CALTAVIA.RoomMan obj = new CALTAVIA.RoomMan();
			// The new object is the single result, which is why the method returns 1.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			// Any argument at all leads here, raising a Lua error that names FF.RoomMan.New; no
			// result is pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.RoomMan.New");
			return 0;
		}
	}

	/// <summary>
	/// classType is a static field, so C# assigns it before any static method of this class runs.
	/// Every call therefore pushes the same Type object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field getters share one pattern: fetch the target at index 1, cast it to RoomMan, push one
	/// value, and return 1. A nil target is reported through NilTargetError with the field name. A
	/// non-RoomMan object makes the cast throw InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnDuplicateRoomLeave(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnDuplicateRoomLeave");

		// The cast to Delegate makes C# pick the Push overload that takes a delegate instead of
		// one for the concrete FFAction type.
		LuaScriptMgr.Push(L, (Delegate)obj.OnDuplicateRoomLeave);
		return 1;
	}

	/// <summary>
	/// Returns whatever FFAction&lt;bool&gt; is stored. If set_OnRoomEnter was given a Lua
	/// function, this is the C# lambda wrapping it, not the Lua function itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoomEnter(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomEnter");

		LuaScriptMgr.Push(L, (Delegate)obj.OnRoomEnter);
		return 1;
	}

	/// <summary>
	/// Pushes the parameterless OnRoomRefresh delegate as it stands; a handler set from Lua comes
	/// back as its C# wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoomRefresh(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomRefresh");

		LuaScriptMgr.Push(L, (Delegate)obj.OnRoomRefresh);
		return 1;
	}

	/// <summary>
	/// The string passed to NilTargetError is the field name used in the error text, so it needs
	/// updating alongside the field if the member is renamed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoomBeExpel(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomBeExpel");

		LuaScriptMgr.Push(L, (Delegate)obj.OnRoomBeExpel);
		return 1;
	}

	/// <summary>
	/// Reads OnRoomLeave, a parameterless FFAction, using the same target checks as the other
	/// getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoomLeave(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomLeave");

		LuaScriptMgr.Push(L, (Delegate)obj.OnRoomLeave);
		return 1;
	}

	/// <summary>
	/// Reads the parameterless OnDuplicateChange delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnDuplicateChange(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnDuplicateChange");

		LuaScriptMgr.Push(L, (Delegate)obj.OnDuplicateChange);
		return 1;
	}

	/// <summary>
	/// Reads the parameterless OnOperateFail delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnOperateFail(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnOperateFail");

		LuaScriptMgr.Push(L, (Delegate)obj.OnOperateFail);
		return 1;
	}

	/// <summary>
	/// Reads the parameterless OnStartBattle delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnStartBattle(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnStartBattle");

		LuaScriptMgr.Push(L, (Delegate)obj.OnStartBattle);
		return 1;
	}

	/// <summary>
	/// Reads the parameterless OnDuplicateEnterFailed delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnDuplicateEnterFailed(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnDuplicateEnterFailed");

		LuaScriptMgr.Push(L, (Delegate)obj.OnDuplicateEnterFailed);
		return 1;
	}

	/// <summary>
	/// Reads OnRoomNeedLock, whose FFAction&lt;bool&gt; takes one flag when invoked.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoomNeedLock(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomNeedLock");

		LuaScriptMgr.Push(L, (Delegate)obj.OnRoomNeedLock);
		return 1;
	}

	/// <summary>
	/// Reads OnRoomMemberTroopStatus, the only two-parameter callback here (PlayerId, then bool).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoomMemberTroopStatus(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomMemberTroopStatus");

		LuaScriptMgr.Push(L, (Delegate)obj.OnRoomMemberTroopStatus);
		return 1;
	}

	/// <summary>
	/// Pushed as a Lua number. The setter truncates back to int, so whole values round-trip
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_waitDuplicateConfigID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "waitDuplicateConfigID");

		LuaScriptMgr.Push(L, obj.waitDuplicateConfigID);
		return 1;
	}

	/// <summary>
	/// Uses PushList rather than Push. The matching setter expects a List&lt;DataRoomItem&gt; back
	/// at index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_inviteTargets(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "inviteTargets");

		LuaScriptMgr.PushList(L, obj.inviteTargets);
		return 1;
	}

	/// <summary>
	/// A list separate from inviteTargets with the same element type; reads and writes of one never
	/// touch the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_inviteTargetsAnother(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "inviteTargetsAnother");

		LuaScriptMgr.PushList(L, obj.inviteTargetsAnother);
		return 1;
	}

	/// <summary>
	/// Holds long values, unlike invitedFriendUuids, which holds PlayerId. Scripts must use the
	/// leading underscore to reach this one and pass a List&lt;long&gt; when assigning.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__invitedFriendUuids(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "_invitedFriendUuids");

		LuaScriptMgr.PushList(L, obj._invitedFriendUuids);
		return 1;
	}

	/// <summary>
	/// Exposes the List&lt;PlayerId&gt; directly. AddAppliedFriendUuids and IsFriendUuidApplied are
	/// separate entry points that take the same element type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_appliedFriendUuids(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "appliedFriendUuids");

		LuaScriptMgr.PushList(L, obj.appliedFriendUuids);
		return 1;
	}

	/// <summary>
	/// Returns the PlayerId list, distinct from the long list behind _invitedFriendUuids.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_invitedFriendUuids(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "invitedFriendUuids");

		LuaScriptMgr.PushList(L, obj.invitedFriendUuids);
		return 1;
	}

	/// <summary>
	/// The enum is cast to int before pushing, so Lua sees a plain number. For example, a RoomType
	/// with underlying value 2 reads as 2, and writing 2 back restores it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_backupRoomType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "backupRoomType");

		LuaScriptMgr.Push(L, (int)obj.backupRoomType);
		return 1;
	}

	/// <summary>
	/// Pushes a PlayerId through its own Push overload; set_backupRoomMasterID reads it back with
	/// GetPlayerId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_backupRoomMasterID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "backupRoomMasterID");

		LuaScriptMgr.Push(L, obj.backupRoomMasterID);
		return 1;
	}

	/// <summary>
	/// Pushes the int backupConfigID as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_backupConfigID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "backupConfigID");

		LuaScriptMgr.Push(L, obj.backupConfigID);
		return 1;
	}

	/// <summary>
	/// Pushes the int backupActivityID as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_backupActivityID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "backupActivityID");

		LuaScriptMgr.Push(L, obj.backupActivityID);
		return 1;
	}

	/// <summary>
	/// Pushes the int backupHardness as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_backupHardness(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "backupHardness");

		LuaScriptMgr.Push(L, obj.backupHardness);
		return 1;
	}

	/// <summary>
	/// Pushed as a Lua boolean, read back by the setter with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsInRoomUI(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsInRoomUI");

		LuaScriptMgr.Push(L, obj.IsInRoomUI);
		return 1;
	}

	/// <summary>
	/// Callback setters take either a Lua function or an existing .NET FFAction. A Lua function is
	/// wrapped in a parameterless lambda that calls it with no arguments whenever RoomMan invokes
	/// OnDuplicateRoomLeave.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnDuplicateRoomLeave(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnDuplicateRoomLeave");

		// Only a value of type LUA_TFUNCTION takes the wrapping branch. Nil, userdata and every
		// other type go to GetNetObject with FFAction as the expected type.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnDuplicateRoomLeave = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		} else {
			// The lambda captures this LuaFunction, so it stays referenced for as long as the
			// delegate sits in the field.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnDuplicateRoomLeave =
				() =>
				{
					func.Call();
				};
		}
		return 0;
	}

	/// <summary>
	/// Same two branches as the other callback setters, but this delegate carries a bool, so the
	/// wrapper must push an argument before calling into Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoomEnter(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomEnter");

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnRoomEnter = (CALTAVIA.FFAction<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<bool>));
		} else {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoomEnter =
				(bool isStart) =>
				{
					// BeginPCall returns a stack position that PCall and EndPCall take back. The
					// bool pushed between them is the single argument, which matches the 1 passed
					// to PCall.
					int top = func.BeginPCall();
					// Pushes onto L, the state captured when this setter ran, not a state supplied
					// at invocation time.
					LuaScriptMgr.Push(L, isStart);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
		}
		return 0;
	}

	/// <summary>
	/// Assignment replaces the delegate outright, so a second assignment from Lua discards the
	/// earlier handler rather than adding to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoomRefresh(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomRefresh");

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnRoomRefresh = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		} else {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoomRefresh =
				() =>
				{
					func.Call();
				};
		}
		return 0;
	}

	/// <summary>
	/// Sets OnRoomBeExpel; a Lua function becomes a no-argument wrapper around func.Call().
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoomBeExpel(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomBeExpel");

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnRoomBeExpel = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		} else {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoomBeExpel =
				() =>
				{
					func.Call();
				};
		}
		return 0;
	}

	/// <summary>
	/// Sets OnRoomLeave with the same function-or-delegate branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoomLeave(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomLeave");

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnRoomLeave = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		} else {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoomLeave =
				() =>
				{
					func.Call();
				};
		}
		return 0;
	}

	/// <summary>
	/// Sets OnDuplicateChange; non-function values must convert to a parameterless FFAction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnDuplicateChange(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnDuplicateChange");

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnDuplicateChange = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		} else {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnDuplicateChange =
				() =>
				{
					func.Call();
				};
		}
		return 0;
	}

	/// <summary>
	/// Sets OnOperateFail; the Lua handler is called with no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnOperateFail(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnOperateFail");

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnOperateFail = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		} else {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnOperateFail =
				() =>
				{
					func.Call();
				};
		}
		return 0;
	}

	/// <summary>
	/// Sets OnStartBattle; the Lua handler is called with no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnStartBattle(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnStartBattle");

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnStartBattle = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		} else {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnStartBattle =
				() =>
				{
					func.Call();
				};
		}
		return 0;
	}

	/// <summary>
	/// Sets OnDuplicateEnterFailed; the Lua handler is called with no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnDuplicateEnterFailed(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnDuplicateEnterFailed");

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnDuplicateEnterFailed = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		} else {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnDuplicateEnterFailed =
				() =>
				{
					func.Call();
				};
		}
		return 0;
	}

	/// <summary>
	/// Like set_OnRoomEnter, this wraps a one-bool callback. The flag, named IsTroop here, is
	/// pushed as the single argument and PCall is told 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoomNeedLock(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomNeedLock");

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnRoomNeedLock = (CALTAVIA.FFAction<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<bool>));
		} else {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoomNeedLock =
				(bool IsTroop) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, IsTroop);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
		}
		return 0;
	}

	/// <summary>
	/// Two-argument callback. The PlayerId is pushed first and the bool second, so the Lua function
	/// receives them in that order, and PCall is told 2 to match.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoomMemberTroopStatus(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnRoomMemberTroopStatus");

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		if (funcType2 != LuaTypes.LUA_TFUNCTION) {
			obj.OnRoomMemberTroopStatus = (CALTAVIA.FFAction<CALTAVIA.PlayerId, bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.PlayerId, bool>));
		} else {
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoomMemberTroopStatus =
				(CALTAVIA.PlayerId param0, bool param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
		}
		return 0;
	}

	/// <summary>
	/// GetNumber yields a double and the cast truncates toward zero: 12.9 becomes 12 and -1.5
	/// becomes -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_waitDuplicateConfigID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "waitDuplicateConfigID");

		obj.waitDuplicateConfigID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces the whole list reference with the value at index 3, converted to
	/// List&lt;DataRoomItem&gt;; nothing is appended to the old list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_inviteTargets(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "inviteTargets");

		obj.inviteTargets = (System.Collections.Generic.List<CALTAVIA.DataRoomItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.DataRoomItem>));
		return 0;
	}

	/// <summary>
	/// Replaces inviteTargetsAnother as a whole, leaving inviteTargets untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_inviteTargetsAnother(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "inviteTargetsAnother");

		obj.inviteTargetsAnother = (System.Collections.Generic.List<CALTAVIA.DataRoomItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.DataRoomItem>));
		return 0;
	}

	/// <summary>
	/// The value must convert to List&lt;long&gt;; a List&lt;PlayerId&gt; belongs in
	/// invitedFriendUuids instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__invitedFriendUuids(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "_invitedFriendUuids");

		obj._invitedFriendUuids = (System.Collections.Generic.List<long>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<long>));
		return 0;
	}

	/// <summary>
	/// Replaces the applied list wholesale, unlike AddAppliedFriendUuids, which passes a list to
	/// RoomMan's own add method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_appliedFriendUuids(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "appliedFriendUuids");

		obj.appliedFriendUuids = (System.Collections.Generic.List<CALTAVIA.PlayerId>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.PlayerId>));
		return 0;
	}

	/// <summary>
	/// Replaces invitedFriendUuids as a whole; AddInvitedFriendUuid is the single-entry route.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_invitedFriendUuids(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "invitedFriendUuids");

		obj.invitedFriendUuids = (System.Collections.Generic.List<CALTAVIA.PlayerId>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.PlayerId>));
		return 0;
	}

	/// <summary>
	/// The double is truncated to int and then cast to RoomType. C# allows any int in this cast, so
	/// a number with no matching RoomType member is stored as is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_backupRoomType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "backupRoomType");

		obj.backupRoomType = (CALTAVIA.RoomType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Reads a PlayerId with GetPlayerId rather than a numeric cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_backupRoomMasterID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "backupRoomMasterID");

		obj.backupRoomMasterID = LuaScriptMgr.GetPlayerId(L, 3);
		return 0;
	}

	/// <summary>
	/// Truncating cast, as in set_waitDuplicateConfigID: 7.8 is stored as 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_backupConfigID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "backupConfigID");

		obj.backupConfigID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Truncating cast from the Lua number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_backupActivityID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "backupActivityID");

		obj.backupActivityID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Truncating cast from the Lua number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_backupHardness(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "backupHardness");

		obj.backupHardness = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Converts the value at index 3 with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsInRoomUI(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)o;
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsInRoomUI");

		obj.IsInRoomUI = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Method callbacks first check the argument count, which includes the target. Here 5 means the
	/// target plus four values, as in room:CommitActivityThreeRoomCreate(roomType, a, b, c). Values
	/// are read from positions 2 to 5 in RoomMan's parameter order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitActivityThreeRoomCreate(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		// The room type arrives as a Lua number, is truncated to int and cast to the enum; the
		// next three values are truncated ints.
		CALTAVIA.RoomType param0 = (CALTAVIA.RoomType)(int)LuaScriptMgr.GetNumber(L, 2);
		int param1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int param2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int param3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.CommitActivityThreeRoomCreate(param0, param1, param2, param3);
		return 0;
	}

	/// <summary>
	/// Uses the same five-slot layout and conversions as CommitActivityThreeRoomCreate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitActivityThreeRoomFastEnter(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.RoomType param0 = (CALTAVIA.RoomType)(int)LuaScriptMgr.GetNumber(L, 2);
		int param1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int param2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int param3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.CommitActivityThreeRoomFastEnter(param0, param1, param2, param3);
		return 0;
	}

	/// <summary>
	/// Three slots: the target, an Int64 read with GetLong, then an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitCrystalTransportRoomEnter(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		System.Int64 param0 = LuaScriptMgr.GetLong(L, 2);
		int param1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CommitCrystalTransportRoomEnter(param0, param1);
		return 0;
	}

	/// <summary>
	/// Two slots: the target and one Int64 read with GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitCrystalTransportRoomExpel(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		System.Int64 param0 = LuaScriptMgr.GetLong(L, 2);
		obj.CommitCrystalTransportRoomExpel(param0);
		return 0;
	}

	/// <summary>
	/// Fixed overload that converts index 2 to List&lt;DataRoomItem&gt; with GetNetObject. It skips
	/// the type test the plain OnRoomNotify runs, so a script that knows its argument type can call
	/// this name directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRoomNotify__List_1(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		System.Collections.Generic.List<CALTAVIA.DataRoomItem> param0 = (System.Collections.Generic.List<CALTAVIA.DataRoomItem>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CALTAVIA.DataRoomItem>));
		obj.OnRoomNotify(param0);
		return 0;
	}

	/// <summary>
	/// Chooses between the two RoomMan.OnRoomNotify overloads by checking, from index 1, that the
	/// stack holds a RoomMan followed by the argument type. The DataRoomNotify test runs first. Any
	/// call with a count other than 2, or whose second value passes neither test, ends in the error
	/// below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRoomNotify(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.RoomMan), typeof(CALTAVIA.DataRoomNotify))) {
			CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
			// Fetched with GetLuaObject rather than GetNetObject because CheckTypes has already
			// matched the type.
			CALTAVIA.DataRoomNotify param0 = (CALTAVIA.DataRoomNotify)LuaScriptMgr.GetLuaObject(L, 2);
			obj.OnRoomNotify(param0);
			return 0;
		} else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.RoomMan), typeof(System.Collections.Generic.List<CALTAVIA.DataRoomItem>))) {
			CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
			System.Collections.Generic.List<CALTAVIA.DataRoomItem> param0 = (System.Collections.Generic.List<CALTAVIA.DataRoomItem>)LuaScriptMgr.GetLuaObject(L, 2);
			obj.OnRoomNotify(param0);
			return 0;
		} else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.RoomMan.OnRoomNotify");
			return 0;
		}
	}

	/// <summary>
	/// Takes only the target, so the expected count is 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitCrystalTransportRoomLeave(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		obj.CommitCrystalTransportRoomLeave();
		return 0;
	}

	/// <summary>
	/// Three slots: the target, the room type cast from a truncated number, then an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitDuplicateRoomCreate(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.RoomType param0 = (CALTAVIA.RoomType)(int)LuaScriptMgr.GetNumber(L, 2);
		int param1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CommitDuplicateRoomCreate(param0, param1);
		return 0;
	}

	/// <summary>
	/// Same layout as CommitDuplicateRoomCreate: target, room type, int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitDuplicateRoomFastEnter(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.RoomType param0 = (CALTAVIA.RoomType)(int)LuaScriptMgr.GetNumber(L, 2);
		int param1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CommitDuplicateRoomFastEnter(param0, param1);
		return 0;
	}

	/// <summary>
	/// Four slots: the target, an Int64, the room type, then an int. The room type sits at position
	/// 3 here, not at position 2 as in the create calls.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryRoomEnter_TeamDungeon(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		System.Int64 param0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.RoomType param1 = (CALTAVIA.RoomType)(int)LuaScriptMgr.GetNumber(L, 3);
		int param2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.TryRoomEnter_TeamDungeon(param0, param1, param2);
		return 0;
	}

	/// <summary>
	/// Same four-slot order as TryRoomEnter_TeamDungeon: Int64, room type, int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryRoomEnter_RandomDungeon(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		System.Int64 param0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.RoomType param1 = (CALTAVIA.RoomType)(int)LuaScriptMgr.GetNumber(L, 3);
		int param2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.TryRoomEnter_RandomDungeon(param0, param1, param2);
		return 0;
	}

	/// <summary>
	/// Same four-slot order: Int64, room type, int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryRoomEnter_ItemMultiDungeon(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		System.Int64 param0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.RoomType param1 = (CALTAVIA.RoomType)(int)LuaScriptMgr.GetNumber(L, 3);
		int param2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.TryRoomEnter_ItemMultiDungeon(param0, param1, param2);
		return 0;
	}

	/// <summary>
	/// Same four-slot order: Int64, room type, int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryRoomEnter_TaskMultiDungeon(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		System.Int64 param0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.RoomType param1 = (CALTAVIA.RoomType)(int)LuaScriptMgr.GetNumber(L, 3);
		int param2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.TryRoomEnter_TaskMultiDungeon(param0, param1, param2);
		return 0;
	}

	/// <summary>
	/// Three slots: the target, an Int64, then the room type as the last argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitDuplicateRoomEnter(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		System.Int64 param0 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.RoomType param1 = (CALTAVIA.RoomType)(int)LuaScriptMgr.GetNumber(L, 3);
		obj.CommitDuplicateRoomEnter(param0, param1);
		return 0;
	}

	/// <summary>
	/// Three slots: the target, an Int64, then a plain int rather than a room type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitFortuneRoomEnter(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		System.Int64 param0 = LuaScriptMgr.GetLong(L, 2);
		int param1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CommitFortuneRoomEnter(param0, param1);
		return 0;
	}

	/// <summary>
	/// Takes only the target.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitDuplicateRoomLeave(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		obj.CommitDuplicateRoomLeave();
		return 0;
	}

	/// <summary>
	/// The second slot is read as a PlayerId with GetPlayerId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitDuplicateRoomExpel(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.PlayerId param0 = LuaScriptMgr.GetPlayerId(L, 2);
		obj.CommitDuplicateRoomExpel(param0);
		return 0;
	}

	/// <summary>
	/// One int argument after the target, truncated from the Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitDuplicateRoomChangeDuplicate(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		int param0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CommitDuplicateRoomChangeDuplicate(param0);
		return 0;
	}

	/// <summary>
	/// Takes only the target.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitDuplicateRoomStartDungeon(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		obj.CommitDuplicateRoomStartDungeon();
		return 0;
	}

	/// <summary>
	/// Counterpart of OnRoomNotify__List_1 for the DataRoomNotify overload, again converting with
	/// GetNetObject and no prior type test.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRoomNotify__DataRoomNotify(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.DataRoomNotify param0 = (CALTAVIA.DataRoomNotify)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataRoomNotify));
		obj.OnRoomNotify(param0);
		return 0;
	}

	/// <summary>
	/// One bool argument, read with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendRoomTroopChangeStatus(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		bool param0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SendRoomTroopChangeStatus(param0);
		return 0;
	}

	/// <summary>
	/// Takes only the target.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryCheckRoomStatusNeedGet(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		obj.TryCheckRoomStatusNeedGet();
		return 0;
	}

	/// <summary>
	/// Takes only the target and forwards to RoomMan.OnInit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		obj.OnInit();
		return 0;
	}

	/// <summary>
	/// Takes only the target.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RoomLeave(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		obj.RoomLeave();
		return 0;
	}

	/// <summary>
	/// One bool argument after the target.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LockUI(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		bool param0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.LockUI(param0);
		return 0;
	}

	/// <summary>
	/// Query wrappers push RoomMan's result and return 1, so Lua gets it as the call's value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMaster(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		bool o = obj.IsMaster();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the bool from RoomMan.IsWorking as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsWorking(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		bool o = obj.IsWorking();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Converts index 2 to a DataRoomItem and returns RoomMan's bool answer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNotSelf(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.DataRoomItem param0 = (CALTAVIA.DataRoomItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataRoomItem));
		bool o = obj.IsNotSelf(param0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Converts index 2 to List&lt;PlayerId&gt; and passes the whole list to RoomMan in one call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAppliedFriendUuids(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		System.Collections.Generic.List<CALTAVIA.PlayerId> param0 = (System.Collections.Generic.List<CALTAVIA.PlayerId>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CALTAVIA.PlayerId>));
		obj.AddAppliedFriendUuids(param0);
		return 0;
	}

	/// <summary>
	/// Reads one PlayerId and pushes RoomMan's bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFriendUuidApplied(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.PlayerId param0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.IsFriendUuidApplied(param0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reads one PlayerId; no result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddInvitedFriendUuid(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.PlayerId param0 = LuaScriptMgr.GetPlayerId(L, 2);
		obj.AddInvitedFriendUuid(param0);
		return 0;
	}

	/// <summary>
	/// Reads one PlayerId and pushes RoomMan's bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFriendUuidInvited(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.PlayerId param0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.IsFriendUuidInvited(param0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The element arrives as a number, is truncated to int and cast to HeroElement; any int is
	/// accepted by the cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRandomSelfHeroSameAsDungeonElement(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.HeroElement param0 = (CALTAVIA.HeroElement)(int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsRandomSelfHeroSameAsDungeonElement(param0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same conversion as IsRandomSelfHeroSameAsDungeonElement, forwarded to the Other variant.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRandomOtherHeroSameAsDungeonElement(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		CALTAVIA.HeroElement param0 = (CALTAVIA.HeroElement)(int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsRandomOtherHeroSameAsDungeonElement(param0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Three slots: the target, a string read with GetLuaString, then an int. The returned string
	/// is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerFullName(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoomMan obj = (CALTAVIA.RoomMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoomMan");
		string param0 = LuaScriptMgr.GetLuaString(L, 2);
		int param1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = obj.GetPlayerFullName(param0, param1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	/// <summary>
	/// Cached Type of RoomMan, used only by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.RoomMan);
}
