/*
 * Exposes Client.Character.Hero to Lua scripts. Register builds a table of named C# callbacks and
 * a table of property accessors, then hands both to LuaScriptMgr.RegisterLib under the name
 * Client.Character.Hero. Every callback follows the same pattern: read arguments from the Lua
 * stack by position, convert them to C# types, forward the call to the Hero instance or to a
 * static Hero member, push any result back, and return how many values were pushed. Instance
 * methods expect the hero itself at stack index 1, so a Lua call like hero:AddRage(5) arrives with
 * two values. Register must run before any script touches Client.Character.Hero.
 */
using LuaInterface;

/// <summary>
/// Holds no instance state; every member is static, and the only stored value is classType.
/// </summary>
public class Client_Character_HeroWrap
{
	/// <summary>
	/// Takes a live Lua state pointer. Each LuaMethod pairs a script-visible name with the callback
	/// that handles it, so renaming an entry changes what Lua code must call without touching the
	/// Hero class.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// The entry "New" maps to the constructor callback, so Lua creates heroes with
		// Client.Character.Hero.New(...). GetEidolonSkillID is listed alongside the instance
		// methods even though its callback reads no hero from the stack.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetHeroData", SetHeroData),
			new LuaMethod("GetOwnerPlayerRoleID", GetOwnerPlayerRoleID),
			new LuaMethod("ResetMoveSpeed", ResetMoveSpeed),
			new LuaMethod("GetOwnerPlayer", GetOwnerPlayer),
			new LuaMethod("ResetViewFieldRadius", ResetViewFieldRadius),
			new LuaMethod("IsNormalAttack", IsNormalAttack),
			new LuaMethod("GetHurtRageGainedRate", GetHurtRageGainedRate),
			new LuaMethod("AddRage", AddRage),
			new LuaMethod("MinusRage", MinusRage),
			new LuaMethod("IsUltiSkillReady", IsUltiSkillReady),
			new LuaMethod("UltiSkillCasted", UltiSkillCasted),
			new LuaMethod("SetRage", SetRage),
			new LuaMethod("GetElementType", GetElementType),
			new LuaMethod("GetExtraLeaderSkill", GetExtraLeaderSkill),
			new LuaMethod("GetEidolonSkillID", GetEidolonSkillID),
			new LuaMethod("GetActorType", GetActorType),
			new LuaMethod("ReloadSkill", ReloadSkill),
			new LuaMethod("SetAllSkillStartCoolTime", SetAllSkillStartCoolTime),
			new LuaMethod("GetSkillLevel", GetSkillLevel),
			new LuaMethod("GetSkillLevelBySkillId", GetSkillLevelBySkillId),
			new LuaMethod("GetActiveSkills", GetActiveSkills),
			new LuaMethod("GetActiveSkill", GetActiveSkill),
			new LuaMethod("GetNormalAttackSkills", GetNormalAttackSkills),
			new LuaMethod("GetActiveSkillAIConfs", GetActiveSkillAIConfs),
			new LuaMethod("GetUltiSkill", GetUltiSkill),
			new LuaMethod("GetRollSkill", GetRollSkill),
			new LuaMethod("GetEidolonSkill", GetEidolonSkill),
			new LuaMethod("GetPassiveSkillInSkillList", GetPassiveSkillInSkillList),
			new LuaMethod("GetPassiveSkillsInSkillList", GetPassiveSkillsInSkillList),
			new LuaMethod("ClearTransSkills", ClearTransSkills),
			new LuaMethod("EquipTransSkills", EquipTransSkills),
			new LuaMethod("ClearChangedSkills", ClearChangedSkills),
			new LuaMethod("EquipChangedSkills", EquipChangedSkills),
			new LuaMethod("ReloadDestinyPassiveSkill", ReloadDestinyPassiveSkill),
			new LuaMethod("ShowExtraSkills", ShowExtraSkills),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("MoveToAndRotate", MoveToAndRotate),
			new LuaMethod("ClearInput", ClearInput),
			new LuaMethod("SetBehavior", SetBehavior),
			new LuaMethod("Damage", Damage),
			new LuaMethod("GetPositionInTeam", GetPositionInTeam),
			new LuaMethod("ChangeToAssistant", ChangeToAssistant),
			new LuaMethod("ChangeToAvatar", ChangeToAvatar),
			new LuaMethod("GoOffBattle", GoOffBattle),
			new LuaMethod("ResetHitLayer", ResetHitLayer),
			new LuaMethod("IsLeader", IsLeader),
			new LuaMethod("GetIconSpriteName", GetIconSpriteName),
			new LuaMethod("IsHero", IsHero),
			new LuaMethod("IsAvatar", IsAvatar),
			new LuaMethod("IsHostPlayerHero", IsHostPlayerHero),
			new LuaMethod("IsAITicking", IsAITicking),
			new LuaMethod("GetFootGfx", GetFootGfx),
			new LuaMethod("SetIsMainHero", SetIsMainHero),
			new LuaMethod("ChangeSkin", ChangeSkin),
			new LuaMethod("New", _CreateClient_Character_Hero),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each LuaField supplies a getter and a setter. A null setter leaves the property
		// read-only from Lua, so only the first three entries can be assigned.
		// AssistantRollWithAvatar, AssistantRoleAttackCoefficient and MaxRage are static on Hero,
		// so their accessors never look at the object they are read through.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("AssistantRollWithAvatar", get_AssistantRollWithAvatar, set_AssistantRollWithAvatar),
			new LuaField("AssistantRoleAttackCoefficient", get_AssistantRoleAttackCoefficient, set_AssistantRoleAttackCoefficient),
			new LuaField("TeamPosData", get_TeamPosData, set_TeamPosData),
			new LuaField("Data", get_Data, null),
			new LuaField("Gender", get_Gender, null),
			new LuaField("GenderSignal", get_GenderSignal, null),
			new LuaField("AttackType", get_AttackType, null),
			new LuaField("UltiSkillCoolTime", get_UltiSkillCoolTime, null),
			new LuaField("Rage", get_Rage, null),
			new LuaField("MaxRage", get_MaxRage, null),
			new LuaField("SwitchSkill", get_SwitchSkill, null),
			new LuaField("IsMainHero", get_IsMainHero, null),
			new LuaField("IsHiredHero", get_IsHiredHero, null),
			new LuaField("Behavior", get_Behavior, null),
			new LuaField("ResourceTag", get_ResourceTag, null),
		};

		// The string is the name scripts use. The last argument names Character as the base type,
		// so members registered for the base class can also be looked up on heroes.
		LuaScriptMgr.RegisterLib(L, "Client.Character.Hero", typeof(Client.Character.Hero), regs, fields, typeof(Client.Character.Character));
	}

    /// <summary>
    /// MonoPInvokeCallback marks the method as callable from native Lua code, which ahead-of-time
    /// compiled platforms require for static callbacks handed to native code. This constructor
    /// callback accepts only the eight-argument form.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateClient_Character_Hero(System.IntPtr L)
    {
        // lua_gettop gives the number of values passed. New is called with a dot, as in
        // Client.Character.Hero.New(a, ..., h), so there is no self value and the count equals the
        // constructor's parameter count.
        int count = LuaDLL.lua_gettop(L);

        if (count == 8)
        {
            // Stack positions 1 to 8 map one to one, in order, onto the Hero constructor
            // parameters. The object-typed ones are read with GetNetObject and cast to the
            // expected type.
            CALTAVIA.Fight.FightCore arg0 = (CALTAVIA.Fight.FightCore)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Fight.FightCore));
            // The cast drops any fraction, so 3.9 from Lua becomes 3.
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
            CALTAVIA.DataHero arg2 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataHero));
            bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
            // The player id has its own reader, GetPlayerId, instead of the generic object reader
            // used for the other reference arguments.
            CALTAVIA.PlayerId arg4 = LuaScriptMgr.GetPlayerId(L, 5);
            bool arg5 = LuaScriptMgr.GetBoolean(L, 6);
            bool arg6 = LuaScriptMgr.GetBoolean(L, 7);
            Client.Character.DataCharacterSkin arg7 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetNetObject(L, 8, typeof(Client.Character.DataCharacterSkin));
            Client.Character.Hero obj = new Client.Character.Hero(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
            // The new hero is pushed as a Lua value, and returning 1 tells Lua that one result is
            // on the stack.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // Any other count raises a Lua error naming the method, for example seven values or
            // eight plus a stray extra. The 0 after it reports that no results were pushed.
            LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.Hero.New");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(System.IntPtr L)
    {
        // Pushes the Type cached in classType, so scripts can obtain the Hero type without a
        // typeof on every call.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AssistantRollWithAvatar(System.IntPtr L)
    {
        // Static field getters never read the stack. The value comes straight from Hero, whichever
        // object Lua indexed.
        LuaScriptMgr.Push(L, Client.Character.Hero.AssistantRollWithAvatar);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AssistantRoleAttackCoefficient(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, Client.Character.Hero.AssistantRoleAttackCoefficient);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AssistantRollWithAvatar(System.IntPtr L)
    {
        // A Lua property assignment passes the object, the key and the value, so the new value
        // sits at index 3, not 2.
        Client.Character.Hero.AssistantRollWithAvatar = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AssistantRoleAttackCoefficient(System.IntPtr L)
    {
        // The Lua number is narrowed to float. Precision beyond single precision is lost; for
        // example, 0.1 is stored as the nearest float.
        Client.Character.Hero.AssistantRoleAttackCoefficient = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TeamPosData(System.IntPtr L)
    {
        // Instance getters take the indexed object at index 1. The cast throws
        // InvalidCastException if it is some other C# type. If GetLuaObject returns null, the cast
        // keeps it null.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        // The null check comes before the member access, so a missing target is reported with the
        // property name.
        if (obj == null) LuaScriptMgr.NilTargetError(L, "TeamPosData");
        // This is one of only three properties Lua can also write; set_TeamPosData below handles
        // assignment.
        LuaScriptMgr.PushObject(L, obj.TeamPosData);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Data(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Data");
        LuaScriptMgr.PushObject(L, obj.Data);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Gender(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Gender");
        // The enum is cast to int, so Lua sees a plain number and must compare against numeric
        // values, not enum names.
        LuaScriptMgr.Push(L, (int)obj.Gender);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GenderSignal(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "GenderSignal");
        LuaScriptMgr.Push(L, obj.GenderSignal);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AttackType(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "AttackType");
        // Converted to int in the same way as Gender, so scripts receive a number.
        LuaScriptMgr.Push(L, (int)obj.AttackType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UltiSkillCoolTime(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "UltiSkillCoolTime");
        // Pushed with PushObject like Data and Behavior, not with the Push overloads used for Rage
        // and the boolean flags.
        LuaScriptMgr.PushObject(L, obj.UltiSkillCoolTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Rage(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Rage");
        LuaScriptMgr.Push(L, obj.Rage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MaxRage(System.IntPtr L)
    {
        // MaxRage is read statically, so it is one value shared by every hero, not a per-instance
        // limit.
        LuaScriptMgr.Push(L, Client.Character.Hero.MaxRage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SwitchSkill(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "SwitchSkill");
        LuaScriptMgr.Push(L, obj.SwitchSkill);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsMainHero(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "IsMainHero");
        LuaScriptMgr.Push(L, obj.IsMainHero);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsHiredHero(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "IsHiredHero");
        LuaScriptMgr.Push(L, obj.IsHiredHero);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Behavior(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Behavior");
        LuaScriptMgr.PushObject(L, obj.Behavior);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ResourceTag(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "ResourceTag");
        // ResourceTag is cast to int before pushing, like Gender and AttackType.
        LuaScriptMgr.Push(L, (int)obj.ResourceTag);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TeamPosData(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "TeamPosData");
        // The new value is read from index 3 and converted to HeroTeamPositionData. Only the
        // target is null-checked, not the assigned value.
        obj.TeamPosData = (Client.Character.HeroTeamPositionData)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.HeroTeamPositionData));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetHeroData(System.IntPtr L)
    {
        // CheckArgsCount counts the hero itself, so 2 means self plus one data argument. Calling
        // with a dot instead of a colon drops self, gives a count of 1, and fails this check.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // GetNetObjectSelf reads the receiver at index 1 and is given the class name used when the
        // receiver is not a hero.
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        CALTAVIA.DataHero arg0 = (CALTAVIA.DataHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataHero));
        obj.SetHeroData(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetOwnerPlayerRoleID(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The role id comes back as a PlayerId and goes through the Push overload for that type,
        // the counterpart of the GetPlayerId reader used by the constructor.
        CALTAVIA.PlayerId o = obj.GetOwnerPlayerRoleID();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ResetMoveSpeed(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        obj.ResetMoveSpeed();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetOwnerPlayer(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The owner is pushed with PushObject, giving Lua a Player value it can call further
        // methods on.
        Client.Character.Player o = obj.GetOwnerPlayer();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ResetViewFieldRadius(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        obj.ResetViewFieldRadius();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsNormalAttack(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The skill argument is truncated from the Lua number before IsNormalAttack tests it.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        bool o = obj.IsNormalAttack(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetHurtRageGainedRate(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The rate is pushed as a number. Returning 1 makes it the call's single result.
        float o = obj.GetHurtRageGainedRate();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddRage(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // Rage amounts arrive as float at index 2, after self. AddRage, MinusRage and SetRage
        // share this shape, and the wrappers do no clamping against MaxRage themselves.
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        obj.AddRage(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MinusRage(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        obj.MinusRage(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsUltiSkillReady(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The readiness result is pushed as a Lua boolean.
        bool o = obj.IsUltiSkillReady();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UltiSkillCasted(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // UltiSkillCasted produces nothing, so 0 is returned and Lua sees no result.
        obj.UltiSkillCasted();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetRage(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        // SetRage replaces the value instead of adjusting it; the amount is truncated only to
        // float precision, not to an integer.
        obj.SetRage(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetElementType(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        CALTAVIA.HeroElement o = obj.GetElementType();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetExtraLeaderSkill(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // PushArray sends the whole int array back as one return value.
        int[] o = obj.GetExtraLeaderSkill();
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetEidolonSkillID(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // This wrapper is static. There is no self, so the count of 1 is the single integer read
        // from index 1, and Lua calls it with a dot, as in
        // Client.Character.Hero.GetEidolonSkillID(id).
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        int o = Client.Character.Hero.GetEidolonSkillID(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetActorType(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The actor type comes back as a plain int, unlike Gender and AttackType, which their
        // getters cast from enums.
        int o = obj.GetActorType();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReloadSkill(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // Takes only self. Any reload of skill data happens inside Hero.
        obj.ReloadSkill();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetAllSkillStartCoolTime(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // Like ReloadSkill, it needs exactly one stack value: the hero.
        obj.SetAllSkillStartCoolTime();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSkillLevel(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        // GetSkillLevel and GetSkillLevelBySkillId have exactly the same wrapper shape; only the
        // Hero method called differs. The meaning of the integer is decided in Hero, not here.
        int o = obj.GetSkillLevel(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSkillLevelBySkillId(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        int o = obj.GetSkillLevelBySkillId(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetActiveSkills(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        int[] o = obj.GetActiveSkills();
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetActiveSkill(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The integer is forwarded unchecked. Any range check on it happens inside Hero.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        int o = obj.GetActiveSkill(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNormalAttackSkills(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        int[] o = obj.GetNormalAttackSkills();
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetActiveSkillAIConfs(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The ConfSkillAI objects are pushed together as one array value.
        CALTAVIA.ConfSkillAI[] o = obj.GetActiveSkillAIConfs();
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetUltiSkill(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // GetUltiSkill, GetRollSkill and GetEidolonSkill each push a single integer and take no
        // argument beyond self.
        int o = obj.GetUltiSkill();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRollSkill(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        int o = obj.GetRollSkill();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetEidolonSkill(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        int o = obj.GetEidolonSkill();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetPassiveSkillInSkillList(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        // As with GetActiveSkill, the truncated integer goes to Hero without bounds checking here.
        int o = obj.GetPassiveSkillInSkillList(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetPassiveSkillsInSkillList(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        int[] o = obj.GetPassiveSkillsInSkillList();
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearTransSkills(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // Takes only self; what gets cleared is decided by Hero.
        obj.ClearTransSkills();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EquipTransSkills(System.IntPtr L)
    {
        // Six counts the hero plus five arguments: three int arrays at indices 2 to 4 and two
        // integers at 5 and 6.
        LuaScriptMgr.CheckArgsCount(L, 6);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // GetArrayNumber<int> turns a Lua table of numbers into an int array. The three arrays
        // reach EquipTransSkills in the order they were read.
        int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
        int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
        int[] arg2 = LuaScriptMgr.GetArrayNumber<int>(L, 4);
        int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
        int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
        obj.EquipTransSkills(arg0,arg1,arg2,arg3,arg4);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearChangedSkills(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        obj.ClearChangedSkills();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EquipChangedSkills(System.IntPtr L)
    {
        // Four means self plus three int arrays: the same first three arguments EquipTransSkills
        // takes, without its two trailing integers.
        LuaScriptMgr.CheckArgsCount(L, 4);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
        int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
        int[] arg2 = LuaScriptMgr.GetArrayNumber<int>(L, 4);
        obj.EquipChangedSkills(arg0,arg1,arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReloadDestinyPassiveSkill(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        obj.ReloadDestinyPassiveSkill();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowExtraSkills(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        obj.ShowExtraSkills();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Destroy(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // Destroy is forwarded directly; this wrapper does nothing else to the Lua-side value.
        obj.Destroy();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveToAndRotate(System.IntPtr L)
    {
        // Four counts self, an int and two FFVector3 values. Both vectors are read with
        // GetNetObject and cast.
        LuaScriptMgr.CheckArgsCount(L, 4);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFVector3));
        CALTAVIA.FFVector3 arg2 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.FFVector3));
        obj.MoveToAndRotate(arg0,arg1,arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearInput(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        obj.ClearInput();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetBehavior(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The Behavior field is registered without a setter, so this call is the wrapper's only
        // entry point that accepts a HeroBehavior.
        Client.Character.HeroBehavior arg0 = (Client.Character.HeroBehavior)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.HeroBehavior));
        obj.SetBehavior(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Damage(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        CALTAVIA.Fight.DamageInfo arg0 = (CALTAVIA.Fight.DamageInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Fight.DamageInfo));
        // The DamageInfo is passed through without inspection, and the bool result from Damage is
        // pushed back.
        bool o = obj.Damage(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetPositionInTeam(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The boolean at index 2 goes straight to GetPositionInTeam; its meaning is decided in
        // Hero.
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.FFVector3 o = obj.GetPositionInTeam(arg0);
        // The vector result is pushed with PushValue, unlike the PushObject calls used for Data,
        // Behavior and the owner player.
        LuaScriptMgr.PushValue(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ChangeToAssistant(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // ChangeToAssistant and ChangeToAvatar take only self, and the switch itself happens
        // entirely in Hero.
        obj.ChangeToAssistant();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ChangeToAvatar(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        obj.ChangeToAvatar();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GoOffBattle(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // GoOffBattle needs exactly one flag after self; a missing or extra value fails the count
        // check.
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.GoOffBattle(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ResetHitLayer(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        obj.ResetHitLayer();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsLeader(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // IsLeader, IsHero, IsAvatar, IsHostPlayerHero and IsAITicking all follow the same
        // single-argument predicate shape and push one boolean.
        bool o = obj.IsLeader();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIconSpriteName(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // The sprite name is pushed as a Lua string.
        string o = obj.GetIconSpriteName();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsHero(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        bool o = obj.IsHero();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsAvatar(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        bool o = obj.IsAvatar();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsHostPlayerHero(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        bool o = obj.IsHostPlayerHero();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsAITicking(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        bool o = obj.IsAITicking();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFootGfx(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        CALTAVIA.GfxEffectType o = obj.GetFootGfx();
        // The effect type is pushed through the Push overload for its enum type, not cast to int
        // first as the Gender getter does.
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetIsMainHero(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        // Takes exactly one boolean after self.
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.SetIsMainHero(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ChangeSkin(System.IntPtr L)
    {
        // Only self is counted, so passing a skin value from Lua fails this check.
        LuaScriptMgr.CheckArgsCount(L, 1);
        Client.Character.Hero obj = (Client.Character.Hero)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.Hero");
        obj.ChangeSkin();
        return 0;
    }
	
	/// <summary>
	/// Initialized once when the class is first used. GetClassType pushes this shared Type instead
	/// of evaluating typeof on each call.
	/// </summary>
	static System.Type classType = typeof(Client.Character.Hero);
}
