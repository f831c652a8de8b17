namespace CALTAVIA {
/// Crystal explore type description.
public enum CrystalExploreEventType
{
   /// <summary>提示点击水晶探险</summary>
   CRYSTAL_EXPLORE_PROMPT = 0,
   /// <summary>遇到水晶随机商人</summary>
   CRYSTAL_EXPLORE_ROBBER = 1,
   /// <summary>遇到可收取资源的搭档</summary>
   CRYSTAL_EXPLORE_DIALOG = 2
}

/// <summary>
/// Asc and Desc variants sit next to each other. FactionRank is the only sort key without a
/// direction pair.
/// </summary>
public enum CrystalTransportFilterType
{
    TimeLeftDesc,
    TimeLeftAsc,
    QualityDesc,
    QualityAsc,
    FightPowerDesc,
    FightPowerAsc,
    FactionRank
}

/// <summary>
/// None is -1 so that 0 and 1 map directly to the two sides. An unset field still reads as 0, which
/// is LEFT, not None.
/// </summary>
public enum CrystalTransportPosition
{
    None = -1,
    LEFT = 0,
    RIGHT = 1
}

/// <summary>日常玩法难度类型</summary>
public enum DailyDungeonDifficulty
{
  /// 难度1
  Difficulty1 = 1,
  /// 难度2
  Difficulty2 = 2,
  /// 难度3
  Difficulty3 = 3,
  /// 难度4
  Difficulty4 = 4,
  /// 难度5
  Difficulty5 = 5,
  /// 难度6
  Difficulty6 = 6,
  /// 难度7
  Difficulty7 = 7,
  /// 难度8
  Difficulty8 = 8,
  /// 难度9
  Difficulty9 = 9,
  /// 难度10
  Difficulty10 = 10,
}

/// <summary>
/// Values are explicit and contiguous from 0 to 19. Daily1 to Daily5 fill 5 to 8 as generic slots
/// rather than named modes.
/// </summary>
public enum DailyPlayType{
    /// <summary>普通竞技场</summary>
    Arena = 0,
    /// <summary>普通试炼塔</summary>
    Tower = 1,
    /// <summary>普通组队副本</summary>
    TeamDungeon = 2,
    /// <summary>普通赏金任务</summary>
    BountyMission = 3,
    /// <summary>日常玩法副本</summary>
    DailyDungeon = 4,
    /// <summary>活动日常玩法01</summary>
    Daily1 = 5,
    /// <summary>活动日常玩法02</summary>
    Daily2 = 6,
    /// <summary>活动日常玩法03</summary>
    Daily3 = 7,
    /// <summary>活动日常玩法04</summary>
    Daily4 = 8,
    /// <summary>活动日常玩法05</summary>
    Daily5 = 9,
    /// <summary>寻宝掠夺</summary>
    TreasurePlunder = 10,
    /// <summary>圣地种植</summary>
    Farm = 11,
    /// <summary>卡牌驯养</summary>
    TradeCard = 12,
    /// <summary>英雄试炼</summary>
    HeroTrial = 13,
    /// <summary>锦标赛</summary>
    Tournament = 14,
    /// <summary>勇者试练</summary>
    EndlessChallenge = 15,
    /// <summary>世界Boss</summary>
    WorldBoss = 16,
    /// <summary>巅峰竞技场</summary>
    TopArena = 17,
    /// <summary>组队秘境</summary>
    TeamRandomDungeon = 18,
    // <summary>跨服战</summary>
    ServerBattle = 19,
}

/// <summary>
/// NONE is 0, and ICE to NATURE follow as 1 to 4 in the same order as the HeroElement flags. They
/// are plain numbers here, not bits.
/// </summary>
public enum DamageAttribute
{
    // 无
    NONE = 0,
    // 寒冰
    ICE,
    // 烈焰
    FIRE,
    // 暗魔
    DEMON,
    // 自然
    NATURE,
}

public enum DamageCalculateType
{
    /// <summary>
    /// 基于技能的自定义伤害
    /// </summary>
    SkillDamage,
    /// <summary>
    /// 基于当前HP的百分比
    /// </summary>
    CurrentHP,
    /// <summary>
    /// 基于损失HP的百分比
    /// </summary>
    LostHP,
}

/// <summary>
/// Explicit 0 to 2, so the numbers stay stable if members are ever reordered in source.
/// </summary>
public enum DamageType
{
    PHYSICAL = 0,
    MAGICAL = 1,
    HOLY = 2,
}

/// <summary>
/// 死亡时动作
/// </summary>
public enum DeathPosture
{
    None,
    /// <summary>
    /// 火焰消散
    /// </summary>
    FireDissolve,
    /// <summary>
    /// 雷电消散
    /// </summary>
    ThunderDissove,
    /// <summary>
    /// 毒物侵蚀
    /// </summary>
    PoisonDissove
}

/// <summary>
/// Count is 3, equal to the number of real levels, so it can size an array indexed by Low, Medium
/// and High. It is not a quality setting itself.
/// </summary>
public enum DeviceQuality
{
    Low = 0,
    Medium = 1,
    High = 2,
    Count = 3,
}

public enum DialogModelType
{
    Common,
    Host_Player,
    Battle_Friend,
    ViewModel
}
/// <summary>对话触发必要条件</summary>
public enum DialogueDBTriggerType
{
  /// <summary>永远触发</summary>
  DIALOGUEDB_TRIGGER_ALWAYS,
  /// <summary>按时间</summary>
  DIALOGUEDB_TRIGGER_DATE,
  /// <summary>按时间段</summary>
  DIALOGUEDB_TRIGGER_TIME
}

/// <summary>
/// Numbering starts at 1, so 0, the default of an unset field, is not a named member. Later members
/// continue 2, 3 and so on up to 10.
/// </summary>
public enum DialogueShowType
{
    DIALOGUE_SHOW_HEAD_FORCE_CLICK = 1,
    DIALOGUE_SHOW_HEAD_UNINTERRUPT,
    DIALOGUE_SHOW_COMMANDER,
    DIALOGUE_SHOW_SPECIAL,
    DIALOGUE_SHOW_HEAD_MULTI_UNINTERRUPT,
    DIALOGUE_SHOW_HERO_ICON,
    DIALOGUE_SHOW_NPC_TALK,
    DIALOGUE_SHOW_TUTORIAL_DIALOG,
    DIALOGUE_SHOW_CAMERA_TARGET_NPC_TALK,
    DIALOGUE_SHOW_SPECIAL_WITHOUT_HIDE_UI
}

/// <summary>对话触发必要条件</summary>
public enum DialogueTriggerType
{
  /// <summary>等级指定</summary>
  DIALOGUE_TRIGGER_LEVEL,
  /// <summary>副本触发</summary>
  DIALOGUE_TRIGGER_DUNGEON,
  /// <summary>VIP指定</summary>
  DIALOGUE_TRIGGER_VIP,
  /// <summary>英雄指定</summary>
  DIALOGUE_TRIGGER_HERO,
  /// <summary>军衔等级</summary>
  DIALOGUE_TRIGGER_MILITARY_RANK,
  /// <summary>战斗力</summary>
  DIALOGUE_TRIGGER_FIGHT_POWER
}

/// <summary>
/// Starts at 1, so DROP_HERO is 2 and a zero value names no drop type.
/// </summary>
public enum DropType
{
    /// <summary>
    /// 道具
    /// </summary>
    DROP_ITEM = 1,
    /// <summary>
    /// 英雄
    /// </summary>
    DROP_HERO
}

public enum DungeonChaptersType
{
  /// <summary>
  /// 区分章节类型,ChaptersInfo中的lType,后续枚举可以追加
  /// 普通类型章节
  /// </summary>
  DUNGEONCHAPTERS_NORMAL,
  /// <summary>
  /// 精英类型章节
  /// </summary>
  DUNGEONCHAPTERS_HARD,
  /// <summary>
  /// 噩梦类型章节
  /// </summary>
  DUNGEONCHAPTERS_NIGHTMARE,
}

public enum DungeonExitOperator
{
  None,
  NextLevel,
  GrowAdvice,
  FactionBoss,
}

/// <summary>
/// 关底奖励类型,拆分成多个返回,方便客户端分别做UI表现
/// </summary>
public enum DungeonFinishAwardType
{
  /// <summary>
  /// 正常掉落
  /// </summary>
  MainDrop,
  /// <summary>
  /// 首次奖励
  /// </summary>
  FirstPassDrop,
  /// <summary>
  /// 宝箱掉落
  /// </summary>
  Flop,
  /// <summary>
  /// 经验,金钱等挑战结算返回
  /// </summary>
  LoseReturn,
  /// <summary>
  /// 十连抽宝箱
  /// </summary>
  TowerChest,
  /// <summary>
  /// 概率掉落
  /// </summary>
  ProbableDrop,
  /// <summary>
  /// 首杀的惊喜奖励
  /// </summary>
  FirstPassSupriseDrop,
  /// <summary>
  /// 击杀奖励
  /// </summary>
  KillDrop,
}

/// <summary>难度标识</summary>
/// <remarks>
///   <para>在需要进行难度区分展示的情况下使用.</para>
///   <para>模式开放与否各个地方支持程度不同，需视具体情况而定，在代码描述上作了相应的滞后。</para>
/// </remarks>
[System.Flags]
public enum DungeonMode
{
    /// <summary>普通模式</summary>
    DUNGEON_MODE_NORMAL = 1,
    /// <summary>限时模式</summary>
    DUNGEON_MODE_TIME_LIMIT = 2
}
/// <summary>
/// Each value is explicit, so the order in source does not decide the number. FestivalSingleDungeon
/// is 28 even though it appears before AsyncCrossServerBattle, which is 27. Obsolete members keep
/// their numbers so that those numbers are never reused.
/// </summary>
public enum DungeonPlayType
{
    /// <summary>非有效的战斗类型</summary>
    None = 0,
    /// <summary>标准</summary>
    Standard = 1,
    /// <summary>赏金猎人</summary>
    BountyMission = 2,
    /// <summary>竞技场</summary>
    Arena = 3,
    /// <summary>试炼塔</summary>
    Tower = 4,
    /// <summary>日常玩法副本</summary>
    DailyDungeon = 5,
    /// <summary>寻宝掠夺副本</summary>
    TreasurePlunder = 6,
    /// <summary>圣地解锁副本</summary>
    FarmUnlock = 7,
    /// <summary>每日任务副本</summary>
    TaskDungeon = 8,
    /// <summary>组队副本</summary>
    TeamCoopBattle = 9,
    /// <summary>组队BOSS战副本</summary>
    CoopBossBattle = 10,
    /// <summary>水晶运输副本</summary>
    CrystalTransport = 11,
    /// <summary>英雄试炼</summary>
    HeroTrial = 12,
    /// <summary>派系副本</summary>
    FactionBattle = 13,
    /// <summary>锦标赛</summary>
    Tournament = 14,
    /// <summary>派系常规副本</summary>
    FactionRoutineDungeon = 15,
    /// <summary>勇者试练</summary>
    EndlessChallenge = 16,
    /// <summary>侵略事件</summary>
    EnemyInvasion = 17,
    /// <summary>世界Boss副本</summary>
    [System.Obsolete]
    WorldBoss = 18,
    /// <summary>好友切磋</summary>
    FriendFight = 19,
    /// <summary>水晶运输复仇</summary>
    CrystalTransportRevenge = 20,
    /// <summary>巅峰竞技场</summary>
    PeakArena = 21,
    /// <summary>巅峰锦标赛</summary>
    TopTournament = 22,
    /// <summary>组队秘境</summary>
    TripleTeamDungeon = 23,
    /// <summary>组队随机秘境</summary>
    TeamRandomDungeon = 24,
    /// <summary>好友巅峰切磋</summary>
    FriendPeakFight = 25,
    /// <summary>寻宝掠夺盗贼</summary>
    [System.Obsolete]
    ExploreRobber = 26,
    /// <summary>节日单人副本</summary>
    FestivalSingleDungeon = 28,
    /// <summary>跨服异步对战</summary>
    [System.Obsolete]
    AsyncCrossServerBattle = 27,
    /// <summary>跨服世界Boss</summary>
    CrossServerBoss = 29,
    /// <summary>巅峰锦标赛</summary>
    PeakTournament = 30,
    /// <summary>跨服战</summary>
    ServerBattle = 31,
    /// <summary>神器系统试炼</summary>
    AugiteTrail = 32,
    /// <summary>神器系统单人pve</summary>
    ItemPVEDungeon = 33,
    /// <summary>神器系统三人pve</summary>
    ItemTripleDungeon = 34,
    /// <summary>神器系统协作单人任务</summary>
    TaskTripleDungeon = 35,
    /// <summary>家园boss</summary>
    HomeLandBoss = 36,
}
/// <summary>EChatCheckRes</summary>
public enum EChatCheckRes
{
    /// <summary>
    /// CanChat is 0 and is the only result that permits sending. Every other member is a distinct
    /// reason for refusing.
    /// </summary>
    CanChat = 0,
    ContexIsEmpety,
    /// <summary>
    /// 发言间隔cd里，有4个原因
    /// </summary>
    CdFailed,
    ContexTooManyFailed,
    CostNotEnoughFailed,
    SendLevelNotEnoughFailed,
    CannotDoVocieChatInThisChannel,
    NotInTeam,
    NotInGuild,
}

/// <summary>EChatDataType</summary>
public enum EChatDataType
{
    /// <summary>
    /// Implicit values 0 to 2. Appending keeps existing numbers; inserting shifts them.
    /// </summary>
    Normal,
    Notice,
    System,
}

/// <summary>EChatItemHeightTag</summary>
public enum EChatItemHeightTag
{
    /// <summary>
    /// Implicit values 0 to 4. The names tie chat items to a height category.
    /// </summary>
    MainChatData,
    SimpleChatDataNormal,
    SimpleChatDataBattle,
    SimpleChatDataGuild,
    SimpleChatDataOneLine,
}

/// <summary>
/// 星期枚举.
/// </summary>
public enum EDayOfWeek
{
    /// <summary>
    /// 星期一.
    /// </summary>
    Monday = 1,

    /// <summary>
    /// 星期二.
    /// </summary>
    Tuesday = Monday << 1,

    /// <summary>
    /// 星期三.
    /// </summary>
    Wednesday = Tuesday << 1,

    /// <summary>
    /// 星期四.
    /// </summary>
    Thursday = Wednesday << 1,

    /// <summary>
    /// 星期五.
    /// </summary>
    Friday = Thursday << 1,

    /// <summary>
    /// 星期六.
    /// </summary>
    Saturday = Friday << 1,

    /// <summary>
    /// 星期日.
    /// </summary>
    Sunday = Saturday << 1,
}


/// <summary>EFriendSortType</summary>
public enum EFriendSortType
{
    /// <summary>
    /// Implicit values 0 to 4, in the order the members are listed.
    /// </summary>
    OnlineState,
    FightPower,
    SendGiftState,
    Worms,
    Closeness,
}

/// <summary>
/// Values are explicit and not contiguous. Gaps such as 117, 123, 124 and 6002 are unnamed.
/// GOODS_WEDDING_RING_EXP is 10001 although it is listed after 32767, so source order does not
/// reflect numeric order.
/// </summary>
public enum EGoodsType
{
    GOODS_NONE = 0, // no goods: the value an unset type field reads as
    None = GOODS_NONE,
    GOODS_CASH = 1,
    GOODS_MONEY = 2,
    GOODS_ITEM = 3,
    GOODS_HERO = 4,
    GOODS_TITLE = 5,
    GOODS_FASHION = 6,
    GOODS_EXP = 100,
    GOODS_HERO_POINT = 101,
    GOODS_SKILL_POINT = 102,
    GOODS_ACTIVITY_POINT = 103,
    GOODS_ACHIEVEMENT_POINT = 104,
    GOODS_SPIRIT = 105,
    GOODS_MYSTERIOUS_MONEY = 106,
    GOODS_ARENA_MONEY = 107,
    GOODS_TOWER_MONEY = 108,
    GOODS_TIME_SECOND = 109,
    GOODS_TOWER_POINT = 110,
    GOODS_STAMINA = 111,
    GOODS_BOUNTY_MISSION_MONEY = 112,
    GOODS_CHANGE_MAINHERO_ID = 113,
    GOODS_EIDOLON = 114,
    GOODS_PRESTIGE = 115,
    GOODS_CHAT_ENERGY = 116,
    GOODS_VIP_EXP = 118,
    GOODS_FACTION_MONEY = 119,
    GOODS_HONOUR_POINT = 120,
    GOODS_SHOP_CASH = 121,
    GOODS_FACTION_TECH_POINT = 122,
    GOODS_HERO_TRIAL_CLEANOUT_VALUE = 125,
    GOODS_EIDOLON_ACTIVATION_COIN = 126,
    GOODS_GEM_COIN = 127,
    GOODS_GIFT_BAG = 128,
    GOODS_FACTION_BATTLE_COUNT = 129,
    GOODS_TOURNAMENT_CHALLENGE_COUNT = 130,
    GOODS_ENDLESS_CHALLENGE_BATTLE_VALUE = 131,
    GOODS_ENDLESS_CHALLENGE_RESET_VALUE = 132,
    GOODS_WORLD_BOSS_CHALLENGE_COUNT = 133,
    GOODS_FEATURE_POINT = 134,
    GOODS_POPULARIZING_POINT = 135,
    GOODS_TOP_ARENA_BATTLE_COUNT = 136,
    GOODS_TOP_TOURNAMENT_CHALLENGE_COUNT = 137,
    GOODS_SUPERWEAPON_SHOP_MONEY = 138,
    GOODS_TEAM_RANDOM_DUNGEON_AWARD_COUNT = 139,
    GOODS_STOCK_FUND = 140,
    GOODS_SUMMON_COIN = 141,
    GOODS_PET = 142,
    GOODS_PET_COIN = 143,
    GOODS_SERVER_BATTLE_CHALLENGE_COUNT = 144,
    GOODS_AUGITE = 145,
    GOODS_GALLERY = 146,
    GOODS_DECORATION_PAPER = 147, //家园装扮纸张
    GOODS_DECORATION_GOODS = 148, //家园装扮饰品
    GOODS_HOMELAND_BOSS = 149,    //家园boss通行证
    GOODS_OPEN_MAGIC_STONE = 1001,
    GOODS_OPEN_MAGIC_STONE_UPGRADE = 1002,
    GOODS_OPEN_MAGIC_STONE_COMPOSE = 1003,
    GOODS_TYPE_RANDOM = 1004,

    //家园相关道具
    GOODS_FACTION_TRANSPORT_SCORE = 1005,
    /// <summary>
    /// Explicit values continue from 1005 in steps of one, up to 1008.
    /// </summary>
    GOODS_FACTION_FUNDS = 1006,
    GOODS_FACTION_WAR_SCORE = 1007,
    GOODS_FACTION_GAMBLING = 1008,
    
    GOODS_JOYCARD_ODDS = 6001,
    GOODS_GALLERY_POINT = 6003,
    GOODS_PARTNER = 10000,
    GOODS_LUHAN_PICTURE = 32767,
    GOODS_WEDDING_RING_EXP = 10001,
}


/// <summary>
/// Max is the last member, with value 10, and counts the link kinds before it. It is not a link
/// type of its own.
/// </summary>
public enum ELabelHyperlinkType
{
    None,
    /// <summary>
    /// 显示玩家信息
    /// </summary>
    ShowPlayerInfo,
    /// <summary>
    /// 家园_加入派系_申请_公共 
    /// </summary>
    FactionRecruitPublic,
    /// <summary>
    /// 家园_加入派系_邀请_私聊 
    /// </summary>
    FactionInvitePrivate,
    /// <summary>
    /// 查看英雄信息
    /// </summary>
    ShowHeroInfo,
    /// <summary>
    /// 查看装备信息
    /// </summary>
    ShowItemInfo,
    /// <summary>
    /// 房间分享
    /// </summary>
    RoomConvene,
    /// <summary>
    /// 派系博弈（分享派系博弈）
    /// </summary>
    FactionGambling,
    /// <summary>
    /// 派系餐厅（分享派系餐厅）
    /// </summary>
    FactionRestaurant,
    /// <summary>请求婚礼召唤师</summary>
    WeddingSummon,
    /// <summary>最大值</summary>
    Max,
}


/// <summary>
/// None is 0, and the show types follow as 1 to 6.
/// </summary>
public enum EOneTimeRewardShowType
{
    None,
    /// <summary>竞技场</summary>
    Arena,
    /// <summary>试炼塔</summary>
    Tower,
    /// <summary>公会宝石副本</summary>
    FactionBoss,
    /// <summary>无尽副本</summary>
    EndlessChallenge,
    /// <summary>派系常规副本</summary>
    FactionRoutineDungeon,
    /// <summary>巅峰竞技场</summary>
    TopArena,
}
/// <summary>
/// Values are explicit. None, which is 0, is also the default, so an unset field runs no growth.
/// </summary>
public enum ERobotGrowUpType
{
    /// <summary>不执行生长策略</summary>
    None = 0,
    /// <summary>按天生长</summary>
    Day = 1,
    /// <summary>用战力判断可生长的时候生长</summary>
    FightPower = 2,
}

/// <summary>
/// Explicit values 0 to 2.
/// </summary>
public enum EServerBattleMissionType
{
    /// <summary>
    /// 消耗耐久度
    /// </summary>
    LOST_DURABILITY = 0,
    /// <summary>
    /// 摧毁据点
    /// </summary>
    DESTROY_BASTION = 1,
    /// <summary>
    /// 挑战
    /// </summary>
    CHALLENGE = 2, 
    
}

/// <summary>
/// 锦标赛任务触发频率
/// </summary>
public enum ETounrnamentMissionFrequency
{
    /// <summary>
    /// 每日
    /// </summary>
    DAILY = 0,
    /// <summary>
    /// 赛季
    /// </summary>
    SEASON = 1,
}

/// <summary>
/// 竞技锦标赛任务类型
/// </summary>
public enum ETounrnamentMissionType
{
    /// <summary>
    /// 战斗
    /// </summary>
    BATTLE = 0,
    /// <summary>
    /// 胜利
    /// </summary>
    WIN = 1,
}

/// <summary>同步势力oc以及派系相关的一些小红点的同步请求类型</summary>
public enum ETrialRequestType
{
  /// <summary>竞技场</summary>
  ArenaMatchData,
  /// <summary>试炼塔</summary>
  TowerChapterData,
  /// <summary>
  /// TowerGetPointMissionAward and the members after it carry implicit values. Currently that is 2,
  /// then BountyMissionBuyCount is 3, and so on up to 6.
  /// </summary>
  TowerGetPointMissionAward,
  /// <summary>赏金任务</summary>
  BountyMissionBuyCount,
  RequestTowerResetCountEveryRefresh,
  RequsetBountyMissionEveryDayReset,
  ArenaHighRankAward
}

/// <summary>
/// None is 0. The shapes follow as 1 to 4 in listed order.
/// </summary>
public enum EffectAreaType
{
    None,
    /// <summary>
    /// 圆形,target
    /// </summary>
    Circle,
    /// <summary>
    /// 扇形,target
    /// </summary>
    Sector,
    /// <summary>
    /// 矩形,source
    /// </summary>
    Rectangle,
    /// <summary>
    /// 圆环
    /// </summary>
    Ring,
}

/// <summary>
/// Each member is a single bit, from Loner = 1 up to ShadowTeammate = 4096. Camps can be combined
/// by OR, for example Bad | Good = 6. The enum has no Flags attribute, so ToString prints such a
/// combination as a number.
/// </summary>
public enum EffectCampType
{
    // 孤儿，攻击所有单位
    Loner = 1 << 0,
    // 坏人
    Bad = 1 << 1,
    // 好人
    Good = 1 << 2,
    // 坏替
    Bench = 1 << 3,
    // 强盗
    Thief = 1 << 4,
    // 可破坏物
    Breakable = 1 << 5,
    // 间谍
    Spy = 1 << 6,
    // 暗影NPC1
    Shadow1 = 1 << 7,
    // 暗影NPC2
    Shadow2 = 1 << 8,
    // 暗影NPC3
    Shadow3 = 1 << 9,
    // 其他类型的暗影NPC
    ShadowEtc = 1 << 10,
    // VaseNPC1
    VaseNPC = 1 << 11,
    // 盟友
    ShadowTeammate = 1 << 12,

    // The camps a co-op avatar may take, Shadow up to (not including) Max: Shadow1..Shadow3.
    Shadow = Shadow1,
    Max = ShadowEtc,
}

/// <summary>
/// Bits can be combined, for example Self | Partner = 5. There is no zero member, so a value of 0
/// names no target.
/// </summary>
[System.Flags]
public enum EffectTargetType
{
    // 无目标
    None = 0,
    // 自身
    Self = 1,
    // 敌人，服务器判断，暂时没用
    Enemy = 2,
    // 同伴，服务器判断，暂时没用
    Partner = 4,
}

/// <summary>
/// Implicit values 0 to 3 in listed order.
/// </summary>
public enum EidolonCoupleConditionType
{
    EidolonPocession,
    EidolonLevel,
    EidolonLevelSum,
    HeroElementPrestige
}

/// <summary>/// 字符类型///</summary>
public enum EnumCharType
{
    /// <summary>/// 未知///</summary>
    Unknow,
    /// <summary>/// 数字///</summary>
    Number,
    /// <summary>/// 英文///</summary>
    English,
    /// <summary>/// 中文///</summary>
    Chinese,
    /// <summary>
    /// Russian was added last with value 4, so the earlier values stay unchanged.
    /// </summary>
    Russian
}

/// <summary>/// 检查角色名称结果///</summary>
public enum EnumCheckNameResultType
{
    /// <summary>/// 合法///</summary>
    Success,
    /// <summary>/// 只有特殊字符///</summary>
    OnlyHaveSpecialChar,
    /// <summary>/// 存在非法字符///</summary>
    HaveNotAllowChar,
    /// <summary>/// 存在敏感词///</summary>
    HaveForbiddenWords,
    /// <summary>/// 超过一种语言///</summary>
    OverOneLanguage
}

/// <summary>
/// The values are explicit and not in ascending order: LogInfo 128 sits between LogWarn 256 and
/// LogVerbose 32. Throw is -1, which has every bit set.
/// </summary>
public enum ErrorBehaviour
{
    Ignore = 0,
    LogVerbose = 32,
    LogWarn = 256,
    LogError = 512,
    LogInfo = 128,
    Throw = -1,
}

/// <summary>
/// T is contravariant. A callback declared for a base event type can be assigned where a more
/// specific EventBase subtype is expected.
/// </summary>
public delegate void EventCallbackAction<in T>(T evt) where T : EventBase;

/// <summary>
/// A parameterless callback. The generic overloads below take one to four arguments.
/// </summary>
public delegate void FFAction();

public delegate void FFAction<T>(T arg);

public delegate void FFAction<T1, T2>(T1 arg1, T2 arg2);

public delegate void FFAction<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);

