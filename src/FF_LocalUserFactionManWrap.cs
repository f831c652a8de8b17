/*
 * Exposes CALTAVIA.LocalUserFactionMan to Lua scripts as the library FF.LocalUserFactionMan.
 * Register builds one table of callable methods and one of properties, each property with a getter
 * and an optional setter, and hands both to LuaScriptMgr.RegisterLib; scripts can only reach the
 * other static functions through what that call registers. Each function follows the Lua
 * C-function convention: it reads its arguments off the stack of state L with the target object at
 * index 1, calls the matching member, pushes any result and returns how many values it pushed.
 * Setters for callback properties turn a Lua function into a C# delegate that calls back into Lua
 * whenever the manager invokes it. Apart from the cached class type, the wrapper keeps no state,
 * so every call works only on the object passed in from Lua.
 */
using System;
using LuaInterface;

public class FF_LocalUserFactionManWrap
{
	/// <summary>
	/// Cached once per process and pushed unchanged by GetClassType, so scripts can get the
	/// System.Type of the wrapped class without reflection on their side.
	/// </summary>
	static Type classType = typeof(CALTAVIA.LocalUserFactionMan);

	/// <summary>
	/// Must run once against a Lua state before any script touches FF.LocalUserFactionMan; until
	/// then none of the static functions below are reachable from Lua. The state L is passed
	/// straight through to RegisterLib and is not stored here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a name visible to Lua with a static function below, so renaming a
		// string changes the script API while renaming a method only changes this table. "New"
		// maps to the constructor wrapper. ShowMessagePenaltyInEffect is listed twice: once as a
		// dispatcher that picks an overload by argument count, and once as the fixed-arity
		// ShowMessagePenaltyInEffect__Int64 entry.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("WasMemberOfCurrentFactionBefore", WasMemberOfCurrentFactionBefore),
			new LuaMethod("CheckPenaltyInEffect", CheckPenaltyInEffect),
			new LuaMethod("IsApplyingFor", IsApplyingFor),
			new LuaMethod("IsQualifiedFor", IsQualifiedFor),
			new LuaMethod("FoundNew", FoundNew),
			new LuaMethod("ApplyFor", ApplyFor),
			new LuaMethod("CancelApplication", CancelApplication),
			new LuaMethod("Quit", Quit),
			new LuaMethod("Invite", Invite),
			new LuaMethod("FetchRoleData", FetchRoleData),
			new LuaMethod("FetchApplicationRecords", FetchApplicationRecords),
			new LuaMethod("FetchBasicInfo", FetchBasicInfo),
			new LuaMethod("FetchMemberData", FetchMemberData),
			new LuaMethod("FetchAdministrativeData", FetchAdministrativeData),
			new LuaMethod("FetchFacilityData", FetchFacilityData),
			new LuaMethod("FetchEventLogs", FetchEventLogs),
			new LuaMethod("ModifyName", ModifyName),
			new LuaMethod("ModifyBulletin", ModifyBulletin),
			new LuaMethod("Notify", Notify),
			new LuaMethod("SetRecruitConditions", SetRecruitConditions),
			new LuaMethod("ReplyToApplication", ReplyToApplication),
			new LuaMethod("MakeMaster", MakeMaster),
			new LuaMethod("AbortAbdication", AbortAbdication),
			new LuaMethod("MakeViceMaster", MakeViceMaster),
			new LuaMethod("MakeCourtesan", MakeCourtesan),
			new LuaMethod("MakeRegularMember", MakeRegularMember),
			new LuaMethod("Expel", Expel),
			new LuaMethod("EditRemarks", EditRemarks),
			new LuaMethod("BroadcastRecruit", BroadcastRecruit),
			new LuaMethod("Donate", Donate),
			new LuaMethod("AcquireReward", AcquireReward),
			new LuaMethod("UpgradeFacility", UpgradeFacility),
			new LuaMethod("IsDonationRewardAvailable", IsDonationRewardAvailable),
			new LuaMethod("IsDonationRewardAcquired", IsDonationRewardAcquired),
			new LuaMethod("GetReward", GetReward),
			new LuaMethod("GetFactionLevel", GetFactionLevel),
			new LuaMethod("GetFacilityLevel", GetFacilityLevel),
			new LuaMethod("ShowMessagePenaltyInEffect", ShowMessagePenaltyInEffect),
			new LuaMethod("HandleDebugCommandFactionRoleData", HandleDebugCommandFactionRoleData),
			new LuaMethod("OnFetchFactionRoleData", OnFetchFactionRoleData),
			new LuaMethod("ShowMessagePenaltyInEffect__Int64", ShowMessagePenaltyInEffect__Int64),
			new LuaMethod("New", _CreateFF_LocalUserFactionMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Property table for the Lua side. A null setter makes the property read-only from
		// scripts, which holds for every computed state flag such as IsMaster or CanModifyName.
		// The settable entries are the callback properties, MyFaction and AppliedWarSeasonRound.
		// Callback properties come first; their getters return the delegate currently stored on
		// the object.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("GainedMembership", get_GainedMembership, set_GainedMembership),
			new LuaField("LostMembership", get_LostMembership, set_LostMembership),
			new LuaField("UpdatedInfo", get_UpdatedInfo, set_UpdatedInfo),
			new LuaField("UpdatedFunds", get_UpdatedFunds, set_UpdatedFunds),
			new LuaField("UpdatedRecruit", get_UpdatedRecruit, set_UpdatedRecruit),
			new LuaField("UpdatedRecruitConditions", get_UpdatedRecruitConditions, set_UpdatedRecruitConditions),
			new LuaField("UpdatedDonation", get_UpdatedDonation, set_UpdatedDonation),
			new LuaField("UpdatedFacilities", get_UpdatedFacilities, set_UpdatedFacilities),
			new LuaField("UpdatedMembers", get_UpdatedMembers, set_UpdatedMembers),
			new LuaField("UpdatedLogs", get_UpdatedLogs, set_UpdatedLogs),
			new LuaField("SetMemberRemarks", get_SetMemberRemarks, set_SetMemberRemarks),
			new LuaField("SentNotification", get_SentNotification, set_SentNotification),
			new LuaField("SentRecruit", get_SentRecruit, set_SentRecruit),
			new LuaField("DateChange", get_DateChange, set_DateChange),
			new LuaField("AcquiredDonationReward", get_AcquiredDonationReward, set_AcquiredDonationReward),
			new LuaField("FetchedChatData", get_FetchedChatData, set_FetchedChatData),
			new LuaField("Donated", get_Donated, set_Donated),
			new LuaField("UpdatedApplicationStatus", get_UpdatedApplicationStatus, set_UpdatedApplicationStatus),
			new LuaField("UpdatedApplicants", get_UpdatedApplicants, set_UpdatedApplicants),
			new LuaField("FetchedRoleData", get_FetchedRoleData, set_FetchedRoleData),
			new LuaField("FactionId", get_FactionId, null),
			new LuaField("MyFaction", get_MyFaction, set_MyFaction),
			new LuaField("IsDecentMemberOfFaction", get_IsDecentMemberOfFaction, null),
			new LuaField("WasMemberOfCurrentFactionYesterday", get_WasMemberOfCurrentFactionYesterday, null),
			new LuaField("IsMaster", get_IsMaster, null),
			new LuaField("IsViceMaster", get_IsViceMaster, null),
			new LuaField("IsCourtesan", get_IsCourtesan, null),
			new LuaField("IsRegular", get_IsRegular, null),
			new LuaField("Hierarchy", get_Hierarchy, null),
			new LuaField("HasEnoughMoneyToFoundNewFaction", get_HasEnoughMoneyToFoundNewFaction, null),
			new LuaField("RemainingPenaltyCooldown", get_RemainingPenaltyCooldown, null),
			new LuaField("HasNotificationCountLeft", get_HasNotificationCountLeft, null),
			new LuaField("CanApplyWar", get_CanApplyWar, null),
			new LuaField("CanModifyName", get_CanModifyName, null),
			new LuaField("CanModifyBulletin", get_CanModifyBulletin, null),
			new LuaField("CanPublishNotification", get_CanPublishNotification, null),
			new LuaField("CanRecruitNewMember", get_CanRecruitNewMember, null),
			new LuaField("CanSetRecruitConditions", get_CanSetRecruitConditions, null),
			new LuaField("CanAdvertise", get_CanAdvertise, null),
			new LuaField("CanRemarkOthers", get_CanRemarkOthers, null),
			new LuaField("CanRemarkSelf", get_CanRemarkSelf, null),
			new LuaField("CanUpgradeFacility", get_CanUpgradeFacility, null),
			new LuaField("CanChangeRoutineDungeonSettins", get_CanChangeRoutineDungeonSettins, null),
			new LuaField("HasDonatedToday", get_HasDonatedToday, null),
			new LuaField("MyDonationToday", get_MyDonationToday, null),
			new LuaField("NumOfUnacquiredRewards", get_NumOfUnacquiredRewards, null),
			new LuaField("AppliedWarSeasonRound", get_AppliedWarSeasonRound, set_AppliedWarSeasonRound),
			new LuaField("Rewards", get_Rewards, null),
			new LuaField("LastJoinTime", get_LastJoinTime, null),
			new LuaField("IsChangedFactionToday", get_IsChangedFactionToday, null),
		};

