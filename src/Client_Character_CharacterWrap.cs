/*
 * Exposes the Client.Character.Character class to Lua through the LuaInterface binding layer.
 * Register builds a table of named static callbacks and a table of field accessors, then passes
 * both to LuaScriptMgr.RegisterLib under the name "Client.Character.Character". Every callback has
 * the Lua C-function shape: it receives the interpreter state, reads its arguments from the Lua
 * stack, pushes results back and returns how many it pushed. Instance accessors take the character
 * from stack slot 1, cast it, report a nil target by field name, then push one member value. The
 * constructor binding accepts exactly five arguments and pushes the new object.
 */
using System;
using LuaInterface;

public partial class Client_Character_CharacterWrap
{
	/// <summary>
	/// Runs against one native Lua state. Until it is called, none of the names below exist for Lua
	/// code in that state. A callback defined in this class is reachable from Lua only if it
	/// appears in regs or fields, because those two tables are all RegisterLib receives.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible name to its static callback. Names with a double-underscore
		// suffix, such as "SetHP__Double" and "SetHP__Int64" beside plain "SetHP", are distinct
		// keys, so a script picks a variant by spelling its exact name, not by the types of the
		// arguments it passes. "New" points at the constructor binding and "GetClassType" at the
		// class-type getter.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetAction", SetAction),
			new LuaMethod("SetVoice", SetVoice),
			new LuaMethod("GetAction", GetAction),
			new LuaMethod("GetVoice", GetVoice),
			new LuaMethod("Damage", Damage),
			new LuaMethod("Heal", Heal),
			new LuaMethod("RebuildCharacterData", RebuildCharacterData),
			new LuaMethod("RandAISearchForShadowUnit", RandAISearchForShadowUnit),
			new LuaMethod("GetCharacterBaseData", GetCharacterBaseData),
			new LuaMethod("GetCharacterData", GetCharacterData),
			new LuaMethod("HPIsZero", HPIsZero),
			new LuaMethod("ResetAttackTimer", ResetAttackTimer),
			new LuaMethod("ExceedAttackTimer", ExceedAttackTimer),
			new LuaMethod("GetLevel", GetLevel),
			new LuaMethod("SetHP__Double", SetHP__Double),
			new LuaMethod("SetHP", SetHP),
			new LuaMethod("SetHP__Int64", SetHP__Int64),
			new LuaMethod("ApplyFightPowerSuppressData", ApplyFightPowerSuppressData),
			new LuaMethod("ChangeHealthPointValue", ChangeHealthPointValue),
			new LuaMethod("ChangeShield", ChangeShield),
			new LuaMethod("ChangeAttributeValue", ChangeAttributeValue),
			new LuaMethod("ChangeAttributeAbsoluteValue", ChangeAttributeAbsoluteValue),
			new LuaMethod("ChangeAttributeRelativeValue", ChangeAttributeRelativeValue),
			new LuaMethod("GetAttributeValue", GetAttributeValue),
			new LuaMethod("GetVariableValue__String", GetVariableValue__String),
			new LuaMethod("GetVariableValue", GetVariableValue),
			new LuaMethod("GetAttributeVariable", GetAttributeVariable),
			new LuaMethod("GetCurrentHP__Boolean", GetCurrentHP__Boolean),
			new LuaMethod("GetCurrentHP", GetCurrentHP),
			new LuaMethod("GetHPMax", GetHPMax),
			new LuaMethod("GetVariableValue__RealAttributeType_Boolean", GetVariableValue__RealAttributeType_Boolean),
			new LuaMethod("GetStatus", GetStatus),
			new LuaMethod("SetStatus", SetStatus),
			new LuaMethod("ResetStatus", ResetStatus),
			new LuaMethod("GetStatusValue", GetStatusValue),
			new LuaMethod("SetStatusValue", SetStatusValue),
			new LuaMethod("GetEffectResistance", GetEffectResistance),
			new LuaMethod("AddEffectResistance", AddEffectResistance),
			new LuaMethod("RemoveEffectResistance", RemoveEffectResistance),
			new LuaMethod("GetBuffTypeResistance", GetBuffTypeResistance),
			new LuaMethod("SetBuffTypeResistance", SetBuffTypeResistance),
			new LuaMethod("TickCharacterData", TickCharacterData),
			new LuaMethod("GetTitleHeight", GetTitleHeight),
			new LuaMethod("DebugGetFSM", DebugGetFSM),
			new LuaMethod("Reset", Reset),
			new LuaMethod("ResetFSM", ResetFSM),
			new LuaMethod("InputFSMEvent", InputFSMEvent),
			new LuaMethod("GetFSMState", GetFSMState),
			new LuaMethod("SetNavigationMove", SetNavigationMove),
			new LuaMethod("StartManuallyMove", StartManuallyMove),
			new LuaMethod("SetManuallyMoveDirection", SetManuallyMoveDirection),
			new LuaMethod("StopManuallyMove", StopManuallyMove),
			new LuaMethod("StopMove", StopMove),
			new LuaMethod("IsManuallyMoving", IsManuallyMoving),
			new LuaMethod("GetManuallyMoveDirection", GetManuallyMoveDirection),
			new LuaMethod("IsStand", IsStand),
			new LuaMethod("IsMoving", IsMoving),
			new LuaMethod("IsRooted", IsRooted),
			new LuaMethod("IsBorn", IsBorn),
			new LuaMethod("IsDead", IsDead),
			new LuaMethod("IsRevive", IsRevive),
			new LuaMethod("IsDisapper", IsDisapper),
			new LuaMethod("IsRolling", IsRolling),
			new LuaMethod("IsGettingUp", IsGettingUp),
			new LuaMethod("IsFlying", IsFlying),
			new LuaMethod("IsControlled", IsControlled),
			new LuaMethod("IsAction", IsAction),
			new LuaMethod("IsHit", IsHit),
			new LuaMethod("IsCastSkill", IsCastSkill),
			new LuaMethod("CanCastSkill", CanCastSkill),
			new LuaMethod("IsControlled__ControlType", IsControlled__ControlType),
			new LuaMethod("IsActive", IsActive),
			new LuaMethod("Appear", Appear),
			new LuaMethod("Idle", Idle),
			new LuaMethod("Rotate", Rotate),
			new LuaMethod("Born", Born),
			new LuaMethod("Disappear", Disappear),
			new LuaMethod("Rooted", Rooted),
			new LuaMethod("Fly", Fly),
			new LuaMethod("BeKilled", BeKilled),
			new LuaMethod("OnSummonTimeout", OnSummonTimeout),
			new LuaMethod("Control", Control),
			new LuaMethod("BeAttacked", BeAttacked),
			new LuaMethod("BeAttacked__DamageInfo", BeAttacked__DamageInfo),
			new LuaMethod("PlayAction", PlayAction),
			new LuaMethod("PlayActionQueued", PlayActionQueued),
			new LuaMethod("IsPlayingAction", IsPlayingAction),
			new LuaMethod("PlayAnimation", PlayAnimation),
			new LuaMethod("StopAction", StopAction),
			new LuaMethod("PlayAttackAction", PlayAttackAction),
			new LuaMethod("SetMoveSpeed", SetMoveSpeed),
			new LuaMethod("GetActionLength", GetActionLength),
			new LuaMethod("HasAction", HasAction),
			new LuaMethod("SetModelLayer", SetModelLayer),
			new LuaMethod("ResetModelLayer", ResetModelLayer),
			new LuaMethod("InitActions", InitActions),
			new LuaMethod("StartFireDissolve", StartFireDissolve),
			new LuaMethod("StartThunderDissolve", StartThunderDissolve),
			new LuaMethod("StartPoisonDissolve", StartPoisonDissolve),
			new LuaMethod("StopDissolve", StopDissolve),
			new LuaMethod("Transformation", Transformation),
			new LuaMethod("StopTranformationWhenRevive", StopTranformationWhenRevive),
			new LuaMethod("StopTransformation", StopTransformation),
			new LuaMethod("IsTransformating", IsTransformating),
			new LuaMethod("GetFootGfx", GetFootGfx),
			new LuaMethod("GetFootGfxSize", GetFootGfxSize),
			new LuaMethod("GetActionSpeed", GetActionSpeed),
			new LuaMethod("SetServerID", SetServerID),
			new LuaMethod("GetServerID", GetServerID),
			new LuaMethod("PlayBuffGFX", PlayBuffGFX),
			new LuaMethod("RefreshBuffVisibility", RefreshBuffVisibility),
			new LuaMethod("PlayHitGFXSFX", PlayHitGFXSFX),
			new LuaMethod("PlayChangeHpGFXSFX", PlayChangeHpGFXSFX),
			new LuaMethod("PlayGFXSFX", PlayGFXSFX),
			new LuaMethod("PlayGFX", PlayGFX),
			new LuaMethod("PlaySFX", PlaySFX),
			new LuaMethod("StopSFX", StopSFX),
			new LuaMethod("ClearProcessor", ClearProcessor),
			new LuaMethod("ClearSkillProcessor", ClearSkillProcessor),
			new LuaMethod("ClearOnlyOnlySkillProcessor", ClearOnlyOnlySkillProcessor),
			new LuaMethod("ClearSkills", ClearSkills),
			new LuaMethod("ClearPassiveSkills", ClearPassiveSkills),
			new LuaMethod("ClearEffectProcessor", ClearEffectProcessor),
			new LuaMethod("ClearBuffProcessor", ClearBuffProcessor),
			new LuaMethod("ResetProcessor", ResetProcessor),
			new LuaMethod("ResetAllProcessorExceptBuff", ResetAllProcessorExceptBuff),
			new LuaMethod("CreateSkill__Int32", CreateSkill__Int32),
			new LuaMethod("CreateSkill", CreateSkill),
			new LuaMethod("CreateSkill__Int32_Int32", CreateSkill__Int32_Int32),
			new LuaMethod("CreatePassiveSkill__Int32", CreatePassiveSkill__Int32),
			new LuaMethod("CreatePassiveSkill", CreatePassiveSkill),
			new LuaMethod("CreatePassiveSkill__Int32_Int32", CreatePassiveSkill__Int32_Int32),
			new LuaMethod("DestroySkill", DestroySkill),
			new LuaMethod("DestroyPassiveSkill", DestroyPassiveSkill),
			new LuaMethod("CanCastSkill__ISkill_ISkillReceiver", CanCastSkill__ISkill_ISkillReceiver),
			new LuaMethod("CastSkill", CastSkill),
			new LuaMethod("InterruptSkill", InterruptSkill),
			new LuaMethod("GetSkill", GetSkill),
			new LuaMethod("GetPassiveSkill", GetPassiveSkill),
			new LuaMethod("GetSkillProcessor", GetSkillProcessor),
			new LuaMethod("GetBuffProcessor", GetBuffProcessor),
			new LuaMethod("GetEffectProcessor", GetEffectProcessor),
			new LuaMethod("GetHaloProcessor", GetHaloProcessor),
			new LuaMethod("GetID", GetID),
			new LuaMethod("GetActorType", GetActorType),
			new LuaMethod("GetCampType", GetCampType),
			new LuaMethod("GetActorPosition", GetActorPosition),
			new LuaMethod("GetActorRotation", GetActorRotation),
			new LuaMethod("GetActorRadius", GetActorRadius),
			new LuaMethod("GetSkillAttackSpeed", GetSkillAttackSpeed),
			new LuaMethod("GetSkillCastSpeed", GetSkillCastSpeed),
			new LuaMethod("GetSkillCoolSpeed", GetSkillCoolSpeed),
			new LuaMethod("SkillReceiverCollection", SkillReceiverCollection),
			new LuaMethod("GetEffectingSkillID", GetEffectingSkillID),
			new LuaMethod("GetEffectingSkill", GetEffectingSkill),
			new LuaMethod("OnSkillCast", OnSkillCast),
			new LuaMethod("OnSkillEffectHit", OnSkillEffectHit),
			new LuaMethod("OnSkillFinished", OnSkillFinished),
			new LuaMethod("CanReceiveEffect", CanReceiveEffect),
			new LuaMethod("GetElementType", GetElementType),
			new LuaMethod("PutPassiveSkillEvent", PutPassiveSkillEvent),
			new LuaMethod("PutPassiveSkillEventToAll", PutPassiveSkillEventToAll),
			new LuaMethod("BeginMonoShow", BeginMonoShow),
			new LuaMethod("EndMonoShow", EndMonoShow),
			new LuaMethod("IsInMonoShow", IsInMonoShow),
			new LuaMethod("AddToMonoShow", AddToMonoShow),
			new LuaMethod("GetNormalAttackSkill", GetNormalAttackSkill),
			new LuaMethod("GetNextNormalAttackSkill", GetNextNormalAttackSkill),
			new LuaMethod("CastNormalAttack", CastNormalAttack),
			new LuaMethod("CanCastSkill__ConfSkillAI", CanCastSkill__ConfSkillAI),
			new LuaMethod("CastHealSkill", CastHealSkill),
			new LuaMethod("GetActiveSkills", GetActiveSkills),
			new LuaMethod("GetActiveSkillAIConfs", GetActiveSkillAIConfs),
			new LuaMethod("ClearTransSkills", ClearTransSkills),
			new LuaMethod("EquipTransSkills", EquipTransSkills),
			new LuaMethod("ClearChangedSkills", ClearChangedSkills),
			new LuaMethod("EquipChangedSkills", EquipChangedSkills),
			new LuaMethod("ReloadSkill", ReloadSkill),
			new LuaMethod("ShowExtraSkills", ShowExtraSkills),
			new LuaMethod("CanStopCurrentAction", CanStopCurrentAction),
			new LuaMethod("ReloadView", ReloadView),
			new LuaMethod("UnloadView", UnloadView),
			new LuaMethod("CreateEmptyView", CreateEmptyView),
			new LuaMethod("Editor_InitModel", Editor_InitModel),
			new LuaMethod("Editor_InitView", Editor_InitView),
			new LuaMethod("SetName", SetName),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("GetSimpleTransform", GetSimpleTransform),
			new LuaMethod("SetStageUnit", SetStageUnit),
			new LuaMethod("HasModel", HasModel),
			new LuaMethod("TweenRotation", TweenRotation),
			new LuaMethod("TweenRotationToTarget__FFVector3", TweenRotationToTarget__FFVector3),
			new LuaMethod("TweenRotationToTarget", TweenRotationToTarget),
			new LuaMethod("TweenRotationToTarget__FFVector3_Single_Boolean", TweenRotationToTarget__FFVector3_Single_Boolean),
			new LuaMethod("TweenMoveRotation", TweenMoveRotation),
			new LuaMethod("OverrideBaseHeight", OverrideBaseHeight),
			new LuaMethod("GetBonePostion", GetBonePostion),
			new LuaMethod("GetBoneRealPosition", GetBoneRealPosition),
			new LuaMethod("GetBoneLocalPosition", GetBoneLocalPosition),
			new LuaMethod("Enable", Enable),
			new LuaMethod("Disable", Disable),
			new LuaMethod("SetEnable", SetEnable),
			new LuaMethod("ChangeFootGfx", ChangeFootGfx),
			new LuaMethod("Pose", Pose),
			new LuaMethod("IsOffBattle", IsOffBattle),
			new LuaMethod("GoOffBattle", GoOffBattle),
			new LuaMethod("AppearOnBattle", AppearOnBattle),
			new LuaMethod("GetLayer", GetLayer),
			new LuaMethod("PhysicsMove", PhysicsMove),
			new LuaMethod("KillImmediately", KillImmediately),
			new LuaMethod("Tick", Tick),
			new LuaMethod("IsTicking", IsTicking),
			new LuaMethod("IsAITicking", IsAITicking),
			new LuaMethod("CheckDeath", CheckDeath),
			new LuaMethod("GetCharacter", GetCharacter),
			new LuaMethod("SetAsTarget", SetAsTarget),
			new LuaMethod("IsAsTarget", IsAsTarget),
			new LuaMethod("SetTransferFirepowerTarget", SetTransferFirepowerTarget),
			new LuaMethod("IsTransferFirepowerTarget", IsTransferFirepowerTarget),
			new LuaMethod("IsWeakness", IsWeakness),
			new LuaMethod("SetWeakness", SetWeakness),
			new LuaMethod("SetWeaknessInvoke", SetWeaknessInvoke),
			new LuaMethod("WeaknessHurtRate", WeaknessHurtRate),
			new LuaMethod("WeaknessRemain", WeaknessRemain),
			new LuaMethod("GetLastAttacker", GetLastAttacker),
			new LuaMethod("SetKiller", SetKiller),
			new LuaMethod("GetDeathDirection", GetDeathDirection),
			new LuaMethod("GetDeathFlyDistance", GetDeathFlyDistance),
			new LuaMethod("GetDeathFlyTime", GetDeathFlyTime),
			new LuaMethod("IsDeathAttackerAssistant", IsDeathAttackerAssistant),
			new LuaMethod("GetIconSpriteName", GetIconSpriteName),
			new LuaMethod("TargetInSkillRange", TargetInSkillRange),
			new LuaMethod("OnPauseTick", OnPauseTick),
			new LuaMethod("OnResumeTick", OnResumeTick),
			new LuaMethod("SetTimeScale", SetTimeScale),
			new LuaMethod("GetDamageFactor", GetDamageFactor),
			new LuaMethod("GetCaptainGrade", GetCaptainGrade),
			new LuaMethod("GetStar", GetStar),
			new LuaMethod("SetDamageFactor", SetDamageFactor),
			new LuaMethod("GetHurtFactor", GetHurtFactor),
			new LuaMethod("SetHurtFactor", SetHurtFactor),
			new LuaMethod("ResetHitLayer", ResetHitLayer),
			new LuaMethod("IsHero", IsHero),
			new LuaMethod("IsAvatar", IsAvatar),
			new LuaMethod("IsBoss", IsBoss),
			new LuaMethod("IsNPC", IsNPC),
			new LuaMethod("IsEidolon", IsEidolon),
			new LuaMethod("IsHostPlayerHero", IsHostPlayerHero),
			new LuaMethod("DebugDraw", DebugDraw),
			new LuaMethod("New", _CreateClient_Character_Character),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField pairs a getter with a setter. A null getter makes a name write-only, as
		// for Scale, HitLayer, HitWithOthers and HasGravity. A null setter makes it read-only, as
		// for RotateTime, G, DeadTime, Hatred and others. Lua keys are case-sensitive, so "pos"
		// and "Position", or "scale" and the write-only "Scale", are separate entries bound to
		// separate accessors.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("RotateTime", get_RotateTime, null),
			new LuaField("G", get_G, null),
			new LuaField("HasExteralForce", get_HasExteralForce, set_HasExteralForce),
			new LuaField("ExteralVelocity", get_ExteralVelocity, set_ExteralVelocity),
			new LuaField("NeverDie", get_NeverDie, set_NeverDie),
			new LuaField("NowDeathPosture", get_NowDeathPosture, set_NowDeathPosture),
			new LuaField("stageUnit", get_stageUnit, set_stageUnit),
			new LuaField("IgnoreCollider", get_IgnoreCollider, set_IgnoreCollider),
			new LuaField("pos", get_pos, set_pos),
			new LuaField("scale", get_scale, set_scale),
			new LuaField("hit", get_hit, set_hit),
			new LuaField("gravity", get_gravity, set_gravity),
			new LuaField("vis", get_vis, set_vis),
			new LuaField("IsInTown", get_IsInTown, set_IsInTown),
			new LuaField("destroyed", get_destroyed, set_destroyed),
			new LuaField("name", get_name, set_name),
			new LuaField("StandMoveAction", get_StandMoveAction, set_StandMoveAction),
			new LuaField("StandTownAction", get_StandTownAction, set_StandTownAction),
			new LuaField("BornAction", get_BornAction, set_BornAction),
			new LuaField("StandAction", get_StandAction, set_StandAction),
			new LuaField("MoveAction", get_MoveAction, set_MoveAction),
			new LuaField("DeadAction", get_DeadAction, set_DeadAction),
			new LuaField("DisapperAction", get_DisapperAction, set_DisapperAction),
			new LuaField("DamageAction", get_DamageAction, set_DamageAction),
			new LuaField("FlyAction", get_FlyAction, set_FlyAction),
			new LuaField("GetUpAction", get_GetUpAction, set_GetUpAction),
			new LuaField("DizzyAction", get_DizzyAction, set_DizzyAction),
			new LuaField("SelectAction", get_SelectAction, set_SelectAction),
			new LuaField("WeakAction", get_WeakAction, set_WeakAction),
			new LuaField("VictoryAction", get_VictoryAction, set_VictoryAction),
			new LuaField("DeadTime", get_DeadTime, null),
			new LuaField("DeadBodySink", get_DeadBodySink, null),
			new LuaField("AttackSection", get_AttackSection, set_AttackSection),
			new LuaField("Hatred", get_Hatred, null),
			new LuaField("MoveSpeed", get_MoveSpeed, set_MoveSpeed),
			new LuaField("AngularSpeed", get_AngularSpeed, set_AngularSpeed),
			new LuaField("ID", get_ID, set_ID),
			new LuaField("Camp", get_Camp, set_Camp),
			new LuaField("BodyShape", get_BodyShape, null),
			new LuaField("Targetable", get_Targetable, null),
			new LuaField("NotDamageable", get_NotDamageable, set_NotDamageable),
			new LuaField("StageNotDamagable", get_StageNotDamagable, set_StageNotDamagable),
			new LuaField("NotHealable", get_NotHealable, set_NotHealable),
			new LuaField("IsDizzy", get_IsDizzy, set_IsDizzy),
			new LuaField("IsFreeze", get_IsFreeze, set_IsFreeze),
			new LuaField("IsConfusion", get_IsConfusion, set_IsConfusion),
			new LuaField("IsStun", get_IsStun, set_IsStun),
			new LuaField("IsSilence", get_IsSilence, set_IsSilence),
			new LuaField("IsElectrification", get_IsElectrification, set_IsElectrification),
			new LuaField("IsWeaknessBreak", get_IsWeaknessBreak, set_IsWeaknessBreak),
			new LuaField("FearTargetPosition", get_FearTargetPosition, set_FearTargetPosition),
			new LuaField("IsFear", get_IsFear, set_IsFear),
			new LuaField("IsShield", get_IsShield, null),
			new LuaField("IsWeakShieldEnabled", get_IsWeakShieldEnabled, null),
			new LuaField("IsStrongShieldEnabled", get_IsStrongShieldEnabled, null),
			new LuaField("IsBeControlled", get_IsBeControlled, null),
			new LuaField("IsShadow", get_IsShadow, set_IsShadow),
			new LuaField("TargetIndicatorIndex", get_TargetIndicatorIndex, set_TargetIndicatorIndex),
			new LuaField("AISearchForShadowUnit", get_AISearchForShadowUnit, null),
			new LuaField("NearDeath", get_NearDeath, null),
			new LuaField("TransformPresent", get_TransformPresent, null),
			new LuaField("Skin", get_Skin, null),
			new LuaField("HasCollisionAgent", get_HasCollisionAgent, null),
			new LuaField("CollidedWithOtherCharacter", get_CollidedWithOtherCharacter, set_CollidedWithOtherCharacter),
			new LuaField("SkinWidth", get_SkinWidth, null),
			new LuaField("Position", get_Position, set_Position),
			new LuaField("Rotation", get_Rotation, set_Rotation),
			new LuaField("EulerAngles", get_EulerAngles, set_EulerAngles),
			new LuaField("Forward", get_Forward, null),
			new LuaField("Right", get_Right, null),
			new LuaField("Center", get_Center, null),
			new LuaField("Height", get_Height, null),
			new LuaField("Radius", get_Radius, null),
			new LuaField("HitRadius", get_HitRadius, null),
			new LuaField("VisualRadius", get_VisualRadius, null),
			new LuaField("Visible", get_Visible, set_Visible),
			new LuaField("Render", get_Render, set_Render),
			new LuaField("GetStuck", get_GetStuck, null),
			new LuaField("ResourceTag", get_ResourceTag, null),
			new LuaField("Scale", null, set_Scale),
			new LuaField("HitLayer", null, set_HitLayer),
			new LuaField("HitWithOthers", null, set_HitWithOthers),
			new LuaField("HasGravity", null, set_HasGravity),
		};

		// The dotted string is the name Lua code uses to reach the library. The first Type
		// argument is the class every instance callback here casts slot 1 to. typeof(object) is
		// passed as the base type.
		LuaScriptMgr.RegisterLib(L, "Client.Character.Character", typeof(Client.Character.Character), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua calls back through a LuaCSFunction
	/// delegate. Runtimes that compile ahead of time need this mark for such reverse calls. Every
	/// callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateClient_Character_Character(IntPtr L)
	{
		// lua_gettop returns how many values are on the stack. For a freshly invoked C function,
		// that equals the number of arguments Lua passed.
		int count = LuaDLL.lua_gettop(L);

		// Only the five-argument form is accepted. A call with four arguments, or with an extra
		// sixth one, goes to the error branch; no missing argument is ever filled with a default.
		if (count == 5)
		{
			// Slot 1 must hold a FightCore. GetNetObject is given the expected type, so the
			// conversion is checked against it before the cast.
			CALTAVIA.Fight.FightCore arg0 = (CALTAVIA.Fight.FightCore)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Fight.FightCore));
			// Lua numbers arrive as floating point, and the (int) cast truncates toward zero. For
			// example, 7.9 becomes 7 and -2.5 becomes -2.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			// Slot 3 is read as a Lua string. Slot 4 below uses the same typed lookup as slot 1,
			// with DataCharacterSkin as the expected type.
			string arg2 = LuaScriptMgr.GetLuaString(L, 3);
			Client.Character.DataCharacterSkin arg3 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetNetObject(L, 4, typeof(Client.Character.DataCharacterSkin));
			bool arg4 = LuaScriptMgr.GetBoolean(L, 5);
			// The five values go to the constructor positionally, in stack order from slot 1 to
			// slot 5, so a script must pass them in that order.
			Client.Character.Character obj = new Client.Character.Character(arg0, arg1, arg2, arg3, arg4);
			// PushObject hands the new character to Lua. Returning 1 tells the interpreter that
			// one result is waiting on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with a message naming the constructor, so the script
			// sees which call had the wrong argument count.
			LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Character.New");
			return 0;
		}
	}

	/// <summary>
	/// Reads no arguments, so it works whether or not a receiver is supplied.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the static classType value, giving Lua the .NET type behind this binding.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static getter: RotateTime belongs to the class, not to an instance, so nothing is read from
	/// the stack and no receiver is needed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RotateTime(IntPtr L)
	{
		// The matching LuaField has no setter, so Lua can read RotateTime but this binding offers
		// no way to assign it.
		LuaScriptMgr.Push(L, Client.Character.Character.RotateTime);
		return 1;
	}

	/// <summary>
	/// G is likewise a static member, read without a receiver. Its LuaField also has no setter,
	/// making it read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_G(IntPtr L)
	{
		// Returns 1 because exactly one value, the current G, is pushed. Every getter in this
		// class follows the same one-result rule.
		LuaScriptMgr.Push(L, Client.Character.Character.G);
		return 1;
	}

	/// <summary>
	/// Instance getters start here. For a Lua read such as obj.HasExteralForce, the binding places
	/// obj in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasExteralForce(IntPtr L)
	{
		// GetLuaObject fetches the .NET object behind slot 1 without checking its type.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// The explicit cast throws InvalidCastException if slot 1 holds a .NET object of another
		// type. A null result passes the cast and reaches the check below.
		Client.Character.Character o = (Client.Character.Character)obj;
		// NilTargetError is given the property name, so the resulting Lua error tells the script
		// which field was read on a nil receiver.
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "HasExteralForce");

		// Push picks the overload that matches the member's C# type.
		LuaScriptMgr.Push(L, o.HasExteralForce);
		return 1;
	}

	/// <summary>
	/// ExteralVelocity has both a getter and set_ExteralVelocity registered, so Lua can read and
	/// replace it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ExteralVelocity(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "ExteralVelocity");

		// Sent through PushValue rather than Push. pos, FearTargetPosition, Position, Rotation and
		// EulerAngles take the same PushValue route.
		LuaScriptMgr.PushValue(L, o.ExteralVelocity);
		return 1;
	}

	/// <summary>
	/// NeverDie is read-write from Lua. This half only reads it, and writes go through the
	/// separately registered set_NeverDie.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NeverDie(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NeverDie");

		LuaScriptMgr.Push(L, o.NeverDie);
		return 1;
	}

	/// <summary>
	/// NowDeathPosture is readable and writable from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NowDeathPosture(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NowDeathPosture");

		// Cast to int before pushing, so Lua receives a plain number rather than a typed value.
		// Scripts must compare it with numbers.
		LuaScriptMgr.Push(L, (int)o.NowDeathPosture);
		return 1;
	}

	/// <summary>
	/// stageUnit is read-write, and regs also holds a SetStageUnit method under its own name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stageUnit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "stageUnit");

		// PushObject is used here, as for hit, gravity, vis, TransformPresent and Skin, so Lua
		// receives the object itself rather than a converted number or string.
		LuaScriptMgr.PushObject(L, o.stageUnit);
		return 1;
	}

	/// <summary>
	/// Same receiver, cast, check and push sequence as the getters above. Only the member read and
	/// the label given to NilTargetError differ.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IgnoreCollider(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IgnoreCollider");

		LuaScriptMgr.Push(L, o.IgnoreCollider);
		return 1;
	}

	/// <summary>
	/// pos is a separate key from Position further down. Each getter reads its own member, and Lua
	/// does not treat one name as an alias of the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pos(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "pos");

		// pos is pushed with PushValue, the same route as Position, even though the two are bound
		// as separate keys.
		LuaScriptMgr.PushValue(L, o.pos);
		return 1;
	}

	/// <summary>
	/// Lowercase scale has both getter and setter. The capitalised "Scale" key has a null getter
	/// and routes only to set_Scale.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scale(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "scale");

		// Push sends scale with the overload matching its C# type. Reading the capitalised "Scale"
		// key has no getter behind it.
		LuaScriptMgr.Push(L, o.scale);
		return 1;
	}

	/// <summary>
	/// hit, gravity and vis all have setters registered too, so Lua can replace them as well as
	/// read them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "hit");

		// PushObject hands Lua the object held in hit, not a converted value.
		LuaScriptMgr.PushObject(L, o.hit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gravity(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "gravity");

		LuaScriptMgr.PushObject(L, o.gravity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "vis");

		LuaScriptMgr.PushObject(L, o.vis);
		return 1;
	}

	/// <summary>
	/// IsInTown is a read-write key. Reads go through this getter and writes go through
	/// set_IsInTown.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsInTown(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsInTown");

		LuaScriptMgr.Push(L, o.IsInTown);
		return 1;
	}

	/// <summary>
	/// destroyed is writable from Lua through set_destroyed, so scripts can both test this flag and
	/// set it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_destroyed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "destroyed");

		LuaScriptMgr.Push(L, o.destroyed);
		return 1;
	}

	/// <summary>
	/// name is read-write from Lua. Its setter, set_name, is registered separately, apart from the
	/// SetName method in regs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "name");

		// Push receives the name member as a C# string, and the binding converts it for Lua.
		LuaScriptMgr.Push(L, o.name);
		return 1;
	}

	/// <summary>
	/// StandMoveAction through VictoryAction form a run of fourteen read-write getters. They differ
	/// only in the member they read, and in this run each label passed to NilTargetError matches
	/// its Lua key exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StandMoveAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "StandMoveAction");

		LuaScriptMgr.Push(L, o.StandMoveAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StandTownAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "StandTownAction");

		LuaScriptMgr.Push(L, o.StandTownAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BornAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "BornAction");

		LuaScriptMgr.Push(L, o.BornAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StandAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "StandAction");

		LuaScriptMgr.Push(L, o.StandAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MoveAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "MoveAction");

		LuaScriptMgr.Push(L, o.MoveAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DeadAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DeadAction");

		LuaScriptMgr.Push(L, o.DeadAction);
		return 1;
	}

	/// <summary>
	/// The key is spelled "DisapperAction", as in the IsDisapper method name. Lua code must use
	/// that exact spelling to find it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DisapperAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DisapperAction");

		LuaScriptMgr.Push(L, o.DisapperAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DamageAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DamageAction");

		LuaScriptMgr.Push(L, o.DamageAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FlyAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "FlyAction");

		LuaScriptMgr.Push(L, o.FlyAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GetUpAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "GetUpAction");

		LuaScriptMgr.Push(L, o.GetUpAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DizzyAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DizzyAction");

		LuaScriptMgr.Push(L, o.DizzyAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "SelectAction");

		LuaScriptMgr.Push(L, o.SelectAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_WeakAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "WeakAction");

		LuaScriptMgr.Push(L, o.WeakAction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_VictoryAction(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "VictoryAction");

		LuaScriptMgr.Push(L, o.VictoryAction);
		return 1;
	}

	/// <summary>
	/// DeadTime, DeadBodySink and Hatred are read-only from Lua, because their LuaField entries
	/// pass null for the setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DeadTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DeadTime");

		LuaScriptMgr.Push(L, o.DeadTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DeadBodySink(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "DeadBodySink");

		LuaScriptMgr.Push(L, o.DeadBodySink);
		return 1;
	}

	/// <summary>
	/// AttackSection is read-write. Its setter, set_AttackSection, is registered in the fields
	/// table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AttackSection(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "AttackSection");

		LuaScriptMgr.Push(L, o.AttackSection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Hatred(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Hatred");

		LuaScriptMgr.Push(L, o.Hatred);
		return 1;
	}

	/// <summary>
	/// MoveSpeed is a read-write field, and regs also holds a SetMoveSpeed method. The two are
	/// separate Lua names bound to separate callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MoveSpeed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "MoveSpeed");

		LuaScriptMgr.Push(L, o.MoveSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AngularSpeed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "AngularSpeed");

		LuaScriptMgr.Push(L, o.AngularSpeed);
		return 1;
	}

	/// <summary>
	/// ID is a writable field, while GetID is a separate method entry. Each is bound to its own
	/// callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "ID");

		LuaScriptMgr.Push(L, o.ID);
		return 1;
	}

	/// <summary>
	/// Camp is read-write, and regs separately holds GetCampType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Camp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Camp");

		// Like NowDeathPosture, Camp is cast to int, so Lua sees a number and scripts must compare
		// it numerically.
		LuaScriptMgr.Push(L, (int)o.Camp);
		return 1;
	}

	/// <summary>
	/// BodyShape has no setter registered, so it is read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BodyShape(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "BodyShape");

		LuaScriptMgr.Push(L, o.BodyShape);
		return 1;
	}

	/// <summary>
	/// Targetable is also read-only from Lua, because its LuaField passes null for the setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Targetable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Targetable");

		LuaScriptMgr.Push(L, o.Targetable);
		return 1;
	}

	/// <summary>
	/// NotDamageable and the next key, StageNotDamagable, are spelled differently ("Damageable"
	/// against "Damagable"). Each is reachable only under its own exact spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NotDamageable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NotDamageable");

		LuaScriptMgr.Push(L, o.NotDamageable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StageNotDamagable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "StageNotDamagable");

		LuaScriptMgr.Push(L, o.StageNotDamagable);
		return 1;
	}

	/// <summary>
	/// NotHealable is read-write, with its setter registered as set_NotHealable.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NotHealable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NotHealable");

		LuaScriptMgr.Push(L, o.NotHealable);
		return 1;
	}

	/// <summary>
	/// The status flags IsDizzy, IsFreeze, IsConfusion, IsStun, IsSilence, IsElectrification,
	/// IsWeaknessBreak and IsFear all have setters registered, so Lua can both read and assign
	/// them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsDizzy(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsDizzy");

		LuaScriptMgr.Push(L, o.IsDizzy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsFreeze(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsFreeze");

		LuaScriptMgr.Push(L, o.IsFreeze);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsConfusion(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsConfusion");

		LuaScriptMgr.Push(L, o.IsConfusion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsStun(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsStun");

		LuaScriptMgr.Push(L, o.IsStun);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsSilence(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsSilence");

		LuaScriptMgr.Push(L, o.IsSilence);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsElectrification(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsElectrification");

		LuaScriptMgr.Push(L, o.IsElectrification);
		return 1;
	}

	/// <summary>
	/// IsWeaknessBreak is a field key distinct from the IsWeakness and SetWeakness methods in regs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsWeaknessBreak(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsWeaknessBreak");

		LuaScriptMgr.Push(L, o.IsWeaknessBreak);
		return 1;
	}

	/// <summary>
	/// FearTargetPosition is read-write and pairs with IsFear just below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FearTargetPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "FearTargetPosition");

		// Sent through PushValue, the same route as the other position-like members.
		LuaScriptMgr.PushValue(L, o.FearTargetPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsFear(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsFear");

		LuaScriptMgr.Push(L, o.IsFear);
		return 1;
	}

	/// <summary>
	/// IsShield, IsWeakShieldEnabled, IsStrongShieldEnabled and IsBeControlled pass null for the
	/// setter, so all four are read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsShield(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsShield");

		LuaScriptMgr.Push(L, o.IsShield);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsWeakShieldEnabled(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsWeakShieldEnabled");

		LuaScriptMgr.Push(L, o.IsWeakShieldEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsStrongShieldEnabled(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsStrongShieldEnabled");

		LuaScriptMgr.Push(L, o.IsStrongShieldEnabled);
		return 1;
	}

	/// <summary>
	/// IsBeControlled is a field key distinct from the IsControlled and IsControlled__ControlType
	/// methods in regs. Reading it calls no method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsBeControlled(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsBeControlled");

		LuaScriptMgr.Push(L, o.IsBeControlled);
		return 1;
	}

	/// <summary>
	/// IsShadow is read-write. TargetIndicatorIndex below is also read-write.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsShadow(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "IsShadow");

		LuaScriptMgr.Push(L, o.IsShadow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TargetIndicatorIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "TargetIndicatorIndex");

		LuaScriptMgr.Push(L, o.TargetIndicatorIndex);
		return 1;
	}

	/// <summary>
	/// AISearchForShadowUnit is a read-only field. RandAISearchForShadowUnit is a separate method
	/// entry under a different name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AISearchForShadowUnit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "AISearchForShadowUnit");

		LuaScriptMgr.Push(L, o.AISearchForShadowUnit);
		return 1;
	}

	/// <summary>
	/// NearDeath has no setter registered, so it is read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NearDeath(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "NearDeath");

		LuaScriptMgr.Push(L, o.NearDeath);
		return 1;
	}

	/// <summary>
	/// TransformPresent is read-only and pushed as an object, so Lua gets the object held in that
	/// member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TransformPresent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "TransformPresent");

		LuaScriptMgr.PushObject(L, o.TransformPresent);
		return 1;
	}

	/// <summary>
	/// Skin is read-only and pushed as an object. It is a different key from SkinWidth further
	/// down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Skin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Skin");

		LuaScriptMgr.PushObject(L, o.Skin);
		return 1;
	}

	/// <summary>
	/// HasCollisionAgent is read-only. CollidedWithOtherCharacter below has a setter and can be
	/// assigned from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasCollisionAgent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "HasCollisionAgent");

		LuaScriptMgr.Push(L, o.HasCollisionAgent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CollidedWithOtherCharacter(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "CollidedWithOtherCharacter");

		LuaScriptMgr.Push(L, o.CollidedWithOtherCharacter);
		return 1;
	}

	/// <summary>
	/// SkinWidth is read-only, and Push sends it with the overload matching its C# type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SkinWidth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "SkinWidth");

		LuaScriptMgr.Push(L, o.SkinWidth);
		return 1;
	}

	/// <summary>
	/// Position is read-write. regs also holds GetActorPosition, a separate name with its own
	/// callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Position(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Position");

		// PushValue sends the current Position. Writes go through set_Position.
		LuaScriptMgr.PushValue(L, o.Position);
		return 1;
	}

	/// <summary>
	/// Rotation is read-write, and regs separately holds GetActorRotation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Rotation(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Rotation");

		// Sent through PushValue like Position.
		LuaScriptMgr.PushValue(L, o.Rotation);
		return 1;
	}

	/// <summary>
	/// EulerAngles and Rotation are separate read-write keys. This getter does no conversion
	/// between them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EulerAngles(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		Client.Character.Character o = (Client.Character.Character)obj;
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "EulerAngles");

		// Pushes whatever the EulerAngles member returns, using the same PushValue route as
		// Rotation.
		LuaScriptMgr.PushValue(L, o.EulerAngles);
		return 1;
	}
}