public delegate void FFAction<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

/// <summary>
/// Explicit 0 and 1, so a stored format number keeps its meaning if members are reordered.
/// </summary>
public enum FFDataFormat
{
    DATA_FORMAT_XML = 0,
    DATA_FORMAT_CODEGEN = 1,
}

/// <summary>
/// Codes fall into bands: the 100s for general failures, 201 for retcode, 2001 and up for
/// configuration, 2101 and up for network, and 3001 and up for skills. None is -1, which stands
/// apart from Success at 0.
/// </summary>
public enum FFResult
{
    None = -1,
    Success = 0,
    Failed = 101,
    // LuaManager returns error for illegal usage
    // ArgumentIsNull should always trigger runtime error and execution abort.
    ArgumentIsNull = 102,
    UnsupportedType = 105,
    // serialization not working properly, crash planned.
    SerializationFail = 108,
    /// <summary>
    /// The numbers inside the general band are not contiguous, for example 102, 105, 108, 110. Only
    /// listed values have names.
    /// </summary>
    Assert = 110,

    // Retcode
    RejectByRetcode = 201,

    // Resource & configuration
    BadConfigSerializorMD5 = 2001,
    /// <summary>
    /// Explicit values continue 2002 to 2004.
    /// </summary>
    BadLuaConfigSerializorMD5 = 2002,
    BadFightSkillEffectConfig = 2003,
    FailToDeserializeConfig = 2004,