		// The library name string is the global path scripts use. CALTAVIA.LocalUserFactionMan is
		// the type being wrapped. CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan> is passed as the
		// base type argument, so a change to the class hierarchy needs this argument checked too.
		LuaScriptMgr.RegisterLib(L, "FF.LocalUserFactionMan", typeof(CALTAVIA.LocalUserFactionMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>));
	}

	/// <summary>
	/// Marks the static method as a target for calls coming back from native Lua code.
	/// Ahead-of-time compiled Mono and IL2CPP builds need this attribute on every function handed
	/// to Lua as a LuaCSFunction. Every wrapper in this class carries it for that reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_LocalUserFactionMan(IntPtr L)
	{
		// The argument count on the stack decides whether construction is allowed.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form builds an object. FF.LocalUserFactionMan.New() with dot
		// syntax leaves 0 values on the stack and succeeds. FF.LocalUserFactionMan:New() with
		// colon syntax passes the library table as an implicit first argument, so the count is 1
		// and the call falls into the error branch.
		if (count == 0)
		{
			CALTAVIA.LocalUserFactionMan obj = new CALTAVIA.LocalUserFactionMan();
			// The new instance is handed to Lua as an object reference. Return value 1 tells Lua
			// exactly one result, the object, sits on top of the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any non-zero count, including a stray self argument, is reported as invalid
			// arguments with the Lua-visible method name so the script error names the call the
			// script made.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LocalUserFactionMan.New");
		}

		// Only reached if luaL_error returns; it reports no results to Lua.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type and reports one result; no argument is read, so it works with or
		// without a self argument.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GainedMembership(IntPtr L)
	{
		// Every property getter follows this pattern: index 1 holds the object the script indexed,
		// for example m in m.GainedMembership. A null result casts to null without error, but a
		// value of some other .NET type makes the cast throw InvalidCastException before the null
		// check is reached.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		// A nil or missing target is reported through NilTargetError with the property name, so
		// the script error message names the property it tried to read.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "GainedMembership");

		// The delegate currently stored in GainedMembership is pushed as it is; reading a callback
		// property returns the handler last assigned, either by a script or by C# code.
		LuaScriptMgr.Push(L, obj.GainedMembership);
		// Each getter returns 1 because it pushes exactly one value, the property's current value.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LostMembership(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "LostMembership");

		// Same pattern as GainedMembership: the stored LostMembership handler is pushed as is.
		LuaScriptMgr.Push(L, obj.LostMembership);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatedInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedInfo");

		// Returns the UpdatedInfo callback object; a script can read it to chain or restore a
		// previous handler before overwriting it.
		LuaScriptMgr.Push(L, obj.UpdatedInfo);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatedFunds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedFunds");

		LuaScriptMgr.Push(L, obj.UpdatedFunds);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatedRecruit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedRecruit");

		LuaScriptMgr.Push(L, obj.UpdatedRecruit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatedRecruitConditions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedRecruitConditions");

		LuaScriptMgr.Push(L, obj.UpdatedRecruitConditions);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatedDonation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedDonation");

		// The UpdatedDonation handler is pushed; the Donated property below carries event
		// arguments, while this one is a plain FFAction.
		LuaScriptMgr.Push(L, obj.UpdatedDonation);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatedFacilities(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedFacilities");

		LuaScriptMgr.Push(L, obj.UpdatedFacilities);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatedMembers(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedMembers");

		LuaScriptMgr.Push(L, obj.UpdatedMembers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatedLogs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedLogs");

		LuaScriptMgr.Push(L, obj.UpdatedLogs);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SetMemberRemarks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "SetMemberRemarks");

		LuaScriptMgr.Push(L, obj.SetMemberRemarks);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SentNotification(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "SentNotification");

		LuaScriptMgr.Push(L, obj.SentNotification);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SentRecruit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "SentRecruit");

		LuaScriptMgr.Push(L, obj.SentRecruit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DateChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "DateChange");

		LuaScriptMgr.Push(L, obj.DateChange);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AcquiredDonationReward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "AcquiredDonationReward");

		// AcquiredDonationReward holds an FFAction<Int32>; reading it gives the delegate, not the
		// last reward value.
		LuaScriptMgr.Push(L, obj.AcquiredDonationReward);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FetchedChatData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FetchedChatData");

		// FetchedChatData holds a two-argument delegate (sender object plus FactionChatEventArgs);
		// reading it from Lua returns that delegate.
		LuaScriptMgr.Push(L, obj.FetchedChatData);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Donated(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Donated");

		LuaScriptMgr.Push(L, obj.Donated);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatedApplicationStatus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedApplicationStatus");

		LuaScriptMgr.Push(L, obj.UpdatedApplicationStatus);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatedApplicants(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedApplicants");

		LuaScriptMgr.Push(L, obj.UpdatedApplicants);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FetchedRoleData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FetchedRoleData");

		// FetchedRoleData holds the delegate that carries FactionRoleEventArgs;
		// OnFetchFactionRoleData and HandleDebugCommandFactionRoleData at the end of this class
		// take the same two parameter types.
		LuaScriptMgr.Push(L, obj.FetchedRoleData);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FactionId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FactionId");

		// Read-only from Lua; FactionId has no setter entry in the field table, so an assignment
		// from a script is not routed to any function here.
		LuaScriptMgr.Push(L, obj.FactionId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MyFaction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MyFaction");

		// MyFaction is pushed with PushObject, so Lua receives a reference to the
		// CALTAVIA.DataFaction instance rather than a copy of its fields; the set_MyFaction
		// wrapper below replaces that reference.
		LuaScriptMgr.PushObject(L, obj.MyFaction);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsDecentMemberOfFaction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsDecentMemberOfFaction");

		// Computed flags like IsDecentMemberOfFaction are read fresh from the object on each
		// access; nothing is cached on the Lua side by this wrapper.
		LuaScriptMgr.Push(L, obj.IsDecentMemberOfFaction);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WasMemberOfCurrentFactionYesterday(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "WasMemberOfCurrentFactionYesterday");

		// Read-only flag; the method WasMemberOfCurrentFactionBefore further down takes an Int64
		// argument that scripts supply themselves.
		LuaScriptMgr.Push(L, obj.WasMemberOfCurrentFactionYesterday);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsMaster(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsMaster");

		// The four role flags IsMaster, IsViceMaster, IsCourtesan and IsRegular each have their
		// own getter; Hierarchy below exposes the role as one number.
		LuaScriptMgr.Push(L, obj.IsMaster);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsViceMaster(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsViceMaster");

		LuaScriptMgr.Push(L, obj.IsViceMaster);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsCourtesan(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsCourtesan");

		LuaScriptMgr.Push(L, obj.IsCourtesan);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsRegular(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsRegular");

		LuaScriptMgr.Push(L, obj.IsRegular);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Hierarchy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Hierarchy");

		// Hierarchy is cast to int before pushing, so scripts see the enum's underlying number
		// rather than an enum object, and comparisons in Lua must use those numeric values.
		LuaScriptMgr.Push(L, (int)obj.Hierarchy);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HasEnoughMoneyToFoundNewFaction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "HasEnoughMoneyToFoundNewFaction");

		// Boolean result pushed directly; no arguments beyond the object are read.
		LuaScriptMgr.Push(L, obj.HasEnoughMoneyToFoundNewFaction);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RemainingPenaltyCooldown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "RemainingPenaltyCooldown");

		// Pushed with whatever numeric type RemainingPenaltyCooldown has; CheckPenaltyInEffect and
		// ShowMessagePenaltyInEffect are the related methods scripts can call.
		LuaScriptMgr.Push(L, obj.RemainingPenaltyCooldown);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HasNotificationCountLeft(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "HasNotificationCountLeft");

		// HasNotificationCountLeft is a read-only flag; Notify further down is the method that
		// sends a notification.
		LuaScriptMgr.Push(L, obj.HasNotificationCountLeft);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanApplyWar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanApplyWar");

		// Each Can* getter below pushes one boolean and has no setter, so scripts can query
		// permissions but not grant them.
		LuaScriptMgr.Push(L, obj.CanApplyWar);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanModifyName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanModifyName");

		LuaScriptMgr.Push(L, obj.CanModifyName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanModifyBulletin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanModifyBulletin");

		LuaScriptMgr.Push(L, obj.CanModifyBulletin);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanPublishNotification(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanPublishNotification");

		LuaScriptMgr.Push(L, obj.CanPublishNotification);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanRecruitNewMember(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanRecruitNewMember");

		LuaScriptMgr.Push(L, obj.CanRecruitNewMember);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanSetRecruitConditions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanSetRecruitConditions");

		LuaScriptMgr.Push(L, obj.CanSetRecruitConditions);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanAdvertise(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanAdvertise");

		LuaScriptMgr.Push(L, obj.CanAdvertise);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanRemarkOthers(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanRemarkOthers");

		LuaScriptMgr.Push(L, obj.CanRemarkOthers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanRemarkSelf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanRemarkSelf");

		LuaScriptMgr.Push(L, obj.CanRemarkSelf);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanUpgradeFacility(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanUpgradeFacility");

		LuaScriptMgr.Push(L, obj.CanUpgradeFacility);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanChangeRoutineDungeonSettins(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CanChangeRoutineDungeonSettins");

		// The property name CanChangeRoutineDungeonSettins must match the C# member exactly, both
		// here and in the field table string.
		LuaScriptMgr.Push(L, obj.CanChangeRoutineDungeonSettins);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HasDonatedToday(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "HasDonatedToday");

		// HasDonatedToday and MyDonationToday together describe today's donation; Donate takes a
		// FactionDonationLevel number.
		LuaScriptMgr.Push(L, obj.HasDonatedToday);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MyDonationToday(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MyDonationToday");

		// MyDonationToday is cast to int before pushing, so scripts get its numeric value; if the
		// property is an enum, Lua sees its underlying number.
		LuaScriptMgr.Push(L, (int)obj.MyDonationToday);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NumOfUnacquiredRewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "NumOfUnacquiredRewards");

		// NumOfUnacquiredRewards is pushed as a number; IsDonationRewardAvailable and
		// IsDonationRewardAcquired ask about single rewards by bitmask value.
		LuaScriptMgr.Push(L, obj.NumOfUnacquiredRewards);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AppliedWarSeasonRound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "AppliedWarSeasonRound");

		// AppliedWarSeasonRound is one of the two plain data properties with a setter;
		// set_AppliedWarSeasonRound reads the new value as a long.
		LuaScriptMgr.Push(L, obj.AppliedWarSeasonRound);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Rewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Rewards");

		// Rewards is pushed with PushArray, so Lua receives the array rather than a single object;
		// GetReward further down pushes its ConfBonus array the same way.
		LuaScriptMgr.PushArray(L, obj.Rewards);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LastJoinTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "LastJoinTime");

		// LastJoinTime is pushed directly with the Push overload chosen by its declared type.
		LuaScriptMgr.Push(L, obj.LastJoinTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsChangedFactionToday(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "IsChangedFactionToday");

		// Last getter; IsChangedFactionToday is read-only like the other computed flags.
		LuaScriptMgr.Push(L, obj.IsChangedFactionToday);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GainedMembership(IntPtr L)
	{
		// Setter pattern: index 1 is the target object and the new value is read from index 3, so
		// these functions expect the property-assignment call shape produced by the registration
		// above rather than a plain method call.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		// A nil target is reported with the property name before any assignment is attempted.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "GainedMembership");

		// Only the Lua type of the value is checked, to choose between the two conversion paths
		// below.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		// A non-function value goes through GetNetObject with the delegate type, so a script can
		// pass back a delegate it read earlier from the getter, for example to restore a saved
		// handler.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Assignment replaces the stored handler; any handler set earlier by C# code or
			// another script is dropped, not combined.
			obj.GainedMembership = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// A Lua function is converted into a LuaFunction handle that the closure below keeps
			// alive for as long as the delegate is stored on the object.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper delegate takes no parameters, matching FFAction, and calls the Lua
			// function with no arguments each time the manager invokes GainedMembership.
			obj.GainedMembership = () =>
			{
				func.Call();
			};
		}

		// Setters push nothing, so they report zero results.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LostMembership(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "LostMembership");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Same two-path conversion as set_GainedMembership, storing the result in
			// LostMembership and replacing any earlier handler.
			obj.LostMembership = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Invoking LostMembership later calls the stored Lua function with no arguments.
			obj.LostMembership = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdatedInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedInfo");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// UpdatedInfo and the other parameterless callbacks that follow all use this shape: a
			// .NET delegate is stored as is, while a Lua function is wrapped in a no-argument
			// closure.
			obj.UpdatedInfo = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures func, so the Lua function stays referenced through the delegate
			// until UpdatedInfo is reassigned.
			obj.UpdatedInfo = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdatedFunds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedFunds");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// UpdatedFunds follows the same rule; only one handler is kept at a time.
			obj.UpdatedFunds = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.UpdatedFunds = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdatedRecruit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedRecruit");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// UpdatedRecruit: same replacement semantics as the other FFAction setters.
			obj.UpdatedRecruit = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.UpdatedRecruit = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdatedRecruitConditions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedRecruitConditions");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// UpdatedRecruitConditions handler; SetRecruitConditions further down is the call that
			// changes the conditions themselves.
			obj.UpdatedRecruitConditions = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.UpdatedRecruitConditions = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdatedDonation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedDonation");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// UpdatedDonation handler, assigned the same way as the other FFAction callbacks.
			obj.UpdatedDonation = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.UpdatedDonation = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdatedFacilities(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedFacilities");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// UpdatedFacilities handler; the manager invokes it, and this setter only decides what
			// gets stored.
			obj.UpdatedFacilities = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.UpdatedFacilities = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdatedMembers(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedMembers");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// UpdatedMembers handler; the Lua wrapper passes no member data, so a script that
			// needs details must read them from the object after the callback fires.
			obj.UpdatedMembers = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.UpdatedMembers = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdatedLogs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedLogs");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// UpdatedLogs handler, same conversion rule.
			obj.UpdatedLogs = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.UpdatedLogs = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SetMemberRemarks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "SetMemberRemarks");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// SetMemberRemarks here is a callback property, not a method; EditRemarks is the
			// method that changes remarks.
			obj.SetMemberRemarks = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.SetMemberRemarks = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SentNotification(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "SentNotification");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// SentNotification handler, replaced on each assignment.
			obj.SentNotification = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.SentNotification = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SentRecruit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "SentRecruit");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// SentRecruit handler, replaced on each assignment.
			obj.SentRecruit = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.SentRecruit = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_DateChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "DateChange");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// DateChange handler; the other delegate setters use the same two-path rule.
			obj.DateChange = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.DateChange = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AcquiredDonationReward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "AcquiredDonationReward");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// AcquiredDonationReward takes one Int32, so a non-function value must convert to
			// FFAction<Int32>.
			obj.AcquiredDonationReward = (CALTAVIA.FFAction<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Int32>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure accepts the Int32 the manager passes and forwards it to Lua as the
			// function's single argument.
			obj.AcquiredDonationReward = (System.Int32 param0) =>
			{
				// BeginPCall records the stack top so EndPCall can restore the stack afterwards;
				// the pushed argument and anything the function leaves behind are cleared by that
				// restore.
				int _funcTop = func.BeginPCall();
				// The argument is pushed onto the state L captured by this setter, after
				// BeginPCall has placed the function.
				LuaScriptMgr.Push(L, param0);
				// The 1 tells PCall how many arguments were pushed after the function; it must
				// match the number of Push calls above, or Lua receives the wrong arguments.
				func.PCall(_funcTop, 1);
				// Restores the stack to the recorded top whether or not the Lua function returned
				// values.
				func.EndPCall(_funcTop);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FetchedChatData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FetchedChatData");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Two-parameter callbacks use FFAction<Object, EventArgs type>; a .NET delegate must
			// match that exact generic type for GetNetObject to accept it.
			obj.FetchedChatData = (CALTAVIA.FFAction<System.Object,CALTAVIA.FactionChatEventArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FactionChatEventArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure receives the sender and a FactionChatEventArgs and forwards both to Lua
			// in that order.
			obj.FetchedChatData = (System.Object param0,CALTAVIA.FactionChatEventArgs param1) =>
			{
				int _funcTop = func.BeginPCall();
				// The sender is typed System.Object, so it is pushed with PushVarObject rather
				// than a typed Push overload; its runtime type decides what the Lua side receives.
				LuaScriptMgr.PushVarObject(L, param0);
				// The event arguments are pushed as an object reference, so a Lua handler reads
				// their fields directly from the C# instance.
				LuaScriptMgr.PushObject(L, param1);
				// Argument count 2 matches the two pushes above; adding a parameter means adding a
				// push and raising this number together.
				func.PCall(_funcTop, 2);
				func.EndPCall(_funcTop);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Donated(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Donated");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Donated uses FactionDonationEventArgs; the conversion and call pattern match
			// FetchedChatData.
			obj.Donated = (CALTAVIA.FFAction<System.Object,CALTAVIA.FactionDonationEventArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FactionDonationEventArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Sender first, event arguments second; a Lua handler is written as function(sender,
			// args).
			obj.Donated = (System.Object param0,CALTAVIA.FactionDonationEventArgs param1) =>
			{
				int _funcTop = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(_funcTop, 2);
				func.EndPCall(_funcTop);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdatedApplicationStatus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedApplicationStatus");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// UpdatedApplicationStatus carries FactionApplicationEventArgs, delivered to Lua the
			// same way.
			obj.UpdatedApplicationStatus = (CALTAVIA.FFAction<System.Object,CALTAVIA.FactionApplicationEventArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FactionApplicationEventArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The Lua handler receives the sender and the application event arguments as its two
			// parameters.
			obj.UpdatedApplicationStatus = (System.Object param0,CALTAVIA.FactionApplicationEventArgs param1) =>
			{
				int _funcTop = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(_funcTop, 2);
				func.EndPCall(_funcTop);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdatedApplicants(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UpdatedApplicants");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// UpdatedApplicants carries FactionApplicantsEventArgs.
			obj.UpdatedApplicants = (CALTAVIA.FFAction<System.Object,CALTAVIA.FactionApplicantsEventArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FactionApplicantsEventArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same two-argument forwarding as the other event-args callbacks.
			obj.UpdatedApplicants = (System.Object param0,CALTAVIA.FactionApplicantsEventArgs param1) =>
			{
				int _funcTop = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(_funcTop, 2);
				func.EndPCall(_funcTop);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FetchedRoleData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FetchedRoleData");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// FetchedRoleData carries FactionRoleEventArgs, the same type OnFetchFactionRoleData
			// takes as its second parameter.
			obj.FetchedRoleData = (CALTAVIA.FFAction<System.Object,CALTAVIA.FactionRoleEventArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FactionRoleEventArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// When the manager raises FetchedRoleData, a Lua handler assigned here receives the
			// sender and the role event arguments.
			obj.FetchedRoleData = (System.Object param0,CALTAVIA.FactionRoleEventArgs param1) =>
			{
				int _funcTop = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(_funcTop, 2);
				func.EndPCall(_funcTop);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MyFaction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "MyFaction");

		// MyFaction accepts a value that GetNetObject converts to CALTAVIA.DataFaction; the object
		// reference is stored as it is, so later changes made through either side show up in both.
		obj.MyFaction = (CALTAVIA.DataFaction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataFaction));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AppliedWarSeasonRound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "AppliedWarSeasonRound");

		// GetLong reads the Lua number as a 64-bit integer before it is stored in
		// AppliedWarSeasonRound.
		obj.AppliedWarSeasonRound = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// Method wrappers check the exact count including the object itself: OnInit takes no
		// parameters, so the script must call it with colon syntax, as in m:OnInit(), which gives
		// a count of 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches the target at index 1 and uses the library name for its error
		// text when that slot does not hold a usable object.
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int WasMemberOfCurrentFactionBefore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// The Int64 parameter is read with GetLong, so scripts pass a plain number; the same
		// reading is used by every method here that takes an Int64 argument.
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		// The boolean result is pushed and 1 returned, so scripts receive it as the call's only
		// return value.
		System.Boolean o = obj.WasMemberOfCurrentFactionBefore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckPenaltyInEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// GetBoolean converts stack slot 2; the boolean is passed unchanged to
		// CheckPenaltyInEffect.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.Boolean o = obj.CheckPenaltyInEffect(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsApplyingFor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// IsApplyingFor takes an Int64 argument, read from index 2 after the self object.
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		System.Boolean o = obj.IsApplyingFor(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsQualifiedFor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// Unlike IsApplyingFor, IsQualifiedFor takes a whole CALTAVIA.DataFaction object, which
		// must come from the C# side, for example from MyFaction or event arguments.
		CALTAVIA.DataFaction arg0 = (CALTAVIA.DataFaction)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataFaction));
		System.Boolean o = obj.IsQualifiedFor(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FoundNew(IntPtr L)
	{
		// FoundNew needs self plus two arguments, three stack values in all.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// The first argument is read as a string.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// GetNumber returns a double and the cast truncates toward zero: 7.9 becomes 7 and -1.5
		// becomes -1 before FoundNew sees it.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.FoundNew(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ApplyFor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// ApplyFor and CancelApplication both take one Int64 argument, read from index 2.
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.ApplyFor(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CancelApplication(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.CancelApplication(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Quit(IntPtr L)
	{
		// Quit takes no arguments beyond self, so the count must be exactly 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		obj.Quit();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Invite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// Invite takes one Int64 argument, read with GetLong.
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.Invite(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FetchRoleData(IntPtr L)
	{
		// The Fetch* methods take no arguments and return nothing to Lua; their results, if any,
		// reach scripts through the callback properties set above, such as FetchedRoleData.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		obj.FetchRoleData();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FetchApplicationRecords(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		obj.FetchApplicationRecords();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FetchBasicInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		obj.FetchBasicInfo();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FetchMemberData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		obj.FetchMemberData();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FetchAdministrativeData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		obj.FetchAdministrativeData();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FetchFacilityData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		obj.FetchFacilityData();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FetchEventLogs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		obj.FetchEventLogs();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ModifyName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// ModifyName, ModifyBulletin, Notify and BroadcastRecruit each take a single string
		// argument from index 2.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ModifyName(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ModifyBulletin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ModifyBulletin(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Notify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Notify(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetRecruitConditions(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// The recruit conditions must be a CALTAVIA.FactionRecruitConditions object converted
		// through GetNetObject.
		CALTAVIA.FactionRecruitConditions arg0 = (CALTAVIA.FactionRecruitConditions)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FactionRecruitConditions));
		obj.SetRecruitConditions(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReplyToApplication(IntPtr L)
	{
		// ReplyToApplication takes self, an applicant object and a boolean, three stack values in
		// all.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// The applicant must be a CALTAVIA.DataFactionApplicant object, such as one received
		// through the UpdatedApplicants callback arguments.
		CALTAVIA.DataFactionApplicant arg0 = (CALTAVIA.DataFactionApplicant)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataFactionApplicant));
		// The boolean argument is read from index 3 and passed second to ReplyToApplication.
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ReplyToApplication(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MakeMaster(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// MakeMaster, AbortAbdication, MakeViceMaster, MakeCourtesan, MakeRegularMember and Expel
		// all take one Int64 argument, read the same way.
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.MakeMaster(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AbortAbdication(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.AbortAbdication(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MakeViceMaster(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.MakeViceMaster(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MakeCourtesan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.MakeCourtesan(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MakeRegularMember(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.MakeRegularMember(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Expel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.Expel(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EditRemarks(IntPtr L)
	{
		// EditRemarks takes an Int64 and a string; the order on the stack must be number first,
		// then text.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.EditRemarks(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BroadcastRecruit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.BroadcastRecruit(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Donate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// The Lua number is truncated to int and then cast to CALTAVIA.FactionDonationLevel; the
		// wrapper does no range check, so any int reaches Donate, whether or not the enum defines
		// it.
		CALTAVIA.FactionDonationLevel arg0 = (CALTAVIA.FactionDonationLevel)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.Donate(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AcquireReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// Bitmask arguments go through the same double-to-int-to-enum path, so a script passes the
		// numeric flag value; a fractional number such as 4.5 is truncated to 4.
		CALTAVIA.FactionDonationRewardBitmask arg0 = (CALTAVIA.FactionDonationRewardBitmask)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.AcquireReward(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpgradeFacility(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// The facility type is also passed as a number and cast to CALTAVIA.FactionFacilityType
		// without validation.
		CALTAVIA.FactionFacilityType arg0 = (CALTAVIA.FactionFacilityType)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.UpgradeFacility(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsDonationRewardAvailable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		CALTAVIA.FactionDonationRewardBitmask arg0 = (CALTAVIA.FactionDonationRewardBitmask)(int)LuaScriptMgr.GetNumber(L, 2);
		// The boolean answer for the given bitmask is pushed as the single result.
		System.Boolean o = obj.IsDonationRewardAvailable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsDonationRewardAcquired(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		CALTAVIA.FactionDonationRewardBitmask arg0 = (CALTAVIA.FactionDonationRewardBitmask)(int)LuaScriptMgr.GetNumber(L, 2);
		// Same argument conversion as IsDonationRewardAvailable; the result is one boolean.
		System.Boolean o = obj.IsDonationRewardAcquired(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		CALTAVIA.FactionDonationRewardBitmask arg0 = (CALTAVIA.FactionDonationRewardBitmask)(int)LuaScriptMgr.GetNumber(L, 2);
		// GetReward returns an array of CALTAVIA.ConfBonus for the given bitmask.
		CALTAVIA.ConfBonus[] o = obj.GetReward(arg0);
		// PushArray hands the whole array to Lua as one value, so the wrapper still reports a
		// single result.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFactionLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// No arguments beyond self; the faction level is pushed as one number.
		System.Int32 o = obj.GetFactionLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFacilityLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// The facility type number is cast as in UpgradeFacility before the level is looked up.
		CALTAVIA.FactionFacilityType arg0 = (CALTAVIA.FactionFacilityType)(int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.GetFacilityLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ShowMessagePenaltyInEffect(IntPtr L)
    {
        // Overload dispatch depends only on the number of values on the stack, self included;
        // argument types are not inspected.
        int count = LuaDLL.lua_gettop(L);

        // Count 1 means only self: m:ShowMessagePenaltyInEffect() calls the parameterless
        // overload.
        if (count == 1)
        {
			CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
			obj.ShowMessagePenaltyInEffect();
			return 0;
        }
        else if (count == 2)
        {
			// Count 2 means self plus one value, read with GetLong and passed to the Int64
			// overload; m:ShowMessagePenaltyInEffect(5) takes this branch.
			CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
			obj.ShowMessagePenaltyInEffect(arg0);
			return 0;
        }
        else
        {
			// Any other count, such as a dot-syntax call with no self (count 0) or three values,
			// raises an error naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LocalUserFactionMan.ShowMessagePenaltyInEffect");
        }

        // Reached only after luaL_error; no result is reported.
        return 0;
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowMessagePenaltyInEffect__Int64(IntPtr L)
	{
		// Fixed-arity entry for the Int64 overload: exactly self plus one number, and the same
		// work as the count-2 branch of ShowMessagePenaltyInEffect.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.ShowMessagePenaltyInEffect(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HandleDebugCommandFactionRoleData(IntPtr L)
	{
		// Takes self, a sender and event arguments, the same shape as the FetchedRoleData
		// callback, so scripts can supply role data by hand.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// GetVarObject accepts any Lua value for the System.Object sender, since that parameter
		// has no fixed type.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		// The second argument must convert to CALTAVIA.FactionRoleEventArgs.
		CALTAVIA.FactionRoleEventArgs arg1 = (CALTAVIA.FactionRoleEventArgs)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FactionRoleEventArgs));
		obj.HandleDebugCommandFactionRoleData(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnFetchFactionRoleData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.LocalUserFactionMan obj = (CALTAVIA.LocalUserFactionMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.LocalUserFactionMan");
		// Same argument reading as HandleDebugCommandFactionRoleData: any value as sender, then a
		// FactionRoleEventArgs object, passed to OnFetchFactionRoleData in that order.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		CALTAVIA.FactionRoleEventArgs arg1 = (CALTAVIA.FactionRoleEventArgs)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FactionRoleEventArgs));
		obj.OnFetchFactionRoleData(arg0,arg1);
		return 0;
	}
}
