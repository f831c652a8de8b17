/*
 * Exposes CALTAVIA.DataHero to Lua scripts through LuaInterface. Register builds two tables, one
 * of callable methods and one of field accessors, and hands both to LuaScriptMgr.RegisterLib under
 * the Lua name FF.DataHero. Each handler is a static native callback that takes the Lua state
 * pointer, reads its arguments off the Lua stack by position, calls the matching DataHero member,
 * pushes any result back and returns how many values it pushed. Instance handlers expect the hero
 * itself in stack slot 1, so Lua calls them as hero:Method(...) or passes the hero first; New,
 * Copy, CopyStripped and FakeOtherHero take no hero as self. Overloaded C# methods are reachable
 * both through a dispatcher that picks an overload from the argument count and through suffixed
 * names that each bind one overload with a fixed count.
 */
using LuaInterface;

/// <summary>
/// Holds only static members, and the handlers carry no access modifier, so they are private and
/// reachable from Lua only through the tables built in Register; the only state is the cached
/// classType.
/// </summary>
public class FF_DataHeroWrap {
	/// <summary>
	/// Builds the method table and the field table and registers both in a single RegisterLib call,
	/// so exposing another DataHero member means writing a handler below and adding one entry to
	/// the matching array here.
	/// </summary>
	public static void Register(System.IntPtr L) {
		// Each entry pairs the name Lua uses with its handler. ProcessAttributeMessage,
		// ClearTroopAttributes and ClearAttributeTarget appear both as count-dispatching names and
		// as suffixed names bound to one overload each; New maps to the constructor wrapper and
		// GetClassType to the handler that returns the wrapped Type.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("GetActiveExtraSkillIds", GetActiveExtraSkillIds),
			new LuaMethod("GetColoredNameWithGrade", GetColoredNameWithGrade),
			new LuaMethod("HasLeaderSkill", HasLeaderSkill),
			new LuaMethod("ClearCachedAllSkillData", ClearCachedAllSkillData),
			new LuaMethod("Copy", Copy),
			new LuaMethod("FakeOtherHero", FakeOtherHero),
			new LuaMethod("CopyStripped", CopyStripped),
			new LuaMethod("GetConfHeroStarFromUpStar", GetConfHeroStarFromUpStar),
			new LuaMethod("IsActiveSkill", IsActiveSkill),
			new LuaMethod("GetExpProgress", GetExpProgress),
			new LuaMethod("GetLackExpToNextLevel", GetLackExpToNextLevel),
			new LuaMethod("GetCurLevelExp", GetCurLevelExp),
			new LuaMethod("GetCurLevelExpBase", GetCurLevelExpBase),
			new LuaMethod("GetSkillLevelSum", GetSkillLevelSum),
			new LuaMethod("UpdateSkillLevel", UpdateSkillLevel),
			new LuaMethod("GetSkillSlotIndex", GetSkillSlotIndex),
			new LuaMethod("GetSkillData", GetSkillData),
			new LuaMethod("GetSkillLevelByIndex", GetSkillLevelByIndex),
			new LuaMethod("GetSkillLevelById", GetSkillLevelById),
			new LuaMethod("GetSkillId", GetSkillId),
			new LuaMethod("GetSkillUnlockStar", GetSkillUnlockStar),
			new LuaMethod("IsSkillUnlocked", IsSkillUnlocked),
			new LuaMethod("IsSkillUnlockedByIndex", IsSkillUnlockedByIndex),
			new LuaMethod("GetCurrentSkillCommonData", GetCurrentSkillCommonData),
			new LuaMethod("UpdateSkillFightPower", UpdateSkillFightPower),
			new LuaMethod("SetSkillAttributeFactor", SetSkillAttributeFactor),
			new LuaMethod("SetIntrinsicSkillAttributeFactor", SetIntrinsicSkillAttributeFactor),
			new LuaMethod("ClearSkillAttributeFactors", ClearSkillAttributeFactors),
			new LuaMethod("SetToNakedAttributes", SetToNakedAttributes),
			new LuaMethod("ProcessAttributeMessage", ProcessAttributeMessage),
			new LuaMethod("DigestAttributeChanges", DigestAttributeChanges),
			new LuaMethod("ClearTroopAttributes", ClearTroopAttributes),
			new LuaMethod("ClearAttributeTarget", ClearAttributeTarget),
			new LuaMethod("GetAttributeValue", GetAttributeValue),
			new LuaMethod("ShowExtraSkills", ShowExtraSkills),
			new LuaMethod("ProcessAttributeMessage__AttributeMessage_IDictionary_2", ProcessAttributeMessage__AttributeMessage_IDictionary_2),
			new LuaMethod("ProcessAttributeMessage__AttributeMessage", ProcessAttributeMessage__AttributeMessage),
			new LuaMethod("ClearTroopAttributes__HashSet_1", ClearTroopAttributes__HashSet_1),
			new LuaMethod("ClearAttributeTarget__AttributeTarget", ClearAttributeTarget__AttributeTarget),
			new LuaMethod("ClearAttributeTarget__AttributeTarget_HashSet_1", ClearAttributeTarget__AttributeTarget_HashSet_1),
			new LuaMethod("New", _CreateFF_DataHero),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry names a member with its getter and setter, and a null setter leaves that
		// member read-only from Lua. Nineteen entries have setters: the lower-case members from
		// levelUpState through cfgId, then augiteId and SkillSlotLevels; every other entry has a
		// getter only.
		LuaField[] fields = new LuaField[]{
			new LuaField("levelUpState", get_levelUpState, set_levelUpState),
			new LuaField("uuid", get_uuid, set_uuid),
			new LuaField("level", get_level, set_level),
			new LuaField("troopIndex", get_troopIndex, set_troopIndex),
			new LuaField("index", get_index, set_index),
			new LuaField("exp", get_exp, set_exp),
			new LuaField("grade", get_grade, set_grade),
			new LuaField("upStar", get_upStar, set_upStar),
			new LuaField("captain_grade", get_captain_grade, set_captain_grade),
			new LuaField("cachedAllSkillIds", get_cachedAllSkillIds, set_cachedAllSkillIds),
			new LuaField("isDungeonHero", get_isDungeonHero, set_isDungeonHero),
			new LuaField("isFashionHero", get_isFashionHero, set_isFashionHero),
			new LuaField("isStoryHero", get_isStoryHero, set_isStoryHero),
			new LuaField("isHiredHero", get_isHiredHero, set_isHiredHero),
			new LuaField("isDebug", get_isDebug, set_isDebug),
			new LuaField("debug_skills", get_debug_skills, set_debug_skills),
			new LuaField("cfgId", get_cfgId, set_cfgId),
			new LuaField("realCfgId", get_realCfgId, null),
			new LuaField("augiteId", get_augiteId, set_augiteId),
			new LuaField("augiteCfgId", get_augiteCfgId, null),
			new LuaField("Features", get_Features, null),
			new LuaField("LuaActivedSkillIds", get_LuaActivedSkillIds, null),
			new LuaField("CaptainGrade", get_CaptainGrade, null),
			new LuaField("BaseData", get_BaseData, null),
			new LuaField("RealData", get_RealData, null),
			new LuaField("FightPowerSummarizer", get_FightPowerSummarizer, null),
			new LuaField("Conf", get_Conf, null),
			new LuaField("ConfHeroGrade", get_ConfHeroGrade, null),
			new LuaField("Star", get_Star, null),
			new LuaField("DisplayedStarCount", get_DisplayedStarCount, null),
			new LuaField("NextConfHeroGrade", get_NextConfHeroGrade, null),
			new LuaField("ConfHeroStar", get_ConfHeroStar, null),
			new LuaField("NextConfHeroStar", get_NextConfHeroStar, null),
			new LuaField("HasDestiny", get_HasDestiny, null),
			new LuaField("IsMainHero", get_IsMainHero, null),
			new LuaField("IsLocal", get_IsLocal, null),
			new LuaField("OwnerId", get_OwnerId, null),
			new LuaField("PlayerId", get_PlayerId, null),
			new LuaField("OwnerNameColoredWithGrade", get_OwnerNameColoredWithGrade, null),
			new LuaField("NameColoredWithGrade", get_NameColoredWithGrade, null),
			new LuaField("NameWithColor", get_NameWithColor, null),
			new LuaField("Quality", get_Quality, null),
			new LuaField("Qualification", get_Qualification, null),
			new LuaField("Name", get_Name, null),
			new LuaField("OwnerName", get_OwnerName, null),
			new LuaField("FightPower", get_FightPower, null),
			new LuaField("PotentialScore", get_PotentialScore, null),
			new LuaField("UltiSkill", get_UltiSkill, null),
			new LuaField("RollSkill", get_RollSkill, null),
			new LuaField("ActiveSkills", get_ActiveSkills, null),
			new LuaField("PassivSkills", get_PassivSkills, null),
			new LuaField("AttackSections", get_AttackSections, null),
			new LuaField("SwitchSkill", get_SwitchSkill, null),
			new LuaField("LeaderSkills", get_LeaderSkills, null),
			new LuaField("SkillCount", get_SkillCount, null),
			new LuaField("UseRealAttribute", get_UseRealAttribute, null),
			new LuaField("CaptainLeaderSkillUnlocked", get_CaptainLeaderSkillUnlocked, null),
			new LuaField("LeaderSkillConf", get_LeaderSkillConf, null),
			new LuaField("LeaderSkillName", get_LeaderSkillName, null),
			new LuaField("LeaderSkillDescription", get_LeaderSkillDescription, null),
			new LuaField("LeaderSkillShortDescription", get_LeaderSkillShortDescription, null),
			new LuaField("HasSuperWeaponSkills", get_HasSuperWeaponSkills, null),
			new LuaField("IsSuperWeaponSkillActive", get_IsSuperWeaponSkillActive, null),
			new LuaField("AllSkillIds", get_AllSkillIds, null),
			new LuaField("AllSkillData", get_AllSkillData, null),
			new LuaField("SkillSlotLevels", get_SkillSlotLevels, set_SkillSlotLevels),
			new LuaField("IsNew", get_IsNew, null),
			new LuaField("TalentInfo", get_TalentInfo, null),
			new LuaField("TeamAttrInfo", get_TeamAttrInfo, null),
			new LuaField("PersonalAttrInfo", get_PersonalAttrInfo, null),
		};

		// Registers the tables under the dotted name FF.DataHero and ties them to
		// typeof(CALTAVIA.DataHero), the same Type that classType caches; the last argument passes
		// typeof(object) as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.DataHero", typeof(CALTAVIA.DataHero), regs, fields, typeof(object));
	}