    // Network low level
    Net_ConnectionLost = 2101,          // Protocol connection lost by webresp back group error, etc.
    /// <summary>
    /// The network codes run contiguously from 2101 to 2108.
    /// </summary>
    Net_ProtocolTimeout = 2102,         // Protocol waiting reply timeout
    Net_UserCancel = 2103,              // User cancel the protocol
    Net_AnswerDropped = 2104,           // The reply not understood by response

    Net_ConnectionLost_UnmarshalOrState = 2105,  // Protocol connection lost by state mismatch or broken stream

    Net_DeviceOffline = 2106,           // Protocol cannot send when device online
    Net_DataSerialMissMatch = 2107,     // 传输过来的数据序列化对应不上
    Net_UserLogout = 2108,              // 玩家退出

    // Skill returns
    SkillCastFail_Cooling = 3001,                   // Skill is colding.
    /// <summary>
    /// The first skill code is 3001, but the rest start at 3102, so 3002 to 3101 are unnamed.
    /// </summary>
    SkillCastFail_Effecting = 3102,                 // Skill is playing effect
    SkillCastFail_NoReceiver = 3103,                // No receiver found (invalid skill receive option or empty ally/enemy camp)
    SkillCastFail_ReceiverNotActive = 3104,         // Receiver is not in active state.
    SkillCastFail_ReceiverTooFar = 3105,            // Cannot find a suitable pathway to receiver
    SkillCastFail_CharacterFSMReject = 3106,        // Character's state machine doesn't accept the command
    SkillCastFail_CharacterNoSuchSkill = 3107,      // Character doesn't have the skill
    SkillCastFail_NoActor = 3108,                   // No valid skill active receiver found
    SubCasterStateError = 3109,                     // SubCaster's state machine doesn't accept the command (3109 chosen: next free skill code)
}

