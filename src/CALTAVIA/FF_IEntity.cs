/*
 * Declares contracts and shared constants only: adapter interfaces for comparison, list walking,
 * object-keyed dictionaries, Lua calls, SDK hooks, UI prompts and treasure slots, followed by
 * enums and a class of string constants. No type here holds state or runs logic, so any behaviour
 * comes from whatever implements the interfaces. The interfaces meet at a few points: IVirtualUI
 * returns IVirtualWindow handles and takes IRemoteName values, and IVirtualLuaMan addresses Lua
 * code by dotted path strings of the form kept in ManagerInLua. The enum members carry fixed
 * numbers, so renumbering one makes it stop matching values produced under its old number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA
{
#region Adapters
    public interface IKnotter<TA>
    {
        /// <summary>
        /// Has the shape of IComparer&lt;TA&gt;.Compare, but this interface does not inherit
        /// IComparer&lt;TA&gt;, so an implementer cannot be passed where an IComparer is expected
        /// without a wrapper.
        /// </summary>
        int Compare(TA x, TA y);
        double Knot(TA x, TA y, TA m);
    }

    /// <summary>
    /// Receives one element at a time together with its index through Execute. Reset takes nothing
    /// and returns nothing, so it is the only hook for clearing whatever an implementer keeps
    /// between Execute calls before the instance is reused.
    /// </summary>
    public interface IListOperation<T>
    {
        void Execute(int index, T item);
        void Reset();
    }

    public interface INetworkAdapterInfo
    {
        bool IsReachable { get; }
    }

    /// <summary>
    /// Mirrors the non-generic IDictionary shape with object keys and values, but does not inherit
    /// IDictionary or IEnumerable. foreach still works on it, because C# only needs a public
    /// GetEnumerator whose result has MoveNext and Current, and IDictionaryEnumerator provides
    /// both; the loop variable is typed object.
    /// </summary>
    public interface IObjectDictionary
    {
        bool ContainsObjectKey(System.Object key);
        void SetElem(System.Object key, System.Object value);
        /// <summary>
        /// The interface defines no missing-key result for GetElem, so ContainsObjectKey is the
        /// shown way to test for a key before reading it.
        /// </summary>
        System.Object GetElem(System.Object key);
        void Clear();
        int Count { get; }
        ICollection Keys { get; }
        ICollection Values { get; }
        IDictionaryEnumerator GetEnumerator();
    }

    public interface IOutterRankingType
    {
        /// <summary>
        /// The three values are not returned. The implementer passes them to the DoSet callback as
        /// three object arguments, so the caller decides how to store them.
        /// </summary>
        void SetLastThreeFieldsValue(DataRank record, Action<object, object, object> DoSet);
        string GetFieldName(int index);
    }

    /// <summary>
    /// Passed to IVirtualUI.GetRemoteName, which turns a Name and ServerId pair into a string.
    /// </summary>
    public interface IRemoteName
    {
        string Name { get; }
        int ServerId { get; }
    }

    public interface ISelector<T>
    {
        /// <summary>
        /// 返回真, 当前对象将被选中处理.
        /// </summary>
        bool Select(T item);
    }

    /// <summary>
    /// Shares its name with ISelector&lt;T&gt; but has two type parameters. C# tells generic types
    /// apart by arity, so both can exist in one namespace, and implementers choose between them by
    /// the number of type arguments.
    /// </summary>
    public interface ISelector<TS, TR>
    {
        /// <summary>
        /// 返回true, 表示当前对象将被选中处理. 再调用Select后, 会作为返回值返回.
        /// </summary>
        TR Select(TS item);
    }

    /// <summary>
    /// The put-on and put-off calls take a slot position and no troop index, while the two event
    /// triggers take only a troop index. Equipping and raising the matching event are therefore
    /// separate calls on this interface.
    /// </summary>
    public interface ITreasureModifier
    {
        void PutOnTreasure(long uuid, int pos);
        void PutOffTreasure(int pos);
        void TriggerOnTreasurePutOnEvent(int troopIndex);
        void TriggerOnTreasurePutOffEvent(int troopIndex);
    }

    public interface ITroopMemberAttributeMessage
    {
        int TroopIndex { get; set; }
    }

    /// <summary>
    /// Two families of calls. Static calls are addressed by a class path and a function name, and
    /// extend calls by a target object and a method name. Each family has one overload per result
    /// type: object[] for the raw results, then double, bool, long, ulong and object. Callers pick
    /// the overload matching the value they expect instead of unpacking the array themselves.
    /// </summary>
    public interface IVirtualLuaMan
    {
        object[] CallStaticLuaFunc(System.String clazz, System.String func, params System.Object[] args);
        double CallStaticLuaFuncAndReturnNumber(System.String clazz, System.String func, params System.Object[] args);
        bool CallStaticLuaFuncAndReturnBoolean(System.String clazz, System.String func, params System.Object[] args);
        long CallStaticLuaFuncAndReturnInt64(System.String clazz, System.String func, params System.Object[] args);
        ulong CallStaticLuaFuncAndReturnUInt64(System.String clazz, System.String func, params System.Object[] args);
        object CallStaticLuaFuncAndReturnObject(string clazz, string func, params object[] args);
        object ByteBufferToStringBuffer(byte[] buffer);
        /// <summary>
        /// This overload takes a field name and a ProtocolVar. The overload after it reads from the
        /// stream with only the data object. Both return bool.
        /// </summary>
        bool UnmarshalExtendClass(LANRAREL.Common.MarshalData data, System.String fieldname,
            LANRAREL.Common.OctetsStream os, LANRAREL.Common.ProtocolVar protocolVar);
        bool UnmarshalExtendClass(LANRAREL.Common.MarshalData data, LANRAREL.Common.OctetsStream os);
        /// <summary>
        /// The writing counterpart of the field-named UnmarshalExtendClass overload: it takes the
        /// same data, field name and stream, but no ProtocolVar.
        /// </summary>
        bool MarshalExtendClass(LANRAREL.Common.MarshalData data, System.String fieldname, LANRAREL.Common.OctetsStream os);
        void UpdateExtendedProtocols();
        object[] CallLuaExtendMethod(object target, System.String method, params System.Object[] objs);
        double CallLuaExtendMethodAndReturnNumber(object target, System.String method, params System.Object[] objs);
        long CallLuaExtendMethodAndReturnInt64(object target, System.String method, params System.Object[] objs);
        ulong CallLuaExtendMethodAndReturnUInt64(object target, System.String method, params System.Object[] objs);
        bool CallLuaExtendMethodAndReturnBoolean(object target, System.String method, params System.Object[] objs);
        object CallLuaExtendMethodAndReturnObject(object target, string method, params object[] objs);
        object GetLuaExtendField(object target, string field);
    }

    public interface IVirtualSDK
    {
        SDKInfo GetSDKInfo();
        string GetSDKChannelName();
        int GetSDKChannelId();
        /// <summary>
        /// The lower-case name belongs to the contract, so every implementer has to match it
        /// exactly, and renaming it here breaks them all.
        /// </summary>
        bool isSDKNeedLogin();
        void OnInit();
        void OnFirstCharge();
        void OnResourceLoaded();
        bool IsRalletix();
        void ChangeLanguage(string locale);
        void OpenWeb();
    }

    public interface IVirtualUI
    {
        void ShowMessage(string msg);
        void ShowErrorMessage(string msg);
        void ShowNetworkErrorMessage(string msg);
        void DarkScreen(bool darken);
        /// <summary>
        /// Both message prompts return the window they opened, so the caller can keep it and later
        /// test IsAlive or Close it. This one reports through a plain Action, while
        /// ShowYesNoMessage passes the chosen answer as a bool.
        /// </summary>
        IVirtualWindow ShowYesMessage(string msg, string btn, System.Action result, bool isOverLockUI);
        IVirtualWindow ShowYesNoMessage(string title, string msg, string yes, string no, System.Action<bool> result, bool isOverLockUI);
        void ShowReturnCityBox(string msg, string btn, bool isOverLockUI);
        void TryShowUrgentMessage();
        /// <summary>
        ///SideButtonFactionMessage-virtual
        ///此接口面向账户系统，账户系统不方便启用客户端UI功能，故用查询功能替代一下避免Unity中引用过多GUI资源文件
        /// </summary>
        void FindFaction(int alias);
        /// <summary>
        /// The null default for data is compiled into each caller from the declaration the caller
        /// uses. A call through this interface therefore gets null even if an implementing class
        /// declares a different default.
        /// </summary>
        void ShowUI(CmdID cmd, object data = null);
        void HideUIIfActived(CmdID cmd);
        void OpenModule(ModuleName module, int id);
        void OpenUrl(string url);
        //SideButtonLogin_AutoLogin
        void DoAutoLogin();
        bool CheckCostAndCondition(ConfCost[] costs, bool prompt, int multiplicator);
        void CloseRoomUIByForce();
        /// <summary>
        /// Uses the IRemoteName contract declared above, so any type exposing Name and ServerId can
        /// be shown through this call.
        /// </summary>
        string GetRemoteName(IRemoteName r);
        void NoticeAchievementOutside(ConfAchievementForOutside confOutside);
        void OnInit();
    }

    /// <summary>
    /// The handle returned by the IVirtualUI prompt methods. IsAlive lets a holder check whether
    /// the window is still open before calling Close.
    /// </summary>
    public interface IVirtualWindow
    {
        bool IsAlive();
        void Close();
    }

#endregion

    //物品效果条件
    public enum IconEffectConditionName
    {
        /// <summary>
        /// 物品品质等级为 1
        /// </summary>
        ItemEqualQ1 = 0,
        /// <summary>
        /// 物品品质等级为 2
        /// </summary>
        ItemEqualQ2 = 1,
        /// <summary>
        /// 物品品质等级为 3
        /// </summary>
        ItemEqualQ3 = 2,
        /// <summary>
        /// 物品品质等级为 4
        /// </summary>
        ItemEqualQ4 = 3,
        /// <summary>
        /// 物品品质等级为 5
        /// </summary>
        ItemEqualQ5 = 4,
        /// <summary>
        /// 物品品质等级为 6
        /// </summary>
        ItemEqualQ6 = 5,
        /// <summary>
        /// 物品品质等级大于 5
        /// </summary>
        ItemOverQ5 = 6,
        /// <summary>
        /// 武将品质等级大于 5
        /// </summary>
        HeroOverQ5 = 7
    }

    /// <summary>
    /// 好友申请通知信息类型
    /// </summary>
    public enum IncidentType
    {
        INCIDENT_TYPE_NONE = 0,
        INCIDENT_TYPE_NEW_FRIEND = 1,
        INCIDENT_TYPE_MILITARY_RANK_LEVEL_UP = 2
    }

    /// <summary>
    /// 邀请类型
    /// 对应于 InviteFriend::Type
    /// </summary>
    public enum InviteType
    {
        /// <summary>
        /// Because None is -1, the zero default of an unset InviteType field is Room, not None.
        /// </summary>
        None = -1,

        /// <summary>
        /// 组队匹配
        /// </summary>
        Room = 0,

        /// <summary>
        /// 运镖
        /// </summary>
        Transport = 1,

        /// <summary>
        /// 加入军团
        /// </summary>
        Faction = 2,
    }

    /// <summary>
    /// 道具可镶嵌宝石类型
    /// 技能系数加成(无视武将本身技能类型)
    /// </summary>
    public enum ItemCrystalType
    {
        /// <summary>
        /// 无
        /// </summary>
        ITEM_CRYSTAL_TYPE_NONE = 0,
        /// <summary>
        /// 物功加成
        /// </summary>
        ITEM_CRYSTAL_TYPE_STRENGTH = 1,
        /// <summary>
        /// 物防加成
        /// </summary>
        ITEM_CRYSTAL_TYPE_FIRM = 2,
        /// <summary>
        /// 法功加成
        /// </summary>
        ITEM_CRYSTAL_TYPE_STRONG = 3,
        /// <summary>
        /// 法防加成
        /// </summary>
        ITEM_CRYSTAL_TYPE_BLADE = 4,
        /// <summary>
        /// 速度加成
        /// </summary>
        ITEM_CRYSTAL_TYPE_SLEEK = 5,
        /// <summary>
        /// 暴士加成
        /// </summary>
        ITEM_CRYSTAL_TYPE_EXQUISITE = 6,
        /// <summary>
        /// 暴抗加成
        /// </summary>
        ITEM_CRYSTAL_TYPE_ANGER = 7,
        /// <summary>
        /// TWIN
        /// </summary>
        ITEM_CRYSTAL_TYPE_TWIN = 8,
        /// <summary>
        /// FATAL
        /// </summary>
        ITEM_CRYSTAL_TYPE_FATAL = 9,
        /// <summary>
        /// TOUGH
        /// </summary>
        ITEM_CRYSTAL_TYPE_TOUGH = 10
    }

    /// <summary>
    /// Numbering starts at 1, so default(ItemType), which is 0, names no member and prints as "0".
    /// </summary>
    public enum ItemType
    {
        // 1 普通
        NOMAL = 1,
        // 2神魔石
        MAGICSTONE = 2,
        // 3 魔玄
        MAGIC = 3,
        // 4 圣衣（转换为新版本的主将和副将装备）
        EQUIPMENT = 4,
 
        // 5宝物
        TREASURE = 5, 

        // 6 变身卡
        CHANGE_CARD = 6,

        // 7宝石
        GEM = 7,

        // 8 机关
        FEATURE = 8,

        // 9 超级武器
        SUPERWEAPON = 9,

        // 10 家园
        HOMELAND = 10,

    }

    /// <summary>
    /// Values are implicit and run from None = 0 upward in declaration order. Inserting a member
    /// anywhere shifts every member after it by one.
    /// </summary>
    public enum LabelPosition
    {
        None,                // 无
        StrengthenLevel,    // 强化等级
        StrengthenAttributes,    // 强化属性
        RefineLevel,        // 精炼等级
        RefineExtraSkill,    // 额外技能
        RefineAttributes,    // 精炼属性
        HeroLevel,            // 等级
        HeroGrade,            // 品阶
        HeroAttributes,        // 武将属性
        HeroRelation,        // 武将关系
        EquipmentResonance,    // 装备共鸣
        TroopAssist,        // 军阵辅助
        CaptainAttributes,    // 主将属性
        CaptainPrestige,    // 主将声望
        EidolonLevel,        // 宝物等级
        EidolonAttributes,    // 宝物属性
        GemResonance,        // 宝石共鸣
        HeroStarUpStar,     //武将升星，后一个星星
        HeroStarUpAttrs,     //武将升星属性
        HeroSkillSlot,      // 技能格子描述
        HeroFashionEquip,   //时装装备类型
        HeroFashionReborn,//时装轮回次数
        HeroFashionAttributes,   //时装属性
        HeroFashionStrengthenLevel,     //时装强化等级
        HeroFashionStrengthenPersonalAttributes,     //时装强化个人属性
        HeroFashionStrengthenTalentAttributes,      //时装强化天赋属性

        GradingScore,        //评分

        TitleAttribute,      //称号属性
        CaptainLevel,        //主将等级
        CaptainGrade,        //主将品阶拥有魂匣数量
        /// <summary>
        /// This member and the two after it have no comment, but they take their values from their
        /// position like the rest: 30, 31 and 32.
        /// </summary>
        SuperWeaponGrade,
        SuperWeaponAttrs,
        SuperWeaponGifts,
        EquipmentAlchemyLevel,//附魂炼化等级
        EquipmentAlchemyAttrs,//附魂炼化属性
        PetLevel,      //宠物等级
        PetLevelUpAttrs, //宠物升级属性
        PetStar,      //星阶
        PetStarUpAttrs, //星阶属性
        PetScore,//评分
        AugiteStarUpAttrs,//圣器属性
        WeddingRingAttrs,//婚戒属性
        /// <summary>
        /// Counting from None = 0 gives BelowWnd the value 42, because it is declared last.
        /// </summary>
        BelowWnd,            // 窗口下方: below the window that shows the labels
    }

    /// <summary>
    /// Common is defined as Content, so both equal 1. A switch cannot list both as case labels,
    /// because C# rejects duplicate constants, and ToString on the value 1 may print either name.
    /// </summary>
    public enum LabelType
    {
        Title,
        Content,
        /// <summary>
        /// A plain line, drawn with the content label.
        /// </summary>
        Common = Content
    }

    /// <summary>
    /// 对应客户端GUIRoll2.cs文件,GUIRoll2.LocalRollMessage使用
    /// </summary>
    [Serializable]
    public enum LocalRollMsgType
    {
        /// <summary>
        /// As the zero member, None is the value of any unset field of this type.
        /// </summary>
        None = 0,

        /// <summary>
        /// 跑商开始
        /// </summary>
        CrystalTransportStart = 1,
        /// <summary>
        /// 跑商结束
        /// </summary>
        CrystalTransportEnd = 2,

        /// <summary>
        /// 世界Boss开始
        /// </summary>
        WorldBossStart = 3,
        /// <summary>
        /// 世界Boss结束
        /// </summary>
        WorldBossEnd = 4,

        /// <summary>
        /// 军团Boss开始
        /// </summary>
        FactionBossStart = 5,
        /// <summary>
        /// 军团Boss结束
        /// </summary>
        FactionBossEnd = 6,

        /// <summary>
        /// 军团攻防战休战
        /// </summary>
        FactionWarTruce = 7,
        /// <summary>
        /// 军团攻防战开始
        /// </summary>
        FactionWarBegin = 8,

        /// <summary>
        /// 武道会开始
        /// </summary>
        TournamentStart = 9,
        /// <summary>
        /// 武道会结束
        /// </summary>
        TournamentEnd = 10
    }

    /// <summary>
    /// Each named level is a distinct single bit, so levels can be OR-ed into a mask. For example,
    /// Error | Warning gives 0x0300. The enum has no [Flags] attribute, so that combination prints
    /// as "768" rather than as a list of names.
    /// </summary>
    public enum LogLevel
    {
        Error = 0x0200,
        Warning = 0x0100,
        Info = 0x0080,
        Log = 0x0040,
        Net = 0x0020,
        DebugLog = 0x0010,
        Verbose = 0x0002,
        Profile = 0x0001,
        None = 0,
    }

    /// <summary>
    /// This is a value type, so assigning or passing a LogLine copies all five fields. A default
    /// LogLine has DateTime.MinValue as its time, and null msg and stack.
    /// </summary>
    public struct LogLine
    {
        public DateTime time;
        public int thread;
        public LogMan.Tag tag;
        public string msg;
        public string stack;
    }

    public enum LotteryCurrencyMode
    {
        MONEY_LOTTERY = 0,
        CASH_LOTTERY = 1,
        /// <summary>
        /// Paid with the lottery's item cost only.
        /// </summary>
        DARK_MATTER_LOTTERY = 2
    }

    /// <summary>
    /// The underlying type is byte, so only 0 to 255 fit. A runtime int of 256 cast to LotteryMode
    /// in an unchecked context becomes 0, which is X1Free.
    /// </summary>
    public enum LotteryMode : byte
    {
        X1Free = 0,
        X1Half = 1,
        X1 = 2,
        X10 = 3,
        X1Ticket = 4,
        X10Ticket = 5,
    }

    public enum LuHanActivityType
    {
        FEATURE = 0, 
        FLOWERS = 1,
        TITLE = 2,
    }

    public enum LuckyBoardGridBonusChangeType
    {
        NONE = 0,
        USING_CHANGE_CARD = 1,
        USING_CHANGE_CARD_ELEMENT = 2
    }

    /// <summary>
    /// As in the two neighbouring lucky-board enums, NONE takes zero, so an unset field of this
    /// type reads as NONE.
    /// </summary>
    public enum LuckyBoardGridChangeType
    {
        NONE = 0,
        SCORE_RANGE = 1,
        STEP_RANGE = 2,
        GRID_ID = 3,
        INDEX_RANGE = 4
    }

    /// <summary>
    /// ACTIVITY_REFRESH_NEVER is the zero member, so it is what an unset field of this type holds.
    /// </summary>
    public enum LuckyBoardRefreshType
    {
        ACTIVITY_REFRESH_NEVER = 0,
        ACTIVITY_REFRESH_DAY = 1,
        ACTIVITY_REFRESH_WEEK = 2,
        ACTIVITY_REFRESH_FIXED_DAY = 3
    }

    /// <summary>
    /// These are const fields, so C# copies each value into every assembly that uses it at compile
    /// time. A changed path only reaches callers in other assemblies after they are recompiled.
    /// </summary>
    public static class ManagerInLua {
        public const string LuaUserMan = "FF.UserMan";
        public const string LuaModuleMan = "FF.ModuleMan";
        public const string LuaNetworkMan = "FF.NetworkMan";
        public const string LuaDungeonMan = "FF.DungeonMan";
        public const string LuaWorshipMan = "FF.WorshipMan";
        public const string LuaTopArenaMan = "FF.TopArenaMan";
        public const string LuaActivityMan = "FF.ActivityMan";
        /// <summary>
        /// Not every path is a direct child of FF: this one sits under FF.Unity, the two GUI
        /// entries below sit under FF.Game, and LuaExtClass is rooted at Common.
        /// </summary>
        public const string LuaUIMan = "FF.Unity.UIMan";
        public const string LuaWorldBossMan = "FF.WorldBossMan";
        public const string LuaLocalUserFactionMan = "FF.LocalUserFactionMan";
        public const string LuaFactionReinforceMan = "FF.FactionReinforceMan";
        public const string LuaFlowerMan = "FF.FlowerMan";
        public const string LuaShareMan = "FF.ShareMan";
        public const string LuaExtClass = "Common.ExtClass";
        public const string LuaHeroMan = "FF.HeroMan";
        public const string LuaFurnaceMan = "FF.FurnaceMan";
        public const string LuaRoleMan = "FF.RoleMan";
        public const string LuaFortuneLuhanFlower = "FF.Game.GUIFortuneLuhanFlower";
        public const string LuaLuHanAR = "FF.Game.GUIAugmentedReality";
        public const string LuaSuperWeaponMan = "FF.SuperWeaponMan";
        public const string LuaItemMan = "FF.ItemMan";
        public const string LuaTaskTool = "FF.TaskTool";
        public const string LuaFriendMan = "FF.FriendMan";
        public const string LuaTeamRandomDungeonMan = "FF.TeamRandomDungeonMan";
        public const string LuaHeroPotentialMan = "FF.HeroPotentialMan";
        public const string LuaFightPowerMan = "FF.FightPowerMan";
        public const string LuaCrossServerMan = "FF.CrossServerMan";
        public const string LuaRankingListMan = "FF.TopRankingListMan";
        public const string LuaStockMan = "FF.StockMan";
        public const string LuaServerBattleMan = "FF.ServerBattleMan";
        public const string LuaPetMan = "FF.PetMan";
        public const string LuaTopTournamentMan = "FF.TopTournamentMan";
        public const string LuaFriendGiftMan = "FF.FriendGiftMan";
        public const string LuaGalleryMan = "FF.GalleryMan";
        public const string LuaWeddingMan = "FF.WeddingMan";
        public const string LuaAugiteMan = "FF.AugiteMan";
        public const string LuaWeddingSceneMan = "FF.WeddingSceneMan";
        public const string LuaSurpriseShopMan = "FF.SurpriseShopMan";

        public const string LuaItemDungeonMan = "FF.ItemDungeonMan";


        //家园

        public const string LuaHomeLandMan = "FF.HomeLandMan";
        public const string LuaHomeLandSceneMan = "FF.HomeLandSceneMan";
        public const string LuaHomeLandBuildingMan = "FF.HomeLandBuildingMan";
        public const string LuaHomeLandDecorationMan = "FF.HomeLandDecorationMan";
        public const string LuaHomeLandBossMan = "FF.HomeLandBossMan";
        
    }

    /// <summary>
    /// Numbering starts at 1, so default(ModelType), which is 0, names no member.
    /// </summary>
    public enum ModelType
    {
        MAIN_BODY = 1,

        WEAPON_LEFT_HAND = 2,

        WEAPON_RIGHT_HAND = 3,

        WEAPON_HANDS = 4,

        HAIR = 5,

        FACE = 6,

        WING = 7,

        /// <summary>
        /// The three jewellery slots take the consecutive values 8, 9 and 10 and end the enum.
        /// </summary>
        JEWELLEY1 = 8,
        JEWELLEY2 = 9,
        JEWELLEY3 = 10,
    }
}
