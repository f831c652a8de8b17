/*
 * Exposes Client.Character.Player to Lua scripts. Register publishes a table of static callbacks
 * and property accessors under the name Client.Character.Player. Each callback reads its arguments
 * from the Lua stack, calls the matching Player member and pushes any result back. Instance calls
 * expect the Player in stack slot 1 with the arguments after it, so every argument count checked
 * here includes that self slot. The overloaded members CreateHero and CheckTroopCondition get a
 * dispatcher that picks an overload by argument count or type, plus fixed-signature entries that
 * skip the choice. Each callback returns the number of results it pushed, following the Lua C
 * function convention.
 */
using LuaInterface;

/// <summary>
/// Holds no Player state of its own, only static callbacks and the cached classType. Every method
/// call therefore works on whichever Player instance Lua passes in slot 1.
/// </summary>
public class Client_Character_PlayerWrap {
	/// <summary>
	/// Must run against a Lua state before scripts can use Client.Character.Player; until then none
	/// of the names below resolve on the Lua side. L is the native Lua state handle and is passed
	/// straight through to RegisterLib.
	/// </summary>
	public static void Register(System.IntPtr L) {
		// Each entry pairs the name Lua sees with the static callback that serves it. CreateHero
		// and CheckTroopCondition are registered as dispatchers and again under names with a
		// signature suffix, such as CreateHero__Int32_DataHero_Boolean_Boolean_Boolean_Boolean, so
		// a script can name one overload directly. New maps to the constructor callback.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("GetDamageRageGainRate", GetDamageRageGainRate),
			new LuaMethod("SetEidolon", SetEidolon),
			new LuaMethod("SetEidolonCoupleLevel", SetEidolonCoupleLevel),
			new LuaMethod("SetPositionOfAllHero", SetPositionOfAllHero),
			new LuaMethod("SetPositionOfAllHero_PVP", SetPositionOfAllHero_PVP),
			new LuaMethod("SetPositionOfAllHero_PeakPVP", SetPositionOfAllHero_PeakPVP),
			new LuaMethod("RefreshMainHeroSkin", RefreshMainHeroSkin),
			new LuaMethod("SetRotationOfAllHero", SetRotationOfAllHero),
			new LuaMethod("HasOffBattleHero", HasOffBattleHero),
			new LuaMethod("SwitchPartner", SwitchPartner),
			new LuaMethod("SetEidolonPower", SetEidolonPower),
			new LuaMethod("CanCastEidolonSkill", CanCastEidolonSkill),
			new LuaMethod("EidolonSkillCasted", EidolonSkillCasted),
			new LuaMethod("UltiSkillCasted", UltiSkillCasted),
			new LuaMethod("AddEidolonPower", AddEidolonPower),
			new LuaMethod("SetFightStatus", SetFightStatus),
			new LuaMethod("GetFightStatus", GetFightStatus),
			new LuaMethod("AddTroopHero", AddTroopHero),
			new LuaMethod("CreateTroops", CreateTroops),
			new LuaMethod("GetSummonHeroes", GetSummonHeroes),
			new LuaMethod("CreateSummonedHero", CreateSummonedHero),
			new LuaMethod("CreateHero", CreateHero),
			new LuaMethod("GetHero", GetHero),
			new LuaMethod("GetHeroByUUID", GetHeroByUUID),
			new LuaMethod("ForEachHero", ForEachHero),
			new LuaMethod("DestroyAllHeros", DestroyAllHeros),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("GetEquipedEidolonSkillId", GetEquipedEidolonSkillId),
			new LuaMethod("CastEidolonSkill", CastEidolonSkill),
			new LuaMethod("SetCamp", SetCamp),
			new LuaMethod("Tick", Tick),
			new LuaMethod("CheckDeath", CheckDeath),
			new LuaMethod("IsEnabled", IsEnabled),
			new LuaMethod("EnableControl", EnableControl),
			new LuaMethod("IsDead", IsDead),
			new LuaMethod("ClearBattleState", ClearBattleState),
			new LuaMethod("ResetBehavior", ResetBehavior),
			new LuaMethod("SetStageNotDamageable", SetStageNotDamageable),
			new LuaMethod("ResetUltiSkillCoolTime", ResetUltiSkillCoolTime),
			new LuaMethod("StartFight", StartFight),
			new LuaMethod("EndFight", EndFight),
			new LuaMethod("FightRealStart", FightRealStart),
			new LuaMethod("SetPet", SetPet),
			new LuaMethod("EquipEidolonCoupleSkill", EquipEidolonCoupleSkill),
			new LuaMethod("EquipLeaderSkill", EquipLeaderSkill),
			new LuaMethod("ClearLeaderSkill", ClearLeaderSkill),
			new LuaMethod("SetAssistHeroes", SetAssistHeroes),
			new LuaMethod("HasHeroDestinyActiveInTroop", HasHeroDestinyActiveInTroop),
			new LuaMethod("ActiveHeroDestiny", ActiveHeroDestiny),
			new LuaMethod("IsHeroDestinyActive", IsHeroDestinyActive),
			new LuaMethod("HasHeroInTroopByCfgId", HasHeroInTroopByCfgId),
			new LuaMethod("HasHeroInTroopAndAssistByCfgId", HasHeroInTroopAndAssistByCfgId),
			new LuaMethod("CheckTroopCondition", CheckTroopCondition),
			new LuaMethod("Relive", Relive),
			new LuaMethod("ApplyFightPowerSuppressData", ApplyFightPowerSuppressData),
			new LuaMethod("GetMidPosition", GetMidPosition),
			new LuaMethod("SetBirthPoint", SetBirthPoint),
			new LuaMethod("GetNormOfFightPower", GetNormOfFightPower),
			new LuaMethod("GetAverageAttack", GetAverageAttack),
			new LuaMethod("GetPetCaptainIconView", GetPetCaptainIconView),
			new LuaMethod("RefreshScenePet", RefreshScenePet),
			new LuaMethod("CreateHero__Int32_DataHero_Boolean_Boolean_Boolean_Boolean", CreateHero__Int32_DataHero_Boolean_Boolean_Boolean_Boolean),
			new LuaMethod("CreateHero__Int32_DataHero_Boolean_Boolean_Boolean_Boolean_Int32", CreateHero__Int32_DataHero_Boolean_Boolean_Boolean_Boolean_Int32),
			new LuaMethod("CheckTroopCondition__TroopElementCondition", CheckTroopCondition__TroopElementCondition),
			new LuaMethod("CheckTroopCondition__TroopHeroCondition", CheckTroopCondition__TroopHeroCondition),
			new LuaMethod("New", _CreateClient_Character_Player),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Properties are exposed as getter and setter pairs. A null setter means no setter is
		// supplied here, so of the nineteen entries only MaxEidolonPower, info, FightPower and
		// MainTownStatus have a setter.
		LuaField[] fields = new LuaField[]{
			new LuaField("HeroNum", get_HeroNum, null),
			new LuaField("TroopNum", get_TroopNum, null),
			new LuaField("PartnerNum", get_PartnerNum, null),
			new LuaField("MaxEidolonPower", get_MaxEidolonPower, set_MaxEidolonPower),
			new LuaField("info", get_info, set_info),
			new LuaField("SwitchPartnerCounter", get_SwitchPartnerCounter, null),
			new LuaField("SubstituteLeader", get_SubstituteLeader, null),
			new LuaField("PlayerID", get_PlayerID, null),
			new LuaField("Name", get_Name, null),
			new LuaField("TitleId", get_TitleId, null),
			new LuaField("FactionName", get_FactionName, null),
			new LuaField("Level", get_Level, null),
			new LuaField("EidolonPower", get_EidolonPower, null),
			new LuaField("EidolonID", get_EidolonID, null),
			new LuaField("EidolonCoupleLevel", get_EidolonCoupleLevel, null),
			new LuaField("Avatar", get_Avatar, null),
			new LuaField("CurrentLeader", get_CurrentLeader, null),
			new LuaField("FightPower", get_FightPower, set_FightPower),
			new LuaField("MainTownStatus", get_MainTownStatus, set_MainTownStatus),
		};

		// Binds both arrays to the dotted Lua name and to the Player type. typeof(object) is
		// passed as the base type.
		LuaScriptMgr.RegisterLib(L, "Client.Character.Player", typeof(Client.Character.Player), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute marks the static method as a native callback, which ahead-of-time platforms
	/// need for functions handed to the Lua runtime. This callback serves Player.New: only a call
	/// with no arguments builds a Player, pushes it and reports one result. Any other argument
	/// count raises a Lua error and reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClient_Character_Player(System.IntPtr L) {
		// lua_gettop gives the number of values on the stack, which at entry equals the number of
		// arguments Lua passed.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			Client.Character.Player obj = new Client.Character.Player();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Player.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the cached classType field and reads no arguments, so it answers the same whether or
	/// not a Player sits in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// HeroNum, TroopNum, PartnerNum and MaxEidolonPower are static members of Player. Their
	/// getters read nothing from the stack and return the same value whichever Player Lua indexed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroNum(System.IntPtr L) {
		LuaScriptMgr.Push(L, Client.Character.Player.HeroNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopNum(System.IntPtr L) {
		LuaScriptMgr.Push(L, Client.Character.Player.TroopNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PartnerNum(System.IntPtr L) {
		LuaScriptMgr.Push(L, Client.Character.Player.PartnerNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxEidolonPower(System.IntPtr L) {
		LuaScriptMgr.Push(L, Client.Character.Player.MaxEidolonPower);
		return 1;
	}

	/// <summary>
	/// Instance getters take the target from slot 1 and cast it to Player. A nil target yields
	/// null, which is reported through NilTargetError with the property name. A non-null object of
	/// another type fails at the cast itself with an InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_info(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "info");
		}

		// info, SwitchPartnerCounter, SubstituteLeader, Avatar and CurrentLeader are pushed with
		// PushObject. PlayerID, Name, TitleId, FactionName, Level, the Eidolon values, FightPower
		// and MainTownStatus use Push.
		LuaScriptMgr.PushObject(L, obj.info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SwitchPartnerCounter(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "SwitchPartnerCounter");
		}

		LuaScriptMgr.PushObject(L, obj.SwitchPartnerCounter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SubstituteLeader(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "SubstituteLeader");
		}

		LuaScriptMgr.PushObject(L, obj.SubstituteLeader);
		return 1;
	}

	/// <summary>
	/// PlayerID is read-only from Lua: the fields table gives it no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerID(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "PlayerID");
		}

		LuaScriptMgr.Push(L, obj.PlayerID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "Name");
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TitleId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "TitleId");
		}

		LuaScriptMgr.Push(L, obj.TitleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionName(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "FactionName");
		}

		LuaScriptMgr.Push(L, obj.FactionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "Level");
		}

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonPower(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "EidolonPower");
		}