/// <summary>派系操作类型</summary>
public enum FactionApplyOperationType
{
  /// <summary>手动点击</summary>
  Manual,
  /// <summary>自动批准</summary>
  Auto
}

/// <summary>客舱内容</summary>
public enum FactionCabinFunctionality
{
  /// <summary>
  /// Nil is 0, so an unset cabin reads as Nil. The explicit values run contiguously from 0 to 12.
  /// </summary>
  Nil = 0, MainHall = 1, Research = 2, TrainingGround = 3, Shop = 4, Restaurant = 5, CrystalTransport = 6, FactionWar = 7, FactionBoss = 8, FortuneDungeon = 9, Gambling = 10,
  RoutineDungeon = 11,
  /// <summary>兵力招募</summary>
  ReinforcementHire = 12, // 兵力招募
}

public enum FactionDonationLevel
{
    /// <summary>
    /// None is 0, so an unset level reads as None. The remaining levels rise with the grade of
    /// donation.
    /// </summary>
    None = 0,  // 未捐赠（实际不会用）
    Standard = 1,  // 标准捐赠
    Premium = 2,  // 高级捐赠
    Deluxe = 3, // 豪华捐赠
}

/// <summary>
/// Each reward is one bit, so claimed rewards combine. For example, First | Third = 5, and None (0)
/// means none are claimed.
/// </summary>
[System.Flags]
public enum FactionDonationRewardBitmask
{
    None = 0,
    First   =   1,
    Second  =   2,
    Third   =   4,
    Fourth  =   8,
}