	/// <summary>
	/// Backs FF.DataHero.New, where the argument count picks the constructor: zero arguments give
	/// the parameterless DataHero, seven give the full constructor, and any other count, such as
	/// six, falls through to a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_DataHero(System.IntPtr L) {
		// lua_gettop gives the number of values on this call's stack, which for a call like
		// FF.DataHero.New(a, b) is its argument count, here 2.
		int count = LuaDLL.lua_gettop(L);

		// The parameterless path leaves every member at whatever defaults the DataHero constructor
		// gives it; Lua can then fill the writable ones through the setters below.
		if (count == 0) {
			CALTAVIA.DataHero obj = new CALTAVIA.DataHero();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 7) {
			// Arguments are positional: cfgId, uuid, level, grade, exp, upStar and captain_grade
			// in slots 1 to 7. All but uuid go through GetNumber and an int cast, which drops the
			// fraction toward zero, so 12.9 becomes 12 and -1.5 becomes -1; uuid goes through
			// GetLong.
			int cfgId = (int)LuaScriptMgr.GetNumber(L, 1);
			long _uuid = LuaScriptMgr.GetLong(L, 2);
			int _level = (int)LuaScriptMgr.GetNumber(L, 3);
			int _grade = (int)LuaScriptMgr.GetNumber(L, 4);
			// exp passes through an int cast on this path, whereas set_exp reads a full long, so
			// New carries exp values only within int range.
			int _exp = (int)LuaScriptMgr.GetNumber(L, 5);
			int _upStar = (int)LuaScriptMgr.GetNumber(L, 6);
			int _captain_grade = (int)LuaScriptMgr.GetNumber(L, 7);
			// The values reach the constructor in the order they were read, and PushObject hands
			// the new hero back as the single return value.
			CALTAVIA.DataHero obj = new CALTAVIA.DataHero(cfgId, _uuid, _level, _grade, _exp, _upStar, _captain_grade);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// In the Lua C API luaL_error raises an error and does not return normally; the return 0
		// after it is there because every C# path must produce a value.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataHero.New");
		return 0;
	}