		LuaScriptMgr.Push(L, obj.EidolonPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonID(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "EidolonID");
		}

		LuaScriptMgr.Push(L, obj.EidolonID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonCoupleLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "EidolonCoupleLevel");
		}

		LuaScriptMgr.Push(L, obj.EidolonCoupleLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Avatar(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "Avatar");
		}

		LuaScriptMgr.PushObject(L, obj.Avatar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentLeader(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "CurrentLeader");
		}

		LuaScriptMgr.PushObject(L, obj.CurrentLeader);
		return 1;
	}

	/// <summary>
	/// The getter pushes FightPower with Push. The matching setter reads the new value with GetLong
	/// rather than through a double-to-int cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightPower(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "FightPower");
		}

		LuaScriptMgr.Push(L, obj.FightPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainTownStatus(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "MainTownStatus");
		}

		LuaScriptMgr.Push(L, obj.MainTownStatus);
		return 1;
	}

	/// <summary>
	/// Setter for the static MaxEidolonPower. The new value comes from slot 3 and no target is
	/// read, so one assignment changes the value seen through every Player. The Lua number is a
	/// double, and the int cast truncates toward zero: 99.9 becomes 99 and -0.5 becomes 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxEidolonPower(System.IntPtr L) {
		Client.Character.Player.MaxEidolonPower = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Instance setters read the target from slot 1 and the new value from slot 3; slot 2 is not
	/// read. The null check runs before the assignment, as it does in the getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_info(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "info");
		}

		// Passing typeof(Client.PlayerInfo) makes GetNetObject convert slot 3 to that type before
		// the cast.
		obj.info = (Client.PlayerInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.PlayerInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FightPower(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "FightPower");
		}

		// GetLong reads slot 3 as a 64-bit integer, so large fight power values are not narrowed
		// to int on the way in.
		obj.FightPower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Same pattern as set_MaxEidolonPower, but per instance. A Lua value of 3.7 is stored as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MainTownStatus(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.Player obj = (Client.Character.Player)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "MainTownStatus");
		}

		obj.MainTownStatus = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Method callbacks begin with CheckArgsCount, and its count includes the Player in slot 1.
	/// Here 1 means the call takes no other arguments. GetNetObjectSelf then fetches slot 1 as the
	/// Player, given the type name. The float result is pushed as the single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDamageRageGainRate(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		float o = obj.GetDamageRageGainRate();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Two slots: the Player and one number. Lua numbers arrive as double and are cast to int,
	/// dropping any fraction toward zero, so 3.8 passes 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEidolon(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetEidolon(arg0);
		return 0;
	}

	/// <summary>
	/// Same shape as SetEidolon: one truncated int from slot 2, and nothing returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEidolonCoupleLevel(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetEidolonCoupleLevel(arg0);
		return 0;
	}

	/// <summary>
	/// The three SetPositionOfAllHero callbacks share one shape. Slot 2 is converted to FFVector3
	/// and handed on; the only difference is which Player method receives it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPositionOfAllHero(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		obj.SetPositionOfAllHero(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPositionOfAllHero_PVP(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		obj.SetPositionOfAllHero_PVP(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPositionOfAllHero_PeakPVP(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		obj.SetPositionOfAllHero_PeakPVP(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only the Player and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshMainHeroSkin(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.RefreshMainHeroSkin();
		return 0;
	}

	/// <summary>
	/// Like the position setters, but slot 2 is converted to FFRotation1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRotationOfAllHero(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFRotation1));
		obj.SetRotationOfAllHero(arg0);
		return 0;
	}

	/// <summary>
	/// Bool results are pushed with Push and counted as one return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasOffBattleHero(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		bool o = obj.HasOffBattleHero();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchPartner(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.SwitchPartner();
		return 0;
	}

	/// <summary>
	/// SetEidolonPower and AddEidolonPower both pass a truncated int from slot 2. Any limit against
	/// MaxEidolonPower is left to Player; this wrapper does not check one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEidolonPower(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetEidolonPower(arg0);
		return 0;
	}

	/// <summary>
	/// Reports a bool and changes nothing in the wrapper. A script can call it before
	/// CastEidolonSkill, but the wrapper does not enforce that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanCastEidolonSkill(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		bool o = obj.CanCastEidolonSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EidolonSkillCasted(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.EidolonSkillCasted();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UltiSkillCasted(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.UltiSkillCasted();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEidolonPower(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AddEidolonPower(arg0);
		return 0;
	}

	/// <summary>
	/// The enum is built from the truncated number with no range check. Any integer, including one
	/// FightStatus does not name, reaches SetFightStatus.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFightStatus(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.FightStatus arg0 = (CALTAVIA.FightStatus)((int)LuaScriptMgr.GetNumber(L, 2));
		obj.SetFightStatus(arg0);
		return 0;
	}

	/// <summary>
	/// The FightStatus result is pushed with Push as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFightStatus(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.FightStatus o = obj.GetFightStatus();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Six slots: Player, DataHero, FFVector3 position, FFRotation1 rotation and two bools, read in
	/// that order and passed positionally. Swapping the two flags on the Lua side swaps them here
	/// too, since only position distinguishes them. The created Hero is pushed as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTroopHero(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 6);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFRotation1 arg2 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.FFRotation1));
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		Client.Character.Hero o = obj.AddTroopHero(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Four slots. Slot 2 is requested as IList&lt;DataHero&gt;, and the two bools follow in slots
	/// 3 and 4. Nothing is returned, so a script reads the result through HeroNum, GetHero or
	/// ForEachHero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateTroops(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		System.Collections.Generic.IList<CALTAVIA.DataHero> arg0 = (System.Collections.Generic.IList<CALTAVIA.DataHero>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<CALTAVIA.DataHero>));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.CreateTroops(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// The TempList result goes out through PushList, unlike single heroes, which use PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSummonHeroes(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.TempList<Client.Character.Hero> o = obj.GetSummonHeroes();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	/// <summary>
	/// Two slots: the Player and one DataHero. The Hero that CreateSummonedHero returns is pushed
	/// back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateSummonedHero(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		Client.Character.Hero o = obj.CreateSummonedHero(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Fixed overload for the six-argument CreateHero. It always demands exactly seven stack slots
	/// and never reaches the seven-argument form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateHero__Int32_DataHero_Boolean_Boolean_Boolean_Boolean(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 7);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
		Client.Character.Hero o = obj.CreateHero(arg0, arg1, arg2, arg3, arg4, arg5);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Dispatcher registered as CreateHero, choosing the overload by stack size alone. Seven slots
	/// (Player plus six) call the six-argument CreateHero; eight also read an int from slot 8 and
	/// call the seven-argument one. Any other count raises a Lua error. Argument types are not
	/// checked before reading, so the count alone decides the overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateHero(System.IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 7) {
			Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
			bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
			Client.Character.Hero o = obj.CreateHero(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 8) {
			Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
			bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
			Client.Character.Hero o = obj.CreateHero(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Player.CreateHero");
			return 0;
		}
	}

	/// <summary>
	/// Fixed overload for the seven-argument CreateHero, requiring exactly eight slots. It matches
	/// the count == 8 branch of the dispatcher.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateHero__Int32_DataHero_Boolean_Boolean_Boolean_Boolean_Int32(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 8);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.DataHero arg1 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
		Client.Character.Hero o = obj.CreateHero(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The index from slot 2 is cast to int before the lookup, so 1.5 asks for hero 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHero(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Client.Character.Hero o = obj.GetHero(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Reads the id with GetLong, so the full 64-bit value is used instead of the int cast that
	/// GetHero applies.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroByUUID(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		Client.Character.Hero o = obj.GetHeroByUUID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Two slots: the Player and a callback, which is turned into an Action&lt;Hero&gt; and handed
	/// to Player.ForEachHero. Nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForEachHero(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		System.Action<Client.Character.Hero> arg0 = null;
		// lua_type on slot 2 picks how arg0 is built: a Lua function is wrapped, and anything else
		// is converted as a delegate.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)  {
			// A value that is not a Lua function must convert to exactly
			// System.Action<Client.Character.Hero>.
			arg0 = (System.Action<Client.Character.Hero>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<Client.Character.Hero>));
		}
		else {
			// The wrapper captures both func and L, so each invocation calls back into the same
			// Lua state that made this call.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				// BeginPCall returns the current stack top. PCall and EndPCall take it as the base
				// of this one call, so every hero gets a fresh call frame.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				// The 1 is the argument count and matches the single hero pushed on the line
				// above.
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.ForEachHero(arg0);
		return 0;
	}

	/// <summary>
	/// DestroyAllHeros and Destroy are separate calls, and neither returns anything.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyAllHeros(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.DestroyAllHeros();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.Destroy();
		return 0;
	}

	/// <summary>
	/// Returns the skill id as an int from Player.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipedEidolonSkillId(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		int o = obj.GetEquipedEidolonSkillId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is converted to Client.Character.Character, the broader type rather than Hero. The
	/// bool from CastEidolonSkill is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CastEidolonSkill(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		bool o = obj.CastEidolonSkill(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Built like SetFightStatus: the number is truncated and cast to EffectCampType without
	/// checking that the value is defined.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCamp(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.EffectCampType arg0 = (CALTAVIA.EffectCampType)((int)LuaScriptMgr.GetNumber(L, 2));
		obj.SetCamp(arg0);
		return 0;
	}

	/// <summary>
	/// The Lua number is narrowed from double to float before Tick, so very small fractions of the
	/// step can be lost.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tick(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Tick(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckDeath(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.CheckDeath();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEnabled(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		bool o = obj.IsEnabled();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read with GetBoolean and passed straight to EnableControl.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableControl(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.EnableControl(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDead(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		bool o = obj.IsDead();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearBattleState(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.ClearBattleState();
		return 0;
	}

	/// <summary>
	/// ResetBehavior and SetStageNotDamageable each pass one bool from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetBehavior(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ResetBehavior(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStageNotDamageable(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetStageNotDamageable(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetUltiSkillCoolTime(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.ResetUltiSkillCoolTime();
		return 0;
	}

	/// <summary>
	/// StartFight, EndFight and FightRealStart are separate parameterless calls, and this wrapper
	/// imposes no order among them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartFight(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.StartFight();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EndFight(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.EndFight();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FightRealStart(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.FightRealStart();
		return 0;
	}

	/// <summary>
	/// Slot 2 is converted to Client.Character.Pet and passed to SetPet.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPet(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		Client.Character.Pet arg0 = (Client.Character.Pet)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Pet));
		obj.SetPet(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipEidolonCoupleSkill(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.EquipEidolonCoupleSkill();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipLeaderSkill(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.EquipLeaderSkill();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearLeaderSkill(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.ClearLeaderSkill();
		return 0;
	}

	/// <summary>
	/// Asks for the concrete List&lt;DataHero&gt;, not the IList&lt;DataHero&gt; that CreateTroops
	/// requests.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAssistHeroes(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		System.Collections.Generic.List<CALTAVIA.DataHero> arg0 = (System.Collections.Generic.List<CALTAVIA.DataHero>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CALTAVIA.DataHero>));
		obj.SetAssistHeroes(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasHeroDestinyActiveInTroop(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		bool o = obj.HasHeroDestinyActiveInTroop();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ActiveHeroDestiny(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.ActiveHeroDestiny();
		return 0;
	}

	/// <summary>
	/// Slot 2 must convert to a Hero, and the answer is one bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHeroDestinyActive(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		Client.Character.Hero arg0 = (Client.Character.Hero)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Hero));
		bool o = obj.IsHeroDestinyActive(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// HasHeroInTroopByCfgId and HasHeroInTroopAndAssistByCfgId both take a truncated int id from
	/// slot 2 and return a bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasHeroInTroopByCfgId(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.HasHeroInTroopByCfgId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasHeroInTroopAndAssistByCfgId(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.HasHeroInTroopAndAssistByCfgId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Fixed overload for TroopElementCondition. It converts slot 2 with GetNetObject and requires
	/// exactly two slots.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTroopCondition__TroopElementCondition(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.TroopElementCondition arg0 = (CALTAVIA.TroopElementCondition)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopElementCondition));
		bool o = obj.CheckTroopCondition(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Dispatcher registered as CheckTroopCondition. It needs exactly two slots and checks their
	/// types with CheckTypes starting at slot 1. TroopHeroCondition is tried before
	/// TroopElementCondition, and a value matching neither raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTroopCondition(System.IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Client.Character.Player), typeof(CALTAVIA.TroopHeroCondition))) {
			Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
			// The types are already checked, so slot 2 is read with GetLuaObject and cast
			// directly, without the converting GetNetObject used in the fixed overloads.
			CALTAVIA.TroopHeroCondition arg0 = (CALTAVIA.TroopHeroCondition)LuaScriptMgr.GetLuaObject(L, 2);
			bool o = obj.CheckTroopCondition(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Client.Character.Player), typeof(CALTAVIA.TroopElementCondition))) {
			Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
			CALTAVIA.TroopElementCondition arg0 = (CALTAVIA.TroopElementCondition)LuaScriptMgr.GetLuaObject(L, 2);
			bool o = obj.CheckTroopCondition(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else {
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Player.CheckTroopCondition");
			return 0;
		}
	}

	/// <summary>
	/// Fixed overload for TroopHeroCondition. It matches the first dispatcher branch but converts
	/// slot 2 with GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTroopCondition__TroopHeroCondition(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.TroopHeroCondition arg0 = (CALTAVIA.TroopHeroCondition)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopHeroCondition));
		bool o = obj.CheckTroopCondition(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Relive(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.Relive();
		return 0;
	}

	/// <summary>
	/// Three slots: the Player, a FightPowerSuppressData and one bool, passed in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ApplyFightPowerSuppressData(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.FightPowerSuppressData arg0 = (CALTAVIA.FightPowerSuppressData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FightPowerSuppressData));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ApplyFightPowerSuppressData(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// The FFVector3 result is pushed with PushValue, unlike the PushObject used for other object
	/// results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMidPosition(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.FFVector3 o = obj.GetMidPosition();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is converted to Metadata.PlayerBirthPointMetadata and passed to SetBirthPoint.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBirthPoint(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		Metadata.PlayerBirthPointMetadata arg0 = (Metadata.PlayerBirthPointMetadata)LuaScriptMgr.GetNetObject(L, 2, typeof(Metadata.PlayerBirthPointMetadata));
		obj.SetBirthPoint(arg0);
		return 0;
	}

	/// <summary>
	/// The long result is pushed without passing through an int cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNormOfFightPower(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		long o = obj.GetNormOfFightPower();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The double result is pushed as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAverageAttack(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		double o = obj.GetAverageAttack();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The DataPetIconView result is pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPetCaptainIconView(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		CALTAVIA.DataPetIconView o = obj.GetPetCaptainIconView();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshScenePet(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.Player obj = (Client.Character.Player)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Player");
		obj.RefreshScenePet();
		return 0;
	}

	/// <summary>
	/// Set once when the wrapper class is initialised and returned by GetClassType, so that
	/// callback does not evaluate typeof on each call.
	/// </summary>
	static System.Type classType = typeof(Client.Character.Player);
}