/// <summary>
/// 派系事件类型
/// </summary>
public enum FactionEventType
{
    /// <summary>
    /// 创建派系
    /// </summary>
    Found = 0,
    /// <summary>
    /// 加入派系
    /// </summary>
    Join = 1,
    /// <summary>
    /// 主动退出派系
    /// </summary>
    Quit = 2,
    /// <summary>
    /// 被开除
    /// </summary>
    Expel = 3,
    /// <summary>
    /// 职位操作
    /// </summary>
    HierarchyOperate = 4,
    /// <summary>
    /// 修改名称
    /// </summary>
    ModifyName = 5,
    /// <summary>
    /// 修改徽章
    /// </summary>
    ModifyBadge = 6,
    /// <summary>
    /// 修改公告
    /// </summary>
    ModifyBulletin = 7,
    /// <summary>
    /// 捐赠
    /// </summary>
    Donate = 8,
    /// <summary>
    /// 设施开始建造或升级
    /// </summary>
    StartFacilityUpgrading = 9,
    /// <summary>
    /// 设施完成建造或升级
    /// </summary>
    FinishFacilityUpgrading = 10,
    /// <summary>
    /// 派系升级
    /// </summary>
    FactionLevelUp = 11,
    /// <summary>
    /// 派系副本设置
    /// </summary>
    FactionBossSetting = 12,
    /// <summary>
    /// 申请派系战报名成功
    /// </summary>
    FactionWarApplySuccess = 13,
    /// <summary>
    /// 占领了某个(被占领的是MsgFactionProto里面的param)派系的城池
    /// </summary>
    FactionWarOccuptyCity = 14,
    /// <summary>
    /// 某个派系(被占领的是MsgFactionProto里面的param)的城池被占领
    /// </summary>
    FactionWarLoseCity = 15,
    /// <summary>
    /// 派系常规副本跳转配置
    /// </summary>
    FactionRoutineDungeonSetting = 16,
}

/// <summary>派系设施类型</summary>
public enum FactionFacilityType
{
  /// <summary>主殿</summary>
  MainHall,
  /// <summary>研究院</summary>
  Research,
  /// <summary>演武场</summary>
  TrainingGround,
  /// <summary>商铺</summary>
  Shop,
  /// <summary>酒馆</summary>
  Restaurant
}

/// <summary>
/// Implicit values 0 and 1.
/// </summary>
public enum FactionGamblingAwardType
{
    Bonus,
    GamblingBonus
}
/// <summary>
/// Implicit values 0 to 2.
/// </summary>
public enum FactionGamblingBroadcast
{
    SendPacket,
    GetJackpot,
    GamblingIncrement
}

/// <summary>
/// Implicit values 0 to 2. An unset field reads as CanGet.
/// </summary>
public enum FactionGamblingPacketState
{
    CanGet,
    Got,
    TimeOut
}

/// <summary>派系成员头衔枚举</summary>
public enum FactionMemberHierarchy
{
  /// <summary>
  /// Starts at 1, so 0, the default of an unset field, is not a named hierarchy.
  /// </summary>
  Regular = 1,
  ViceMaster = 2,
  Master = 3,
  Courtesan = 4
}