	/// <summary>
	/// Cached Type returned by GetClassType; it is the same type passed to RegisterLib.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.DataHero);

	/// <summary>
	/// Takes no arguments and pushes the cached DataHero Type as its one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every get_ handler: slot 1 holds the target, it is cast to DataHero, a
	/// null target goes to NilTargetError with the member's Lua name, then the member is pushed and
	/// 1 is returned for one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_levelUpState(System.IntPtr L) {
		// GetLuaObject yields slot 1 as a plain object; the explicit cast on the next line throws
		// InvalidCastException if it holds another managed type, while null passes the cast and is
		// handled one line later.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "levelUpState");
		// levelUpState is a Dictionary<int,bool>, so it goes out through PushDictionary rather
		// than the scalar Push; set_levelUpState replaces it as a whole.
		LuaScriptMgr.PushDictionary(L, obj.levelUpState);
		return 1;
	}

	/// <summary>
	/// uuid is 64-bit; its setter reads with GetLong rather than GetNumber, so both directions work
	/// with long instead of a truncated int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uuid(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uuid");
		LuaScriptMgr.Push(L, obj.uuid);
		return 1;
	}

	/// <summary>
	/// level, troopIndex, index, grade, upStar and captain_grade are ints, and each of their
	/// setters takes a Lua number and truncates it toward zero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "level");
		LuaScriptMgr.Push(L, obj.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_troopIndex(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "troopIndex");
		LuaScriptMgr.Push(L, obj.troopIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_index(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "index");
		LuaScriptMgr.Push(L, obj.index);
		return 1;
	}

	/// <summary>
	/// exp is read back as set_exp stored it, and set_exp keeps a full long through GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_exp(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "exp");
		LuaScriptMgr.Push(L, obj.exp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_grade(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "grade");
		LuaScriptMgr.Push(L, obj.grade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_upStar(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "upStar");
		LuaScriptMgr.Push(L, obj.upStar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_captain_grade(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_grade");
		LuaScriptMgr.Push(L, obj.captain_grade);
		return 1;
	}

	/// <summary>
	/// cachedAllSkillIds is an int array pushed with PushArray; set_cachedAllSkillIds assigns a
	/// whole new array from a Lua value rather than editing entries.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cachedAllSkillIds(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cachedAllSkillIds");
		LuaScriptMgr.PushArray(L, obj.cachedAllSkillIds);
		return 1;
	}

	/// <summary>
	/// isDungeonHero, isFashionHero, isStoryHero, isHiredHero and isDebug are bool members, each
	/// with a matching setter that reads a Lua boolean from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isDungeonHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isDungeonHero");
		LuaScriptMgr.Push(L, obj.isDungeonHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isFashionHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isFashionHero");
		LuaScriptMgr.Push(L, obj.isFashionHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isStoryHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isStoryHero");
		LuaScriptMgr.Push(L, obj.isStoryHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isHiredHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isHiredHero");
		LuaScriptMgr.Push(L, obj.isHiredHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isDebug(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isDebug");
		LuaScriptMgr.Push(L, obj.isDebug);
		return 1;
	}

	/// <summary>
	/// debug_skills is an int array like cachedAllSkillIds and goes out the same way through
	/// PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_debug_skills(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "debug_skills");
		LuaScriptMgr.PushArray(L, obj.debug_skills);
		return 1;
	}

	/// <summary>
	/// cfgId is writable from Lua through set_cfgId, while realCfgId just below has no setter
	/// registered.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cfgId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cfgId");
		LuaScriptMgr.Push(L, obj.cfgId);
		return 1;
	}

	/// <summary>
	/// Get-only: the fields table gives realCfgId a null setter, so Lua can read it but has no
	/// handler here to assign it, unlike cfgId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_realCfgId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "realCfgId");
		LuaScriptMgr.Push(L, obj.realCfgId);
		return 1;
	}

	/// <summary>
	/// augiteId is writable through set_augiteId; the related augiteCfgId entry is registered
	/// get-only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_augiteId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "augiteId");
		LuaScriptMgr.Push(L, obj.augiteId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_augiteCfgId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "augiteCfgId");
		LuaScriptMgr.Push(L, obj.augiteCfgId);
		return 1;
	}

	/// <summary>
	/// Features goes out through PushList, as do LuaActivedSkillIds, AllSkillData, TalentInfo,
	/// TeamAttrInfo and PersonalAttrInfo further down; none of these has a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Features(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Features");
		LuaScriptMgr.PushList(L, obj.Features);
		return 1;
	}

	/// <summary>
	/// LuaActivedSkillIds is pushed with PushList, whereas AllSkillIds and cachedAllSkillIds go
	/// through PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaActivedSkillIds(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LuaActivedSkillIds");
		LuaScriptMgr.PushList(L, obj.LuaActivedSkillIds);
		return 1;
	}

	/// <summary>
	/// CaptainGrade is a separate get-only member from the writable captain_grade field; this
	/// handler reads only CaptainGrade.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CaptainGrade(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CaptainGrade");
		LuaScriptMgr.Push(L, obj.CaptainGrade);
		return 1;
	}

	/// <summary>
	/// BaseData and RealData are pushed with PushObject, as are FightPowerSummarizer, Conf,
	/// ConfHeroGrade, NextConfHeroGrade, ConfHeroStar, NextConfHeroStar and LeaderSkillConf.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BaseData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BaseData");
		LuaScriptMgr.PushObject(L, obj.BaseData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RealData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RealData");
		LuaScriptMgr.PushObject(L, obj.RealData);
		return 1;
	}

	/// <summary>
	/// FightPowerSummarizer is get-only and pushed with PushObject; FightPower further down is a
	/// separate member pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightPowerSummarizer(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FightPowerSummarizer");
		LuaScriptMgr.PushObject(L, obj.FightPowerSummarizer);
		return 1;
	}

	/// <summary>
	/// Conf is get-only and pushed with PushObject; Lua cannot replace it through this table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Conf(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Conf");
		LuaScriptMgr.PushObject(L, obj.Conf);
		return 1;
	}

	/// <summary>
	/// ConfHeroGrade and NextConfHeroGrade are both get-only objects, read independently of the
	/// writable grade field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfHeroGrade(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ConfHeroGrade");
		LuaScriptMgr.PushObject(L, obj.ConfHeroGrade);
		return 1;
	}

	/// <summary>
	/// Star is get-only and separate from the writable upStar field; GetConfHeroStarFromUpStar
	/// below is the method form that takes a star number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Star(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Star");
		LuaScriptMgr.Push(L, obj.Star);
		return 1;
	}

	/// <summary>
	/// DisplayedStarCount is pushed with Push and has no setter, so Lua reads it but cannot assign
	/// it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DisplayedStarCount(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DisplayedStarCount");
		LuaScriptMgr.Push(L, obj.DisplayedStarCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NextConfHeroGrade(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NextConfHeroGrade");
		LuaScriptMgr.PushObject(L, obj.NextConfHeroGrade);
		return 1;
	}

	/// <summary>
	/// ConfHeroStar and NextConfHeroStar are get-only and pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfHeroStar(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ConfHeroStar");
		LuaScriptMgr.PushObject(L, obj.ConfHeroStar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NextConfHeroStar(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NextConfHeroStar");
		LuaScriptMgr.PushObject(L, obj.NextConfHeroStar);
		return 1;
	}

	/// <summary>
	/// HasDestiny, IsMainHero and IsLocal are get-only and pushed with the scalar Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasDestiny(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasDestiny");
		LuaScriptMgr.Push(L, obj.HasDestiny);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsMainHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsMainHero");
		LuaScriptMgr.Push(L, obj.IsMainHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLocal(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsLocal");
		LuaScriptMgr.Push(L, obj.IsLocal);
		return 1;
	}

	/// <summary>
	/// OwnerId and PlayerId are separate get-only members pushed with Push; FakeOtherHero reads its
	/// player id argument through GetPlayerId instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnerId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OwnerId");
		LuaScriptMgr.Push(L, obj.OwnerId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PlayerId");
		LuaScriptMgr.Push(L, obj.PlayerId);
		return 1;
	}

	/// <summary>
	/// OwnerNameColoredWithGrade, NameColoredWithGrade and NameWithColor here, and Name and
	/// OwnerName below, are get-only; GetColoredNameWithGrade is the method form that takes a grade
	/// color number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnerNameColoredWithGrade(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OwnerNameColoredWithGrade");
		LuaScriptMgr.Push(L, obj.OwnerNameColoredWithGrade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameColoredWithGrade(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NameColoredWithGrade");
		LuaScriptMgr.Push(L, obj.NameColoredWithGrade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameWithColor(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NameWithColor");
		LuaScriptMgr.Push(L, obj.NameWithColor);
		return 1;
	}

	/// <summary>
	/// Quality and Qualification are separate get-only members, each pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Quality");
		LuaScriptMgr.Push(L, obj.Quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Qualification(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Qualification");
		LuaScriptMgr.Push(L, obj.Qualification);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Name");
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnerName(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OwnerName");
		LuaScriptMgr.Push(L, obj.OwnerName);
		return 1;
	}

	/// <summary>
	/// FightPower and PotentialScore are get-only; UpdateSkillFightPower is a separate method call
	/// on the hero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightPower(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FightPower");
		LuaScriptMgr.Push(L, obj.FightPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PotentialScore(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PotentialScore");
		LuaScriptMgr.Push(L, obj.PotentialScore);
		return 1;
	}

	/// <summary>
	/// UltiSkill and RollSkill are single values pushed with Push, unlike ActiveSkills and
	/// PassivSkills, which go through PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UltiSkill(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UltiSkill");
		LuaScriptMgr.Push(L, obj.UltiSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RollSkill(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RollSkill");
		LuaScriptMgr.Push(L, obj.RollSkill);
		return 1;
	}

	/// <summary>
	/// ActiveSkills is pushed with PushArray; IsActiveSkill below is the method that takes a skill
	/// id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveSkills(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ActiveSkills");
		LuaScriptMgr.PushArray(L, obj.ActiveSkills);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PassivSkills(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PassivSkills");
		LuaScriptMgr.PushArray(L, obj.PassivSkills);
		return 1;
	}

	/// <summary>
	/// AttackSections is another array member pushed with PushArray and has no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackSections(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AttackSections");
		LuaScriptMgr.PushArray(L, obj.AttackSections);
		return 1;
	}

	/// <summary>
	/// SwitchSkill is a single value pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SwitchSkill(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SwitchSkill");
		LuaScriptMgr.Push(L, obj.SwitchSkill);
		return 1;
	}

	/// <summary>
	/// LeaderSkills is pushed with PushArray, while HasLeaderSkill is a separate method that
	/// returns a bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeaderSkills(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LeaderSkills");
		LuaScriptMgr.PushArray(L, obj.LeaderSkills);
		return 1;
	}

	/// <summary>
	/// SkillCount is get-only and pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillCount(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SkillCount");
		LuaScriptMgr.Push(L, obj.SkillCount);
		return 1;
	}

	/// <summary>
	/// UseRealAttribute is get-only and pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseRealAttribute(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseRealAttribute");
		LuaScriptMgr.Push(L, obj.UseRealAttribute);
		return 1;
	}

	/// <summary>
	/// CaptainLeaderSkillUnlocked is get-only and pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CaptainLeaderSkillUnlocked(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CaptainLeaderSkillUnlocked");
		LuaScriptMgr.Push(L, obj.CaptainLeaderSkillUnlocked);
		return 1;
	}

	/// <summary>
	/// LeaderSkillConf is pushed with PushObject, while the LeaderSkill name and description
	/// members below go through Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeaderSkillConf(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LeaderSkillConf");
		LuaScriptMgr.PushObject(L, obj.LeaderSkillConf);
		return 1;
	}

	/// <summary>
	/// LeaderSkillName, LeaderSkillDescription and LeaderSkillShortDescription are get-only and
	/// each pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeaderSkillName(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LeaderSkillName");
		LuaScriptMgr.Push(L, obj.LeaderSkillName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeaderSkillDescription(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LeaderSkillDescription");
		LuaScriptMgr.Push(L, obj.LeaderSkillDescription);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeaderSkillShortDescription(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LeaderSkillShortDescription");
		LuaScriptMgr.Push(L, obj.LeaderSkillShortDescription);
		return 1;
	}

	/// <summary>
	/// HasSuperWeaponSkills and IsSuperWeaponSkillActive are get-only and pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasSuperWeaponSkills(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasSuperWeaponSkills");
		LuaScriptMgr.Push(L, obj.HasSuperWeaponSkills);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSuperWeaponSkillActive(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsSuperWeaponSkillActive");
		LuaScriptMgr.Push(L, obj.IsSuperWeaponSkillActive);
		return 1;
	}

	/// <summary>
	/// AllSkillIds is get-only and pushed with PushArray; cachedAllSkillIds is a separate writable
	/// member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllSkillIds(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AllSkillIds");
		LuaScriptMgr.PushArray(L, obj.AllSkillIds);
		return 1;
	}

	/// <summary>
	/// AllSkillData goes through PushList; ClearCachedAllSkillData is a separate method call on the
	/// hero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllSkillData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AllSkillData");
		LuaScriptMgr.PushList(L, obj.AllSkillData);
		return 1;
	}

	/// <summary>
	/// SkillSlotLevels is pushed with PushArray and is the only capitalised entry with a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillSlotLevels(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SkillSlotLevels");
		LuaScriptMgr.PushArray(L, obj.SkillSlotLevels);
		return 1;
	}

	/// <summary>
	/// IsNew is get-only and pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNew(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsNew");
		LuaScriptMgr.Push(L, obj.IsNew);
		return 1;
	}

	/// <summary>
	/// TalentInfo, TeamAttrInfo and PersonalAttrInfo are get-only and each pushed with PushList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TalentInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TalentInfo");
		LuaScriptMgr.PushList(L, obj.TalentInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TeamAttrInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TeamAttrInfo");
		LuaScriptMgr.PushList(L, obj.TeamAttrInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PersonalAttrInfo(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PersonalAttrInfo");
		LuaScriptMgr.PushList(L, obj.PersonalAttrInfo);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every set_ handler: the target comes from slot 1 and the new value from
	/// slot 3, leaving slot 2 unread, and 0 is returned because a setter gives Lua no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_levelUpState(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "levelUpState");
		// GetNetObject is asked for a Dictionary<int,bool> from slot 3; the cast throws
		// InvalidCastException for any other non-null type and lets null through.
		obj.levelUpState = (System.Collections.Generic.Dictionary<int,System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int,System.Boolean>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uuid(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "uuid");
		// Reads slot 3 with GetLong, keeping 64 bits for uuid.
		obj.uuid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "level");
		// GetNumber and the int cast truncate toward zero, so assigning hero.level = 7.8 from Lua
		// stores 7.
		obj.level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_troopIndex(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "troopIndex");
		obj.troopIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_index(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "index");
		obj.index = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_exp(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "exp");
		// Reads slot 3 with GetLong, so exp keeps 64 bits here, unlike the int path used by New.
		obj.exp = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_grade(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "grade");
		obj.grade = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_upStar(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "upStar");
		obj.upStar = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_captain_grade(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_grade");
		obj.captain_grade = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cachedAllSkillIds(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cachedAllSkillIds");
		// GetArrayNumber<Int32> builds an int array from slot 3, and the assignment replaces the
		// whole cachedAllSkillIds array instead of merging into it.
		obj.cachedAllSkillIds = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isDungeonHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isDungeonHero");
		// GetBoolean reads slot 3; the same call serves every bool setter below.
		obj.isDungeonHero = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isFashionHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isFashionHero");
		obj.isFashionHero = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isStoryHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isStoryHero");
		obj.isStoryHero = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isHiredHero(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isHiredHero");
		obj.isHiredHero = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isDebug(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isDebug");
		obj.isDebug = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_debug_skills(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "debug_skills");
		// debug_skills is replaced as a whole int array read from slot 3.
		obj.debug_skills = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cfgId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cfgId");
		// Assigns cfgId from slot 3 with the same int truncation as the other int setters;
		// realCfgId has no setter to pair with it.
		obj.cfgId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_augiteId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "augiteId");
		// Assigns augiteId from slot 3 with int truncation; augiteCfgId stays get-only.
		obj.augiteId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillSlotLevels(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SkillSlotLevels");
		// SkillSlotLevels is assigned an int array built from slot 3 through its setter.
		obj.SkillSlotLevels = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		return 0;
	}

	/// <summary>
	/// Pattern shared by the instance method handlers: the argument count is checked with the hero
	/// counted, the hero is fetched from slot 1 by GetNetObjectSelf under the Lua type name, the
	/// remaining arguments are read in order, and the result, if any, is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActiveExtraSkillIds(System.IntPtr L) {
		// Two arguments: the hero in slot 1 plus the play type, so hero:GetActiveExtraSkillIds(t)
		// passes 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// The Lua number is truncated to int and cast to DungeonPlayType; C# accepts any int in
		// that cast, including values that name no enum member.
		CALTAVIA.DungeonPlayType play_type = (CALTAVIA.DungeonPlayType)(int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<System.Int32> o = obj.GetActiveExtraSkillIds(play_type);
		// The returned List<Int32> goes back through PushList as the single result.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColoredNameWithGrade(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// gradeColorNum arrives as a Lua number truncated to int.
		int gradeColorNum = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetColoredNameWithGrade(gradeColorNum);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasLeaderSkill(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes only the hero and returns the bool from HasLeaderSkill as one result.
		bool o = obj.HasLeaderSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCachedAllSkillData(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Returns 0, so Lua gets no value back from ClearCachedAllSkillData.
		obj.ClearCachedAllSkillData();
		return 0;
	}

	/// <summary>
	/// Static on DataHero: Lua calls FF.DataHero.Copy(hero) with the hero as the only argument, not
	/// as a colon-syntax self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Copy(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Uses GetNetObject with the DataHero type rather than GetNetObjectSelf, because slot 1 is
		// a plain argument to a static method.
		CALTAVIA.DataHero o = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		CALTAVIA.DataHero obj = CALTAVIA.DataHero.Copy(o);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	/// <summary>
	/// Static as well: slot 1 is a player id and slot 2 a hero, so Lua calls
	/// FF.DataHero.FakeOtherHero(playerId, hero).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FakeOtherHero(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetPlayerId converts slot 1 into a CALTAVIA.PlayerId value.
		CALTAVIA.PlayerId playerId = LuaScriptMgr.GetPlayerId(L, 1);
		CALTAVIA.DataHero hero = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
		// The result is a RemotePlayerDataHero, not a plain DataHero, and is pushed with
		// PushObject.
		CALTAVIA.RemotePlayerDataHero obj = CALTAVIA.DataHero.FakeOtherHero(playerId, hero);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	/// <summary>
	/// Static like Copy: slot 1 is the hero argument, and the DataHero that CopyStripped returns is
	/// pushed as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyStripped(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero o = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataHero));
		CALTAVIA.DataHero obj = CALTAVIA.DataHero.CopyStripped(o);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConfHeroStarFromUpStar(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// The star number is truncated to int before GetConfHeroStarFromUpStar runs; the
		// ConfHeroStar it returns is pushed with PushObject.
		int star = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfHeroStar o = obj.GetConfHeroStarFromUpStar(star);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsActiveSkill(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// skillId is truncated to int, and the bool result comes back as one value.
		int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsActiveSkill(skillId);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetExpProgress(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// GetExpProgress returns a float, pushed as a Lua number.
		float o = obj.GetExpProgress();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLackExpToNextLevel(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// GetLackExpToNextLevel returns a long, matching the long exp field.
		long o = obj.GetLackExpToNextLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurLevelExp(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// GetCurLevelExp returns long, whereas GetCurLevelExpBase below returns int.
		long o = obj.GetCurLevelExp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurLevelExpBase(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// GetCurLevelExpBase returns an int, pushed with Push.
		int o = obj.GetCurLevelExpBase();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillLevelSum(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// isUsing is read as a Lua boolean from slot 2 and handed to GetSkillLevelSum.
		bool isUsing = LuaScriptMgr.GetBoolean(L, 2);
		int o = obj.GetSkillLevelSum(isUsing);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateSkillLevel(System.IntPtr L) {
		// Three arguments: hero, skillId, level, both numbers truncated to int; no value is
		// returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
		int level = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.UpdateSkillLevel(skillId, level);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillSlotIndex(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes an id and returns the int from GetSkillSlotIndex, which GetSkillData and
		// GetSkillLevelByIndex take as their slot argument.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetSkillSlotIndex(id);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillData(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// slotIdx is a slot index, not a skill id; the HeroSkillData result is pushed with
		// PushObject.
		int slotIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.HeroSkillData o = obj.GetSkillData(slotIdx);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillLevelByIndex(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes a slot index, while GetSkillLevelById below takes a skill id, so the two calls
		// expect different kinds of number.
		int slotIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetSkillLevelByIndex(slotIdx);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillLevelById(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes a skill id, truncated to int, and returns its level as an int.
		int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetSkillLevelById(skillId);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillId(System.IntPtr L) {
		// Three arguments: hero, idx and the isUsing boolean, in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		int idx = (int)LuaScriptMgr.GetNumber(L, 2);
		bool isUsing = LuaScriptMgr.GetBoolean(L, 3);
		int o = obj.GetSkillId(idx, isUsing);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillUnlockStar(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes a skill id and returns the int from GetSkillUnlockStar.
		int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetSkillUnlockStar(skillId);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSkillUnlocked(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes a skill id; IsSkillUnlockedByIndex below takes a slot index instead.
		int skillId = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsSkillUnlocked(skillId);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSkillUnlockedByIndex(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// slotIndex is truncated to int before IsSkillUnlockedByIndex runs.
		int slotIndex = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsSkillUnlockedByIndex(slotIndex);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentSkillCommonData(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// skillType is passed on as a plain int, not cast to an enum; the SkillCommonData result
		// is pushed with PushObject.
		int skillType = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.SkillCommonData o = obj.GetCurrentSkillCommonData(skillType);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateSkillFightPower(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes only the hero and returns nothing to Lua.
		obj.UpdateSkillFightPower();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillAttributeFactor(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// skillUUID is read with GetLong so the full 64-bit id survives.
		long skillUUID = LuaScriptMgr.GetLong(L, 2);
		// factor is cast to double, not int, so it keeps its fraction: 1.25 from Lua arrives as
		// 1.25.
		double factor = (double)LuaScriptMgr.GetNumber(L, 3);
		obj.SetSkillAttributeFactor(skillUUID, factor);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIntrinsicSkillAttributeFactor(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes only the hero and returns no value.
		obj.SetIntrinsicSkillAttributeFactor();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearSkillAttributeFactors(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes only the hero and returns no value.
		obj.ClearSkillAttributeFactors();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetToNakedAttributes(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes only the hero and returns no value.
		obj.SetToNakedAttributes();
		return 0;
	}

	/// <summary>
	/// Binds only the two-argument overload: exactly three values are required, the hero, an
	/// AttributeMessage and a target dictionary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessAttributeMessage__AttributeMessage_IDictionary_2(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		CALTAVIA.AttributeMessage message = (CALTAVIA.AttributeMessage)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.AttributeMessage));
		// The target must reach GetNetObject as an IDictionary<AttributeType, Double>; this
		// overload keys by AttributeType, while GetAttributeValue and the clear methods use
		// RealAttributeType.
		System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> target = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
		obj.ProcessAttributeMessage(message, target);
		return 0;
	}

	/// <summary>
	/// Dispatches on argument count with the hero counted: hero:ProcessAttributeMessage(msg) gives
	/// 2 and the one-argument overload, hero:ProcessAttributeMessage(msg, dict) gives 3 and the
	/// overload with a target, and any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessAttributeMessage(System.IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// Count 2 repeats the body of ProcessAttributeMessage__AttributeMessage, so a change to
		// one should go to both.
		if (count == 2) {
			CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
			CALTAVIA.AttributeMessage message = (CALTAVIA.AttributeMessage)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.AttributeMessage));
			obj.ProcessAttributeMessage(message);
			return 0;
		}
		else if (count == 3) {
			CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
			CALTAVIA.AttributeMessage message = (CALTAVIA.AttributeMessage)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.AttributeMessage));
			System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double> target = (System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IDictionary<CALTAVIA.AttributeType, System.Double>));
			obj.ProcessAttributeMessage(message, target);
			return 0;
		}
		
		// Reached for counts other than 2 or 3, for example hero:ProcessAttributeMessage() with
		// only the hero, which gives 1.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataHero.ProcessAttributeMessage");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessAttributeMessage__AttributeMessage(System.IntPtr L) {
		// Binds only the one-argument overload, so exactly the hero and the message are accepted.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		CALTAVIA.AttributeMessage message = (CALTAVIA.AttributeMessage)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.AttributeMessage));
		obj.ProcessAttributeMessage(message);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DigestAttributeChanges(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes only the hero and returns no value.
		obj.DigestAttributeChanges();
		return 0;
	}

	/// <summary>
	/// Count 1 clears with no exceptions passed; count 2 passes a HashSet of RealAttributeType as
	/// exceptedAttributes; any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTroopAttributes(System.IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 1) {
			CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
			obj.ClearTroopAttributes();
			return 0;
		}
		else if (count == 2) {
			CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
			// exceptedAttributes must reach GetNetObject as a HashSet<RealAttributeType>; the cast
			// throws InvalidCastException for any other non-null type.
			System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType> exceptedAttributes = (System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType>));
			obj.ClearTroopAttributes(exceptedAttributes);
			return 0;
		}
		
		// Reached for counts other than 1 or 2, such as a call with two extra arguments.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataHero.ClearTroopAttributes");
		return 0;
	}

	/// <summary>
	/// Fixed-count twin of the dispatcher's count-2 branch, requiring the hero and the HashSet.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTroopAttributes__HashSet_1(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType> exceptedAttributes = (System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType>));
		obj.ClearTroopAttributes(exceptedAttributes);
		return 0;
	}

	/// <summary>
	/// Fixed-count form requiring the hero and an AttributeTarget number, with no exception set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAttributeTarget__AttributeTarget(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// The number is truncated to int and cast to AttributeTarget; C# allows any int here,
		// including values with no named member.
		CALTAVIA.AttributeTarget target = (CALTAVIA.AttributeTarget)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.ClearAttributeTarget(target);
		return 0;
	}

	/// <summary>
	/// Dispatches on count with the hero counted: 2 clears one AttributeTarget, 3 also passes a
	/// HashSet of RealAttributeType to leave out, and anything else raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAttributeTarget(System.IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 2) {
			CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
			CALTAVIA.AttributeTarget target = (CALTAVIA.AttributeTarget)(int)LuaScriptMgr.GetNumber(L, 2);
			obj.ClearAttributeTarget(target);
			return 0;
		}
		else if (count == 3) {
			CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
			CALTAVIA.AttributeTarget target = (CALTAVIA.AttributeTarget)(int)LuaScriptMgr.GetNumber(L, 2);
			System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType> exceptedAttributes = (System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType>));
			obj.ClearAttributeTarget(target, exceptedAttributes);
			return 0;
		}
		
		// Reached for counts other than 2 or 3, for example hero:ClearAttributeTarget() with no
		// target.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataHero.ClearAttributeTarget");
		return 0;
	}

	/// <summary>
	/// Fixed-count form of the three-argument overload: hero, AttributeTarget number, then the
	/// exception set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAttributeTarget__AttributeTarget_HashSet_1(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		CALTAVIA.AttributeTarget target = (CALTAVIA.AttributeTarget)(int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType> exceptedAttributes = (System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.HashSet<CALTAVIA.RealAttributeType>));
		obj.ClearAttributeTarget(target, exceptedAttributes);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttributeValue(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Casts the Lua number to RealAttributeType, not AttributeType; the double result is
		// pushed as one value.
		CALTAVIA.RealAttributeType attrType = (CALTAVIA.RealAttributeType)(int)LuaScriptMgr.GetNumber(L, 2);
		double o = obj.GetAttributeValue(attrType);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowExtraSkills(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataHero obj = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataHero");
		// Takes only the hero and returns no value to Lua.
		obj.ShowExtraSkills();
		return 0;
	}
}