/// <summary>派系科技点加成Factor枚举</summary>
public enum FactionTechFactorType
{
  /// <summary>
  /// Explicit 0 and 1.
  /// </summary>
  Bonus = 0,
  CommonAttrSetPack = 1,
}

/// <summary>派系战地图上区域类型</summary>
public enum FactionWarAreaType
{
  /// <summary>
  /// Starts at 1, so 0 names no area.
  /// </summary>
  None = 0,
  Dragon = 1,
  Tiger = 2,
  Brid = 3,
  Tortoise = 4,
  Kylin = 5
}

/// <summary>派系战城市buff类型</summary>
public enum FactionWarCityBuffType
{
  /// <summary>
  /// None is 3, the last member, not 0. An unset field therefore reads as Attack, not None.
  /// </summary>
  Attack = 0,
  Defend = 1,
  Revenue = 2,
  None = 3,
}

/// <summary>派系战分组类型</summary>
public enum FactionWarGroupType
{
  /// <summary>
  /// Values follow the order written, so Diamond is 3, after Bronze.
  /// </summary>
  Gold = 0, Silver = 1, Bronze = 2, Diamond = 3
}

/// <summary>派系战网络数据类型</summary>
public enum FactionWarNetDataType
{
  /// <summary>自己排名</summary>
  SelfInfo = 0,
  /// <summary>排行榜</summary>
  RankingList = 1,
  /// <summary>派系战地图上隔壁区域数据包</summary>
  RegionBrief = 2,
  /// <summary>派系战地图</summary>
  MapInfo = 3,
  /// <summary>
  /// LogInfo carries no summary of its own. Its value is 4.
  /// </summary>
  LogInfo = 4,
  /// <summary>资源点具体信息</summary>
  ResrcPtDetail = 5
}

/// <summary>
/// The Comment attribute attaches a label to FAKE_SUBSCRIPTION. NONE is 0.
/// </summary>
public enum FakeActivityType
{
    NONE = 0,
    [Comment("礼包订阅")]
    FAKE_SUBSCRIPTION = 1
}

//每日抉择右上角卡片列表
public enum FestivalHappyTabType
{
    /// <summary>
    /// Implicit values 0 to 3.
    /// </summary>
    List,
    Shop,
    Charge,
    ChargeSpecial
}

/// <summary>
/// Pairs a reflected field with one attribute of type T found on it. Both members are public
/// fields, so a default instance holds two nulls.
/// </summary>
public struct FieldAndAttribute<T> where T : System.Attribute
{
    public System.Reflection.FieldInfo field;
    public T attribute;
}

/// <summary>
/// FightStatuc描述.
/// </summary>
public enum FightStatus
{
    /// <summary>
    /// 手动.
    /// </summary>
    Manual,
    /// <summary>
    /// 自动普攻.
    /// </summary>
    AutoAttack,
    /// <summary>
    /// 自动释放技能.
    /// </summary>
    AutoSkill,
    /// <summary>
    /// 强制自动释放技能.
    /// </summary>
    ForceAutoSkill,
    /// <summary>
    /// 自动 (the last of the statuses a saved fight status may hold).
    /// </summary>
    Auto,
    /// <summary>
    /// the count of FightStatus.
    /// </summary>
    Count
}

/// <summary>
/// 缘分问答题面目
/// </summary>
public enum FortuneQuestionType
{
    /// <summary>
    /// Implicit values 0 to 2.
    /// </summary>
    TextText,
    PicText,
    TextPic,
}
/// <summary>
/// 英雄列表的每个页签.
/// </summary>
public enum FriendUiPage
{
    /// <summary>
    /// Implicit values 0 to 4, in tab order.
    /// </summary>
    Friends,
    Applicants,
    Recommends,
    Gifts,
    Blacklist,
}

/// <summary>
/// 锻造炉模式.
/// </summary>
public enum FurnaceCapability
{
    /// <summary>
    /// 英雄碎片分解.
    /// </summary>
    HeroResolve,
    /// <summary>
    /// 英雄重生.
    /// </summary>
    HeroReborn,
    /// <summary>
    /// 装备分解.
    /// </summary>
    EquipResolve,
    /// <summary>
    /// 装备重生.
    /// </summary>
    EquipReborn,
    /// <summary>
    /// 圣物重生.
    /// </summary>
    TreasureReborn,
    /// <summary>
    /// 碎片分解.
    /// </summary>
    FragmentResolve,
    /// <summary>
    /// 宝石重生.
    /// </summary>
    GemReborn,
    /// <summary>
    /// 使用了道具表的锻造.
    /// </summary>
    LuaItem,
}

/// <summary>
/// Explicit 0 to 3.
/// </summary>
public enum FurnaceLuaItemType
{
    SuperWeaponFragmentResolve = 0,//神器碎片分解
    SuperWeaponResolve = 1,//神器分解
    SuperWeaponReborn = 2,//神器重生
    PetFragmentResolve = 3,//宠物碎片分解
}

/// <summary>
/// 图鉴类型
/// </summary>
public enum GalleryType
{
    /// <summary>
    /// NONE is 0 and HISTORY is 1. Each SUB entry follows its parent, so HISTORY_SUB is 2 and
    /// FASHION_SUB is 14.
    /// </summary>
    GALLERY_TYPE_NONE = 0,
    GALLERY_TYPE_HISTORY = 1,
    GALLERY_TYPE_HISTORY_SUB,
    GALLERY_TYPE_CHARACTER,
    GALLERY_TYPE_CHARACTER_SUB,
    GALLERY_TYPE_EIDOLON,
    GALLERY_TYPE_EIDOLON_SUB,
    GALLERY_TYPE_ENEMY,
    GALLERY_TYPE_ENEMY_SUB,
    GALLERY_TYPE_PET,
    GALLERY_TYPE_PET_SUB,
    GALLERY_TYPE_AUGITE,
    GALLERY_TYPE_AUGITE_SUB,
    GALLERY_TYPE_FASHION,
    GALLERY_TYPE_FASHION_SUB,
}

///<summary>
/// 图鉴条目解锁方式
///</summary>
public enum GalleryUnlockConditionType
{
    /// <summary>
    /// NONE is 0. The rest are implicit, from 1 up to 7.
    /// </summary>
    UNLOCK_CONDITION_NONE = 0,  //无解锁条件
    UNLOCK_CONDITION_DUNGEON,   //通关玩法方式解锁
    UNLOCK_CONDITION_HERO_QUALITY, //通过英雄星级方式解锁
    UNLOCK_CONDITION_EIDOLON_LEVEL, //通过精灵等级方式解锁
	UNLOCK_CONDITION_PET_STAR, //通过宠物星级方式解锁
	UNLOCK_CONDITION_FINISH_TASK, //通过完成特定任务方式解锁
    UNLOCK_CONDITION_AUGITE_STAR, //通过神器星级方式解锁
    UNLOCK_CONDITION_FASHION_LEVEL //通过时装等级方式解锁
};

/// <summary>游戏数据文件类型</summary>
public enum GameSaveType
{
  /// <summary>
  /// Implicit values 0 to 2.
  /// </summary>
  Setting,
  ChatRecord,
  UserStats
}

/// <summary>
/// 性别.
/// </summary>
public enum Gender
{
    /// <summary>
    /// 默认值.
    /// </summary>
    GENDERTYPE_NONE,

    /// <summary>
    /// 男性.
    /// </summary>
    GENDERTYPE_MALE,

    /// <summary>
    /// 女性.
    /// </summary>
    GENDERTYPE_FEMALE
}

/// <summary>
/// 记得在SkillEffetManager的s_DestroyTime数组中补上时效
/// </summary>
public enum GfxEffectType
{
    /// <summary>
    /// The values run on implicitly, except that ChangeAvatar is pinned at 12. EvolveSuccessEffect
    /// is 10, so 11 has no name. ClickGround then continues from 13.
    /// </summary>
    None = 0,

    //---------------------------
    //*UI相关
    /// <summary>
    /// 当玩家选中任务NPC是用.
    /// </summary>
    SelectNPC,
    /// <summary>
    /// No explicit value, so it follows SelectNPC as 2.
    /// </summary>
    LevelUpSuccessEffect,
    RageAutoPicked,
    /// <summary>
    /// 计时器
    /// </summary>
    StageIndicator,
    /// <summary>
    /// UI相关, 检查了cs与lua的代码已经废除
    /// </summary>
    SelectGadget,
    /// <summary>
    /// 主角头像指示器
    /// </summary>
    AvatarMarker,
    /// <summary>
    /// 战场主角帮手头像指示器
    /// </summary>
    AssistanceHeroMarker,
    /// <summary>
    /// AllyMonsterMarker is 8 and FreezeDeadEffect is 9.
    /// </summary>
    AllyMonsterMarker,
    FreezeDeadEffect,

    /// <summary>英雄进阶成功特效</summary>
    EvolveSuccessEffect,
    /// <summary>
    /// UI相关,应该在UI主题里
    /// </summary>
    ChangeAvatar = 12,

    /// <summary>
    /// UI 
    /// </summary>
    ClickGround,

    /// <summary>
    /// 金币自动拾取
    /// </summary>
    CoinAutoPicked,

    /// <summary>
    /// EliteMonsterMarker is 15 and BossMarker is 16.
    /// </summary>
    EliteMonsterMarker,
    BossMarker,

    /// <summary>
    /// The quality variants are consecutive, so EvolveSuccessQulity2 is 17 and EvolveSuccessQulity6
    /// is 21.
    /// </summary>
    EvolveSuccessQulity2,
    EvolveSuccessQulity3,
    EvolveSuccessQulity4,
    EvolveSuccessQulity5,
    EvolveSuccessQulity6,

    EidolonUpgrade,

    HeroPortraitShine,

    ItemLightLoopQ2,
    ItemLightLoopQ3,
    ItemLightLoopQ4,
    ItemLightLoopQ5,
    ItemLightLoopQ6,

    QuickStrengthenSuccess,

    EvolveSuccessNewStage1,
    EvolveSuccessNewStage2,
    EvolveSuccessNewStage3,
    EvolveSuccessNewStage4,

    StarUpSuccessNewStage1,
    StarUpSuccessNewStage2,
    StarUpSuccessNewStage3,
    StarUpSuccessNewStage4,

    SkillLevelUp,

    HeroModelQ5,
    HeroModelQ6,
    HeroModelQ7,

    // Foot marks of the host player's heroes (Hero.GetFootGfx): the fighting avatar, the others.
    AvatarHero,
    MinorHero,

    // Battle-wide effects, kArcBloFlower up to kCount, are preloaded once for each battle
    // (BattleGlobalResourcePreloader). Values placed at the end: no caller fixes them.
    kArcBloFlower,

    /// <summary>
    /// Count equals the number of values 0 up to the last one, including the unnamed 11, so an array
    /// sized by Count has one slot per value.
    /// </summary>
    Count,
    kCount = Count,
}

/// <summary>礼包码类型</summary>
public enum GiftCodeType
{
    /// <summary>
    /// NONE is 0. The explicit values run up to 5.
    /// </summary>
    NONE = 0,
    DISPOSABLE = 1,
    DAILY = 2,
    WEEKLY = 3,
    LEVEL = 4,
    CHARGE = 5
}

/// <summary>
/// Uninited is -1, which is distinct from Default at 0. That lets a stored setting tell "never set"
/// apart from "Default".
/// </summary>
[System.Serializable]
public enum GlobalSettingType
{
    /// <summary>
    /// Low, Mid and High sit between SavePower and Customize in explicit order.
    /// </summary>
    Uninited = -1,
    Default = 0,
    SavePower = 1,
    Low = 2,
    Mid = 3,
    High = 4,
    Customize = 5
}

/// <summary>
/// 手势界面的手指的动画类型
/// </summary>
public enum HandAnimationType
{
    /// <summary>
    /// 点击
    /// </summary>
    Click = 0,
    /// <summary>
    /// 一直点着不动
    /// </summary>
    StayStill
}

/// <summary>
/// 技能治疗类型.
/// </summary>
public enum HealType
{
    /// <summary>
    /// 绝对值.
    /// </summary>
    Absolute,
    /// <summary>
    /// 给上限的百分比.
    /// </summary>
    Relative,
    /// <summary>
    /// 基于技能伤害的吸血.
    /// </summary>
    SkillDamage,
}

/// <summary>
/// 英雄攻击类型
/// </summary>
public enum HeroAttackType
{
    /// <summary>
    /// 近程
    /// </summary>
    Near = 0,
    /// <summary>
    /// 远程
    /// </summary>
    Far
}

/// <summary>
/// 英雄元素亲和属性
/// </summary>
[System.Flags]
public enum HeroElement
{
    /// <summary>
    /// 全部.
    /// </summary>
    Everything = -1,
    /// <summary>
    /// 一个都没.
    /// </summary>
    Nothing = 0,
    /// <summary>
    /// 无
    /// </summary>
    HERO_ELEMENT_NONE = 1,
    /// <summary>
    /// 寒冰
    /// </summary>
    HERO_ELEMENT_ICE = 2,
    /// <summary>
    /// 烈焰
    /// </summary>
    HERO_ELEMENT_FIRE = 4,
    /// <summary>
    /// 暗魔
    /// </summary>
    HERO_ELEMENT_DEMON = 8,
    /// <summary>
    /// 自然
    /// </summary>
    HERO_ELEMENT_NATURE = 16,
    /// <summary>
    /// 水: the older name of the ice element (冰), kept for the captain screens that still name it.
    /// </summary>
    HERO_ELEMENT_SHUI = HERO_ELEMENT_ICE,
}

/// <summary>
/// 英雄特征类型
/// </summary>
public enum HeroFeatureType
{
    /// <summary>
    /// 未指定
    /// </summary>
    HERO_FEATURE_NONE = 0,
    /// <summary>
    /// DPS
    /// </summary>
    HERO_FEATURE_DPS = 1,
    /// <summary>
    /// 坦克
    /// </summary>
    HERO_FEATURE_TANK = 2,
    /// <summary>
    /// 治疗
    /// </summary>
    HERO_FEATURE_HEALS = 3,
    /// <summary>
    /// 魔导
    /// </summary>
    HERO_FEATURE_MAGIC = 4
}

/// <summary>
/// 英雄潜能栏开启条件类型
/// </summary>
public enum HeroPotentialSlotUnlockConditionType
{
    /// <summary>
    /// 君王等级
    /// </summary>
    RoleLevel,
    /// <summary>
    /// 英雄品阶
    /// </summary>
    HeroGrade,
    /// <summary>
    /// 英雄星级
    /// </summary>
    HeroStar,
    /// <summary>
    /// 资质
    /// </summary>
    HeroQualification,
}

/// <summary>
/// Explicit 0 and 1.
/// </summary>
public enum HeroVoiceType
{
    Switch = 0,   // 切换锤子
    Death = 1,   // 死亡
}

/// <summary>家园建筑类型</summary>
[System.Serializable]
[System.Xml.Serialization.XmlTypeAttribute("homelandbuildingtype")]
public enum HomeLandBuildingType
{
  /// <summary>
  /// Explicit 0 to 5. Stored values keep their meaning if members are reordered.
  /// </summary>
  MainBuilding = 0,  // 主场
  DecorationCenter = 1,  // 装扮中心
  WishingBottle = 2,  // 占卜壶
  HeroTraining = 3,  // 英雄特训场
  PetTraining = 4,  // 宠物特训场
  BlackShop = 5,  // 黑市商店
}

/// <summary>家园农场事件结果类型</summary>
[System.Serializable]
[System.Xml.Serialization.XmlTypeAttribute("homelandfarmeventresulttype")]
public enum HomeLandFarmEventResultType
{
  /// <summary>
  /// Percent is 0 and Fix is 1.
  /// </summary>
  Percent = 0,
  Fix = 1
}

/// <summary>
/// A controller for a playing animation, returned by the play methods of IFightAnimationSystem.
/// </summary>
public interface IAnimController
{
    void Finish();
    bool Finished { get; }
    void Kill();

    /// <summary>
    /// Going by the name, this jumps to animLabel only when the animation is not already in that
    /// label.
    /// </summary>
    void GotoLabelWhenNotIn(string animLabel);
}

/// <summary>
/// 属性提供者,用于提供浏览属性界面中属性值的查询
/// </summary>
public interface IAttributeProvider
{
    /// <summary>
    /// 传入属性类型返回属性数值
    /// </summary>
    /// <returns>false(属性为0时)，提供者不了解属性。 true(非0时)，提供者了解属性。</returns>
    double GetAttributeValue(RealAttributeType type);
}

/// <summary>
/// Converter will serialize all ['Client.IConfigType', 'Metadata.<metaname>', "Client.IEditorConfigType"] to .TXT.
/// </summary>
public interface IBeanType
{
    // Invoked after TXT converted to XML to generate new ID, avoid duplication. ('Metadata.<metaname>' cannot afford to modify ID after deserialize.)
    void OnInit();
}

/// <summary>
/// The callback receives a bool result once sending is done.
/// </summary>
public interface IBugReportSender
{
    void SendLogWithSuggestionInfo(string name, bool isReportingBug, string info, System.Action<bool> callback);
}

/// <summary>
/// Read must consume exactly the bytes that Write produced, in the same order, or every later read
/// on the stream is misaligned.
/// </summary>
public interface ICodeGenSerializer
{
    object Read(System.IO.BinaryReader reader);

    void Write(System.IO.BinaryWriter writer, object data);
}

/// <summary>
/// Typed form of the codec above, with the same rule that Read must mirror Write byte for byte.
/// </summary>
public interface ICodeGenSerializer<T>
{
    T Read(System.IO.BinaryReader reader);

    void Write(System.IO.BinaryWriter writer, T data);
}



/// <summary>
/// Fields describes the layout. Read and Write must walk it in the same order.
/// </summary>
public interface IConfigSerializer
{
    ConfigFieldInfo[] Fields { get; }

    object Read(System.IO.BinaryReader reader);

    void Write(System.IO.BinaryWriter writer, object o);
}

/// <summary>
/// Positions are slots. A put-on is keyed by the item uuid, a put-off only by the slot.
/// </summary>
public interface IEquipmentModifier
{
    void PutOnEquipment(long uuid, int pos);

    void PutOffEquipment(int pos);

    void TriggerOnEquipmentPutOnEvent(int troopIndex);

    void TriggerOnEquipmentPutOffEvent(int troopIndex);
}

///<summary>
/// Lua可以调用的Action接口
///</summary>
public interface IFFAction
{
    /// <summary>
    /// 1.支持LuaAction + LuaActin
    /// 2.支持LuaAction + CSharpAction
    /// 3.支持LuaAction + 空对象
    /// 不支持：
    /// 4.LuaAction + lua function
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    IFFAction CombineLuaAction(IFFAction other);

    /// <summary>
    /// 1.支持LuaAction + CSharpAction
    /// 2.支持LuaAction + lua function
    /// 3.支持LuaAction + 空对象
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    IFFAction CombineLuaAction(System.Delegate other);

    /// <summary>
    /// 1.支持LuaAction + LuaActin
    /// 2.支持LuaAction + CSharpAction
    /// 3.支持LuaAction + 空对象
    /// 不支持：
    /// 4.LuaAction + lua function
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    IFFAction RemoveLuaAction(IFFAction other);

    /// <summary>
    /// 1.支持LuaAction + CSharpAction
    /// 2.支持LuaAction + lua function
    /// 3.支持LuaAction + 空对象
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    IFFAction RemoveLuaAction(System.Delegate other);

    /// <summary>
    /// Returns the System.Type of the wrapped delegate.
    /// </summary>
    System.Type GetActionType();
}

/// <summary>
/// Handle for an interactive dialogue. Finish ends it early, and IsFinished can be polled.
/// </summary>
public interface IFightDialog
{
    bool IsFinished { get; }
    void Finish();
}


/// <summary>
/// No access modifier, so the interface is internal to its assembly. Types must be registered
/// before Read can return them.
/// </summary>
interface IGameDataLoader
{
    void RegisterType(System.Type type);

    object Read(string filePath);

    void Write(object data, string filePath);
}

/// <summary>
/// Same slot contract as IEquipmentModifier, applied to gems.
/// </summary>
public interface IGemModifier
{
    void PutOnGem(long uuid, int pos);

    void PutOffGem(int pos);

    void TriggerOnGemPutOnEvent(int troopIndex);

    void TriggerOnGemPutOffEvent(int troopIndex);
}

/// <summary>
/// The knot weights a against b. Typically 0 gives a and 1 gives b, as in a linear blend.
/// </summary>
public interface IInterpolater<TB>
{
    TB Inpterpolate(TB a, TB b, double knot);
}
}
