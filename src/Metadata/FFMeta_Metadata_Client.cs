/*
 * Declares client-side configuration classes: the damage number display, the combat constants
 * grouped under ConfFight, arena, loot, achievement, graphics setting and scene data. Most are
 * plain serializable field bags whose defaults come from field initializers. Top-level constant
 * classes carry an XmlType name, and table rows derive from Template. Only a few types hold logic:
 * Loot searches its view list, AchievementUsageType maps each stage usage to the sub-achievement
 * kinds offered for it, SettingData clamps indexes into its value table, and ObjectMeta defines
 * equality on its kind and id.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using CALTAVIA;

namespace Metadata
{
    #region DamageNumber
    /// <summary>
    /// Settings for floating damage numbers: an offset and anchor, a visible time, localized resist
    /// and control texts, and two visibility matrices, one for normalDungeon and one for arena.
    /// Each matrix has four unit categories with six flags apiece, so the two together hold 2 × 4 ×
    /// 6 = 48 independent show/hide switches.
    /// </summary>
    [XmlTypeAttribute("damagenumber")]
    [System.Serializable]
	public class ConfDamageNumber
    {
        /*
         * 单个伤害飘字（位置、持续时间）
         */

        //文本全局偏移
        public FFVector2 damageOffset;
        public FFVector2 damageOffsetAnchor;
        //文本显示时间
        public float damageNumVisibleTime;
        //抵抗伤害text
        [Locale]
        public string resistDamageText;
        /// <summary>
        /// Each resist text is its own Locale field, one per element or control effect, so a new
        /// effect needs a new field rather than a new list entry.
        /// </summary>
        [Locale]
        public string resistFireDamageText;
        [Locale]
        public string resistIceDamageText;
        [Locale]
        public string resistDemonDamageText;
        [Locale]
        public string resistNatureDamageText;
        [Locale]
        public string resistFreezeText;
        [Locale]
        public string resistDizzyText;
        [Locale]
        public string resistConfusionText;
        [Locale]
        public string resistElectrificationText;
        [Locale]
        public string resistFearText;
        [Locale]
        public string resistStunText;
        //吸血伤害持续时间
        public float vampirismShowTime;


        [Locale]
        public string silenceText;

        /// <summary>
        /// The dungeon and arena matrices are configured independently, and neither has an
        /// initializer, so either stays null unless the data supplies it.
        /// </summary>
        public ConfDamageNumberVisible normalDungeon;
        public ConfDamageNumberVisible arena;
    }

    [System.Serializable]
    public class ConfDamageNumberVisible
    {
        /// <summary>
        /// One detail block for each category: current hero, partner, eidolon and monster.
        /// </summary>
        public ConfDamageNumberVisibleDetail currentHero;
        public ConfDamageNumberVisibleDetail partner;
        public ConfDamageNumberVisibleDetail eidolon;
        public ConfDamageNumberVisibleDetail monster;
    }

    [System.Serializable]
    public class ConfDamageNumberVisibleDetail
    {
        /// <summary>
        /// Flags come in normal/critical pairs for damage, harm and heal, and each critical flag is
        /// a separate switch, so a critical number can be shown while the normal one is hidden, or
        /// the reverse.
        /// </summary>
        public bool showDamage;
        public bool showCritialDamge;
        public bool showHarm;
        public bool showCritialHarm;
        public bool showHeal;
        public bool showCritialHeal;
    }
    #endregion

    /// <summary>
    /// Root of the combat constants. Most nested classes group the settings for one area, and the
    /// eighteen fields at the end hold one instance of each group. None of those fields has an
    /// initializer, so a group absent from the data is null and readers must allow for that.
    /// </summary>
    [XmlTypeAttribute("fight")]
    [System.Serializable]
    public class ConfFight
    {
        //
        // Nested Types
        //
        [System.Serializable]
        public class CoopBossConst
        {

            /// <summary>
            /// Constants for the co-op boss: an exit unit model and radius, a not-damagable time of
            /// 5 seconds by default, and hero caps for three quality tiers.
            /// </summary>
            [Bundle]
            public string exit_unit_model;

            public float exit_unit_radius;

            public float not_damagable_time = 5.0f;

            /// <summary>
            /// The hero caps fall from tier to tier, 10, 8 and 6 by default, from high to low
            /// quality.
            /// </summary>
            public int high_quality_limit_heros = 10;

            public int medium_quality_limit_heros = 8;

            public int low_quality_limit_heros = 6;
        }

        /// <summary>
        /// One key frame of the death effect. EndEffect.deadEffectKeyFrames holds an array of them,
        /// each with a start time, a slow-motion rate, a blur centre and amount, and an optional
        /// audio name. Nothing in this type sorts or validates the frames, so they keep the order
        /// the data gives.
        /// </summary>
        [System.Serializable]
        public class DeadEffectKeyFrame
        {
            // Fields
            public float startTime;
            public float slowMotionRate;
            public float blurCenterX;
            public float blurCenterY;
            public float blurAmount;
            [Optional]
            public string audio;
        }

        [System.Serializable]
        public class Gfx
        {
            // Fields
            [Bundle]
            public string attackEnemyGfxPath;
        }


        /// <summary>
        /// A large bag of UI timings, sizes, colours, sprite names and ids. Fields with
        /// initializers keep those values when nothing overwrites them; the rest start at zero,
        /// false or null.
        /// </summary>
        [System.Serializable]
        public class UI
        {
            public float buffTextVisibleTime;
            public float enemyGrayHPWaitTime;
            public float enemyGrayHPDecreaseTime;
            public float enemyWhiteBarMinAlpha;
            public float enemyRecoverHPEffectTime;
            public FFColor goldTextColor_ground;
            public FFColor goldTextColor_pickup;
            public FFColor rageTextColor;
            public float bloodbarMaxSize;
            public float bloodbarMinSize;
            public float timeToHideBloodBar;

            /// <summary>
            /// Only this sprite field names a specific atlas. The other Sprite fields in this class
            /// name none.
            /// </summary>
            [Sprite(specificAtlas = "atlas_dynamic")]
            public string[] bloodBarSpriteName;

            [Sprite]
            public string currentHeroBloodBarColorSprite;
            [Sprite]
            public string assistantHeroBloodBarColorSprite;
            [Sprite]
            public string enemyHeroBloodBarColorSprite;

            public bool showHeroName;

            public float showSkillTipTime;
            public float showSkillCastRangeTime;
            public float startUIShowTime;
            [Sprite]
            public string interactGadgetIcon;

            public float weaknessPointFadeInEscape;
            public float weaknessPointFadeOutEscape;
            public float weaknessCameraNegativeMax = 0.5f;
            public float weaknessPointCameraNegativeEscape;
            public float weaknessBlinkStartTime = 2.0f;
            public float weaknessBlinkInterval = 0.3f;
            public float weaknessPointShakePower;
            public float weaknessPointShakeMaxPower;
            public float weaknessPointShakeEscape;
            public float taskInteractGadgetEscape;
            public float bossSkillWarningInterruptFadeEscape;
            public FFColor bossSkillWarningInterruptColor;
            public float weaknessDaytonFrameTime = 0.2f;
            public float battleNoticeTime = 1.5f;

            public float battleDestinyAnimationLength;
            [Sprite]
            public string[] normalQualityFrame;
            [Sprite]
            public string[] destinyQualityFrame;

            public float battleAuotFightAnimEscape = 0.3f;

            #region 翻牌
            public float flopCardEnterEscape = 1.0f;
            public float flopCardOpenSelectEscape = 1.2f;
            public float flopCardOpenEffectEscape = 0.3f;
            public float flopCardOpenOtherEscape = 1.2f;
            #endregion

            public float fightEliteMonsterHaloSize = 2.0f;
            public float fightPassiveSkillShowTime = 2.0f;
            public float fightHitEffectCD = 1.0f;
            public int fightHitEffectMaxCount = 2;
            public float changeHpEffectCD = 1.0f;
            public float flyHitDuration = 1.0f;
            public int maxStatisticShowCount = 5;

            public bool openMiniMap = false;

            /// <summary>
            /// Plain integer ids with defaults 10087 and 10086. Unlike many id fields in this file,
            /// they carry no RefID tag.
            /// </summary>
            public int magicalImmunoId = 10087;
            public int physicalImmunoId = 10086;
            public int teamDungeonRewardEggSize = 4;
            public int teamDungeonRewardCountdown = 5;
            public float teamDungeonRewardShowTime = 3.0f;
            public float statisticProgressBarTime = 1.5f;
            public float warningTipsTime = 5.0f;
            public float starConditionFoldTime = 5.0f;
            public float multiBattleStatisticItemHeight = 27f;
            public float firstPassRewardShowTime = 0.3f;
            public float skillInterruptedShowTime = 2.0f;
            public int mainTownNPCNameMinDepth = 4000;
            public int mainTownNPCNameZRate = 1000;
            public int mainTownNPCNameLabelDepth = 1;
            public float mainTownNPCNameDepthCD = 0.1f;
            public int mainTownDynamicRenderQueue = 3500;

            public float skillComboTextTransTime = 0.3f;
            public float skillComboItemShowTime = 2.0f;
            public float skillComboItemSlideTime = 0.5f;

            public float fightEndMvpShowTime = 2f;

            public int fightCountingWarningColorValue = 30;
            public int fightCountingWarningAnimValue = 10;
            public float fightCountingAnimTime = 0.2f;
            public float fightCountingAnimScale = 2.0f;
            public FFColor fightCountingWarningColorUp = new FFColor(1f, 0.2f, 0.2f, 1f);
            public FFColor fightCountingWarningColorDown = new FFColor(1f, 0, 0, 1.0f);
            public float fightWinExpTime = 0.6f;
            public float fightTournamentResultStarAppear = 1;
            public float fightTournamentResultStarDisappear = 1;
            public int mainTownDelayShowFrameCount = 6;
            public float eidolonComboDefaultTime = 1.0f;
            public float particleTo3DScale = 3.0f;

            public float pvpDamageNumberDelay = 0.5f;
            public float buffDynamicCD = 0.2f;
        }

        /// <summary>
        /// Describes how one kind of pickup looks: either the rage entry (isRage) or a goods entry
        /// matched by itemType and itemId, with a model, optional fly and hit sounds, a hit effect
        /// and pile sizes. lootModelOffset is created with a fresh Offset, so it is never null
        /// right after construction.
        /// </summary>
        [System.Serializable]
        public class LootViewInfo
        {
            public bool isRage;
            public EGoodsType itemType;
            public int itemId;
            [Bundle]
            public string model;
            [Optional]
            public string flySfx;
            [Optional]
            public string hitSfx;
            public GfxEffectType hitEffect;
            public int numPerPile;
            public int maxPileCount;
            public Offset lootModelOffset = new Offset();
        }

        #region 拾取物设置
        /// <summary>
        /// Pickup timing and physics values plus the list of LootViewInfo entries that the two
        /// lookup methods below search.
        /// </summary>
        [System.Serializable]
        public class Loot
        {
            // Fields
            public float defualtCanPickTime;
            public float defaultPickItemRadius;
            public float pickAllItemInterval;
            public float rageFlyingTime;
            public float dropItemScatterRadius;
            public float rageFlyHeight;
            public float dropRageDelayTime;
            public float gravity;
            public float initSpeed;
            public List<LootViewInfo> lootViewInfos;
            /// <summary>
            /// Scans lootViewInfos in order and returns the first entry whose itemType and itemId
            /// both match. A null list or no match returns null, and with duplicate entries the
            /// earliest one wins. isRage is not checked, so an entry flagged as rage that also has
            /// a matching type and id is returned too.
            /// </summary>
            public LootViewInfo GetGoodsLootInfo(EGoodsType type, int itemId)
            {
                if (lootViewInfos != null)
                {
                    for (int i = 0; i < lootViewInfos.Count; ++i)
                    {
                        if (lootViewInfos[i].itemType == type && lootViewInfos[i].itemId == itemId)
                        {
                            return lootViewInfos[i];
                        }
                    }
                }

                return null;
            }

            /// <summary>
            /// Returns the first entry flagged isRage, whatever its type and id. It returns null
            /// when the list is null or holds no such entry, so callers must handle null.
            /// </summary>
            public LootViewInfo GetRageLootInfo()
            {
                if (lootViewInfos != null)
                {
                    for (int i = 0; i < lootViewInfos.Count; ++i)
                    {
                        if (lootViewInfos[i].isRage)
                        {
                            return lootViewInfos[i];
                        }
                    }
                }

                return null;
            }
        }
        #endregion

        #region 结束流程
        /// <summary>
        /// End-of-fight settings: separate distance, offset and X rotation values for the win
        /// camera and the dead camera, slow-motion time and rate, and animation ids whose RefID
        /// tags name AnimTemplate. The three mvp ratios all start equal at 1.0.
        /// </summary>
        [System.Serializable]
        public class EndEffect
        {
            public float fov;
            public float winCameraDistance;
            public FFVector3 winCameraOffsetPosition;
            public float winCameraRotationX;
            public float deadCameraDistance;
            public FFVector3 deadCameraOffsetPosition;
            public float deadCameraRotationX;
            public float slowMotionTime;
            public float slowMotionRate;
            public float waitForDropItemTime;
            public float victoryActionTime;
            [RefID(dict = typeof(Anim.Config.AnimTemplate))]
            public int winAnimID;
            [RefID(dict = typeof(Anim.Config.AnimTemplate))]
            public int deadAnimID;
            [RefID(dict = typeof(Anim.Config.AnimTemplate))]
            public int failAnimID;
            [RefID(dict = typeof(Anim.Config.AnimTemplate))]
            public int arenaDeadAnimID;
            [RefID(dict = typeof(Anim.Config.AnimTemplate))]
            public int arenaFailAnimID;
            /// <summary>
            /// Array of death-effect key frames. It has no initializer and is null unless supplied.
            /// </summary>
            public DeadEffectKeyFrame[] deadEffectKeyFrames;
            public bool useNewMvpAnim = false;
            public float mvpDamageRadio = 1.0f;
            public float mvpHealRadio = 1.0f;
            public float mvpHurtRadio = 1.0f;
        }
        #endregion

        #region 战斗提示
        /// <summary>
        /// Distances and times for the moggle hints. moggleNPCID carries a RefID tag that names
        /// NPCTemplate.
        /// </summary>
        [System.Serializable]
        public class Hint
        {
            public float progressShowTime;
            public float showDirectionDistance;
            public float moggleNearesetDistance;
            public float moggleFarestDistance;
            public float moggleMustMoveDistance;
            public float moggleIdleTime;
            public float moggleTalkInterval;
            [RefID(dict = typeof(NPCTemplate))]
            public int moggleNPCID;
        }
        #endregion

        #region Combo
        /// <summary>
        /// One deduction step with a percent, a count and an interval, all floats, including count.
        /// Combo holds these steps as an array.
        /// </summary>
        [System.Serializable]
        public class ComboDeduction
        {
            // Fields
            public float percent;
            public float count;
            public float interval;

        }

        /// <summary>
        /// 连击
        /// </summary>
        [System.Serializable]
        public class Combo
        {
            /// <summary>
            /// Pairs an interval time with the deduction array. The array has no initializer and is
            /// null unless supplied.
            /// </summary>
            public float deductComboIntervalTime;
            public ComboDeduction[] deduction;
        }
        #endregion

        #region 助战英雄配置
        /// <summary>
        /// Coefficients, timings and ranges for the assistant heroes. speedUpBuff and
        /// switchOnBattleSkill carry RefID tags that name ConfBuff and ConfSkill respectively.
        /// </summary>
        [System.Serializable]
        public class AssistantHero
        {
            public float assistantRoleAttackCoefficient;
            public float assistantRoleInjuredCofficient;
            public float assistantRoleRageCofficient;
            public float assistantHeroTransmitDistance;
            public float withDrawHPRate;
            public float withDrawLastTime;
            public float withDrawCoolTime;
            public float clearEnemyWaitTime;
            public float clearEnemyWaitTimeWhenHideSkill;
            [RefID(dict = typeof(ConfBuff))]
            public int speedUpBuff;
            public float speedUpDistance;
            public float fightWaitTime;
            public float switchPartnerInitCoolTime;
            public float switchPartnerCoolTime;
            [RefID(dict = typeof(ConfSkill))]
            public int switchOnBattleSkill;
            public float rollCommandCacheTime;
            public float pve_shield_damage_factor;
            public Range nearSectorRadius;
            public Range farSectorRadius;
            public Range sectorAngel;
            /// <summary>
            /// A list of lists of 2D points. It has no initializer and is null unless the data
            /// supplies it.
            /// </summary>
            public List<List<FFVector2>> team_position_pvp;
        }
        #endregion

        #region 英雄配置
        /// <summary>
        /// Timings and distances for heroes. leaveFightBuffIDs is a list of buff ids, while
        /// leaveFightAddHPBuffID is a single id; both carry RefID tags naming ConfBuff.
        /// </summary>
        [System.Serializable]
        public class Hero
        {
            public float pursuitDistance;
            public float leftAxisMoveRadiusInInch;
            public float leftAxisIgnoreRadiusInInch;
            public float normalAttackCoolTime;
            public float normalAttackCoolTimeDecreasePercent;
            public float leaveFightTime;
            [RefID(dict = typeof(ConfBuff))]
            public List<int> leaveFightBuffIDs;
            [RefID(dict = typeof(ConfBuff))]
            public int leaveFightAddHPBuffID;
            public float lowHPRatio;
            public float startFightDistance;
            public float ultiSkillCommonCoolTime;
            public float castSkillDistanceRatio;
            public int eidolonPowerPoint;
            public float checkEnemyDistanceInterval;
            public float checkEnemyDistanceInterval_PVP;
            public float hpRecoverInterval;
            public float changeAvatarCameraSmoothTime;
            public float updateIndicatorTime;
            public float repulsive_force_factor;
            public int substitute_leader_npc_id;
            public float check_collision_interval;
            public float attack_section_reset_time;
        }
        #endregion

        /// <summary>
        /// Camera rotation, follow, reset and NPC-talk framing values, with defaults only on the
        /// later fields. The weight defaults rank hostPlayerWeight 6 above targetMonsterWeight 2
        /// above noTargetMonsterWeight 1, and the FOV defaults span minFOV 35 to maxFOV 60.
        /// </summary>
        [System.Serializable]
        public class Camera
        {
            public float rotateSpeed;
            public float followRotationXAngleMin;
            public float followRotationXAngleMax;
            public float rotationReboundAngel;
            public float rotationReboundTime;
            public float scaleTime;
            public float followDistanceMin;
            public float followDistanceMax;
            public float followDistanceChangeRatio;
            public float followPositionYMin;
            public float followPositionYMax;
            public float followPositionYChangeRatio;
            public float startScaleThresholdValue;
            public float resetCameraWaitTime;
            public float resetCameraTime;
            public float changeHeroSmoothTime;

            public float autoFightMoveSpeed = 0.2f;
            public float autoFightFollowSmoothTime;
            public float autoFightRecoverTime = 2.0f;
            public float autoRotateCameraSpeed = 10f;
            public float manual_fight_follow_smooth_time;
            public float npcTalkCameraDistance;
            public float npcTalkAngelWithGround;
            public float npcTalkCameraFacingAngelMin;
            public float npcTalkCameraFacingAngelMax;
            public FFVector3 npcTalkCentralPosOffset;
            public float npcTalkNoSelectionCameraDistance;
            public float npcTalkNoSelectionAngelWithGround;
            public float npcTalkNoSelectionCameraFacingAngelMin;
            public float npcTalkNoSelectionCameraFacingAngelMax;
            public FFVector3 npcTalkNoSelectionCentralPosOffset;

            public float monsterRestrictedZoneAngel;
            public float monsterRestrictedZoneRadius;

            public float hostPlayerWeight = 6.0f;
            public float targetMonsterWeight = 2.0f;
            public float noTargetMonsterWeight = 1.0f;
            public int noTargetMonsterMaxCount = 5;
            public float searchMonsterRadius = 10.0f;

            public float maxFOV = 60;
            public float minFOV = 35;
            public float checkCD = 1;
            public float zoomOut = 0.5f;
            public float zoomIn = 1;
            public float maxDistanceFromHost = 4.0f;

            public float cameraColliderAscentRatio = 0.5f;
            public float leaderCommonCameraDumpingCD;
        }

        /// <summary>
        /// NPC, Audio, Preload and GadgetColor, and also Arena, carry no Serializable attribute,
        /// unlike most of the other nested groups.
        /// </summary>
        public class NPC
        {
            public float npcStopDistance;
            public float deadBodySinkTime;
            public bool monsterHaveCollision;
            public float changeTargetDistanceRatio;
            public float damageEffectTime;
            public float autoSpeakDelayTime = 0.5f;
        }

        public class Audio
        {
            public string exploreState;
            public string stressState;
            public string bossState;
            public string victoryState;
            public string failState;

            public float minorCharacterVolume;
        }

        /// <summary>
        /// Bundle lists for preloading. preloadCount defaults to 0, and both preload switches
        /// default to true.
        /// </summary>
        public class Preload
        {
            [Bundle]
            public string[] preloadSoloFiles;
            [Bundle]
            public string[] preloadMaintownSoloFiles;

            public int preloadCount = 0;
            public bool preloadMainTownNPC = true;
            public bool preloadBattleUnits = true;
        }

        public class GadgetColor
        {
            public float hightlightFadeEscape;
            public float noneInteractiveOutlineWidth;
            public FFColor noneInteractiveColor;
        }

        /// <summary>
        /// speed is an unsized float array, so its length comes only from the data.
        /// </summary>
        public class Arena
        {
            public float[] speed;
        }

        /// <summary>
        /// mainCityStageIDs carries a RefID tag naming StageTemplate. The other three fields have
        /// plain numeric defaults.
        /// </summary>
        [System.Serializable]
        public class MiniMap
        {
            [RefID(dict = typeof(StageTemplate))]
            public List<int> mainCityStageIDs;
            public float stepSplitDistance = 4;
            public float clickEscape = 1;
            public int playerCount = 10;
        }

        [System.Serializable]
        public class Unit
        {
            public float refreshStatusTime = 1f;
        }


        /// <summary>
        /// Two item ids given as plain integer defaults, with no RefID tag.
        /// </summary>
        [System.Serializable]
        public class RewardConst
        {
            public int awakeStoneItemId = 420007;
            public int heroQuinnFragmentItemId = 800024;
        }
        // Fields
        public Gfx gfx;
        public UI ui;
        public Loot loot;
        public EndEffect endEffect;
        public Hint hint;
        public Combo combo;
        public Hero hero;
        public AssistantHero assistantHero;
        public Camera camera;
        public NPC npc;
        public Audio audio;
        public Preload preload;
        public GadgetColor gadget;
        public Arena arena;
        public MiniMap minimap;
        public CoopBossConst coopBoss;
        public Unit unit;
        public RewardConst reward;
    }

    #region 露珠战斗输入模型 noghs
    /// <summary>
    /// Holds a bundle path, empty by default, and two Offset instances created up front, so neither
    /// offset is null after construction.
    /// </summary>
    [System.Serializable]
    public class LootModelOffset
    {
        // Fields
        [Bundle]
        public string lootModelPath = "";
        public Offset lootModelOffset = new Offset();
        public Offset qualityModeloffset = new Offset();
    }

    #region Offset
    /// <summary>
    /// A pair of 3D vectors named position and rotation, used by LootViewInfo and LootModelOffset.
    /// </summary>
    [System.Serializable]
    public class Offset
    {
        // Fields
        public FFVector3 position;
        public FFVector3 rotation;
    }
    #endregion
    #endregion

    #region 竞技场数值
    /// <summary>
    /// per_team_heroes and prepare_wait_time are the only fields without Optional. Every Optional
    /// field has an initializer that stands whenever nothing overwrites it.
    /// </summary>
    [XmlTypeAttribute("fightpeakarenaconst")]
    [System.Serializable]
    public class ConfFightPeakArenaConst
    {
        //
        // Fields
        //

        public int per_team_heroes;

        public float prepare_wait_time;

        [Optional]
        public int max_team_count = 3;

        [Optional]
        public int max_role_info_count = 100;

        [Optional]
        public float clash_time = 0.5f;

        [Optional]
        public float clash_accelerate = 30;

        /// <summary>
        /// Each animation is given as an AnimTemplate id plus an action name string, in two pairs:
        /// anim_id with anim_action, and anim_enter_id with anim_enter_action.
        /// </summary>
        [RefID(dict = typeof(Anim.Config.AnimTemplate))]
        [Optional]
        public int anim_id = 1013;

        [Optional]
        public string anim_action = "tiaozhuan";

        [RefID(dict = typeof(Anim.Config.AnimTemplate))]
        [Optional]
        public int anim_enter_id = 1015;

        [Optional]
        public string anim_enter_action = "kaishi";

        /// <summary>
        /// The default array has three entries, matching the default max_team_count of 3. Nothing
        /// here keeps the two in step if one of them changes.
        /// </summary>
        [Bundle]
        [Optional]
        public string[] team_foot_gfxs = new string[] { "p_common_guangquan_jinse", "p_common_guangquan_lanse", "p_common_guangquan_zise" };

        [Optional]
        public float peakPVPFightDelayTime = 2.0f;

        [Optional]
        public float peakPVPFightStartTime = 2f;
    }
    #endregion

    #region 怪物等级参数
    #region 战斗力匹配的怪物等级
    /// <summary>
    /// A Template row pairing a fight power with a monster level. fight_power is a long, so values
    /// above the int limit of 2,147,483,647 still fit.
    /// </summary>
    public class ConfFightPowerToMonsterLevel : Template
    {
        //
        // Fields
        //
        public long fight_power;
        public int monster_level;
    }
    #endregion
    #endregion

    #region 掉落表数据结构
    #region LootItem
    /// <summary>
    /// One loot model entry. type defaults to 1, and every other field starts at its zero value.
    /// smallPerCount and bigPerCount are separate counts that sit next to bigScale.
    /// </summary>
    [System.Serializable]
    public class LootItem
    {
        // Fields
        [Locale]
        public string name;
        public float rate;
        public float timeSpend;
        public float damage;
        public bool isRage;
        public EGoodsType goodsType;
        public int goodsId;
        public int total;
        public int smallPerCount;
        public int bigPerCount;
        public float bigScale;
        public int type = 1;
    }
    #endregion

    #region LootItemTemplate
    /// <summary>
    /// A Template row whose models array holds LootItem entries. It has no initializer and is null
    /// unless supplied.
    /// </summary>
    [System.Serializable]
    public class ConfLootItem : Template
    {
        // Fields
        public LootItem[] models;
    }
    #endregion
    #endregion

    #region 3D数值配置
    #region LOD配置
    /// <summary>
    /// LOD settings given as two arrays, lod_format and lod_distance, plus an integer lod_level.
    /// They are independent fields, so their lengths and relation come only from the data.
    /// </summary>
    [XmlTypeAttribute("modelconst")]
    [System.Serializable]
    public class ConfModelConst
    {
        //
        // Fields
        //
        public string[] lod_format;

        public float[] lod_distance;

        public int lod_level;


    }
    #endregion
    #endregion

    #region 爆气倍率
    /// <summary>
    /// A Template row with a time and a rate, both floats.
    /// </summary>
    [System.Serializable]
    public class ConfPVPHealRate : Template
    {
        public float time;
        public float rate;
    }
    #endregion
    #region Metadata/Conf/DungeonSettingTemplate.cs
    #region ConfFightPowerToMonsterLevel
    /// <summary>
    /// A separate Template type with the same two fields as ConfFightPowerToMonsterLevel: a long
    /// fight power and an int monster level.
    /// </summary>
    public class ConfRandomDungeonFightPowerMatch : Template
    {
        //
        // Fields
        //
        public long fight_power;
        public int monster_level;
    }
    #endregion
    #endregion

    #region 三人战斗配置
    /// <summary>
    /// maxHeroCount defaults to 1 and is not Optional. deadTime (15) and notDamagableTime (2) are
    /// Optional, with those defaults.
    /// </summary>
    [XmlTypeAttribute("triplebattleconst")]
    [System.Serializable]
    public class ConfTripleBattleConst
    {
        //
        // Fields
        //
        public int maxHeroCount = 1;

        // 英雄死亡时间
        [Optional]
        public float deadTime = 15;

        // 出场无敌时间
        [Optional]
        public float notDamagableTime = 2;

    }

    #endregion

    #region 成就系统
    #region 成就过程类型
    /// <summary>
    /// Maps each of the four stage usages to the sub-achievement kinds offered for it. The table is
    /// built once in the static constructor, which runs before the class is first used, and is only
    /// read after that.
    /// </summary>
    public class AchievementUsageType
    {
        public enum UsageType
        {
            StageComplete = 0,              // 【某个】玩法的通关条件
            StageFaild = 1,                 // 【某个】玩法的失败条件
            StageStarAchievement = 2,       // 【某个】玩法的通关星级成就
            StageMission = 3                // 【某个】玩法的任务集合
        };

        /// <summary>
        /// Shared static table holding one option array per UsageType key.
        /// </summary>
        static private Dictionary<UsageType, SubAchievementType[]> _groups;

        /// <summary>
        /// Each key is added exactly once, and every list begins with SubAchievementType.None, so
        /// index 0 of any returned array is that placeholder. The lists differ in content and
        /// length (12, 11, 14 and 12 entries): only StageComplete has KillAllEnemy; StageFaild adds
        /// HostPlayerDead but lacks HostPlayerEnterArea_ID; only StageStarAchievement has
        /// HeroAlive_Count; and StageMission has neither hero count.
        /// </summary>
        static AchievementUsageType()
        {
            _groups = new Dictionary<UsageType, SubAchievementType[]>();
            _groups.Add(UsageType.StageComplete, new SubAchievementType[]{
                                                                                SubAchievementType.None,                        // 占位
                                                                                SubAchievementType.KillMonster_TemplateID_Count,// 击杀怪物个数（指定模板ID）
                                                                                SubAchievementType.HostPlayerEnterArea_ID,      // 玩家（主角）进入关卡内的指定区域
                                                                                SubAchievementType.KillMonster_ID,              // 击杀怪物（指定ID）
                                                                                SubAchievementType.KillMonster_GroupID,         // 击杀怪物（指定组ID）
                                                                                SubAchievementType.TimeExceed_Length,           // 战斗时间超过指定时间
                                                                                SubAchievementType.NPCEnterArea_NPCID_AreaID,   // NPC（怪物）进入关卡内的指定区域
                                                                                SubAchievementType.KillAllEnemy,                // 击杀当前关卡所有敌人
                                                                                SubAchievementType.DungeonTimeOut,              // 副本计时结束（不应该出现，因为可能导致副本直接终止）
                                                                                SubAchievementType.HeroDead_Count,              // 死亡英雄数
                                                                                SubAchievementType.KillEnemyCount,              // 击杀怪物个数
                                                                                SubAchievementType.ProgressRate,                // 进度达到指定百分比
                                                                            });

            _groups.Add(UsageType.StageFaild, new SubAchievementType[]{
                                                                                SubAchievementType.None,                        // 占位
                                                                                SubAchievementType.KillMonster_TemplateID_Count,// 击杀怪物个数（指定模板ID）
                                                                                SubAchievementType.KillMonster_ID,              // 击杀怪物（指定ID）
                                                                                SubAchievementType.KillMonster_GroupID,         // 击杀怪物（指定组ID）
                                                                                SubAchievementType.TimeExceed_Length,           // 战斗时间超过指定时间
                                                                                SubAchievementType.NPCEnterArea_NPCID_AreaID,   // NPC（怪物）进入关卡内的指定区域
                                                                                SubAchievementType.HostPlayerDead,              // 玩家（主角）死亡
                                                                                SubAchievementType.DungeonTimeOut,              // 副本计时结束（不应该出现，因为可能导致副本直接终止）
                                                                                SubAchievementType.HeroDead_Count,              // 死亡英雄数
                                                                                SubAchievementType.KillEnemyCount,              // 击杀怪物个数
                                                                                SubAchievementType.ProgressRate,                // 进度达到指定百分比
                                                                            });

            _groups.Add(UsageType.StageStarAchievement, new SubAchievementType[]{
                                                                                    SubAchievementType.None,                        // 占位
                                                                                    SubAchievementType.KillMonster_TemplateID_Count,// 击杀怪物个数（指定模板ID）
                                                                                    SubAchievementType.HostPlayerEnterArea_ID,      // 玩家（主角）进入关卡内的指定区域
                                                                                    SubAchievementType.KillMonster_ID,              // 击杀怪物（指定ID）
                                                                                    SubAchievementType.KillMonster_GroupID,         // 击杀怪物（指定组ID）
                                                                                    SubAchievementType.CompleteStageGrade_Type,     // 完成关卡的评价
                                                                                    SubAchievementType.TimeExceed_Length,           // 战斗时间超过指定时间
                                                                                    SubAchievementType.TimeLess_Length,             // 战斗时间小于指定时间
                                                                                    SubAchievementType.HostPlayerDead,              // 玩家（主角）死亡
                                                                                    SubAchievementType.NPCEnterArea_NPCID_AreaID,   // NPC（怪物）进入关卡内的指定区域
                                                                                    SubAchievementType.HeroAlive_Count,             // 活着英雄数
                                                                                    SubAchievementType.HeroDead_Count,              // 死亡英雄数
                                                                                    SubAchievementType.KillEnemyCount,              // 击杀怪物个数
                                                                                    SubAchievementType.ProgressRate,                // 进度达到指定百分比
                                                                                });

            _groups.Add(UsageType.StageMission, new SubAchievementType[]{
                                                                            SubAchievementType.None,                        // 占位
                                                                            SubAchievementType.KillMonster_TemplateID_Count,// 击杀怪物个数（指定模板ID）
                                                                            SubAchievementType.HostPlayerEnterArea_ID,      // 玩家（主角）进入关卡内的指定区域
                                                                            SubAchievementType.KillMonster_ID,              // 击杀怪物（指定ID）
                                                                            SubAchievementType.KillMonster_GroupID,         // 击杀怪物（指定组ID）
                                                                            SubAchievementType.CompleteStageGrade_Type,     // 完成关卡的评价
                                                                            SubAchievementType.TimeExceed_Length,           // 战斗时间超过指定时间
                                                                            SubAchievementType.TimeLess_Length,             // 战斗时间小于指定时间
                                                                            SubAchievementType.HostPlayerDead,              // 玩家（主角）死亡
                                                                            SubAchievementType.NPCEnterArea_NPCID_AreaID,   // NPC（怪物）进入关卡内的指定区域
                                                                            SubAchievementType.KillEnemyCount,              // 击杀怪物个数
                                                                            SubAchievementType.ProgressRate,                // 进度达到指定百分比
                                                                        });
        }

        /// <summary>
        /// Returns the array stored in the table, not a copy, so a caller that writes into it
        /// changes the options for every later caller. A value outside the four declared usages,
        /// such as (UsageType)7, has no key, and the dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        static public SubAchievementType[] GetOptions(UsageType type)
        {
            return _groups[type];
        }
    }
    #endregion


    /// <summary>
    /// usage defaults to StageComplete, and datas starts as an empty array, so Length is 0 until
    /// the data fills it.
    /// </summary>
    [System.Serializable]
    public class StageAchievementTemplate : DisplayInfoTemplate
    {
        public string expression;				 //条件表达式，暂时预留

        public string description = null;				 //描述

        public AchievementUsageType.UsageType usage = AchievementUsageType.UsageType.StageComplete;


        //-----------------内部数据结构-----------------
        public class AchievementData
        {
            /// <summary>
            /// One trigger entry: a sub-achievement kind and two integer parameters.
            /// </summary>
            public SubAchievementType type;
            public int param;		        //参数1
            public int param2;				//参数2

        }
        //-----------------内部记录数-----------------
        public int Length
        {
            // Returns 0 instead of throwing when datas is null; otherwise it returns the array
            // length.
            get
            {
                return datas != null ? datas.Length : 0;
            }
        }

        //-----------------内部数据结构-----------------
        public StageAchievementTemplate.AchievementData[] datas			//触发源
        = new StageAchievementTemplate.AchievementData[0];

    }
    #endregion

    #region DisplayInfoTemplate
    /// <summary>
    /// Abstract base that adds an optional text field and a virtual GetDisplayInfo to a Template.
    /// StageAchievementTemplate and SceneDataTemplate both derive from it.
    /// </summary>
    [System.Serializable]
    public abstract class DisplayInfoTemplate : Template, IDisplayInfoTemplate
    {
        [Optional]
        public string text;
        /// <summary>
        /// Returns text exactly as stored, which is null when the optional field is absent.
        /// Subclasses may override it to produce a different string.
        /// </summary>
        public virtual string GetDisplayInfo()
        {
            return text;
        }
    }
    #endregion

    #region 设置数值
    [System.Serializable]
    public class SettingValue
    {
        /// <summary>
        /// Chooses the label. When use_desc is set, desc_locale is passed through
        /// CALTAVIA.Locale.L; otherwise the integer itself is printed, so value 60 with use_desc
        /// false reads "60".
        /// </summary>
        public string Desc
        {
            get
            {
                if (use_desc)
                    return CALTAVIA.Locale.L(desc_locale);
                else
                    return value.ToString();
            }
        }
        public int value;
        public bool use_desc;
        public string desc_locale;
    }

    [System.Serializable]
    public class SettingData
    {
        /// <summary>
        /// Clamps high indexes to the last entry: with three values, index 1 gives values[1].value
        /// and index 5 gives values[2].value. A null values array yields 0. The fallback expects
        /// values to be non-empty and index to be non-negative, because a negative index passes the
        /// length check and is used directly.
        /// </summary>
        public int GetValue(int index)
        {
            if (values != null && values.Length > index)
                return values[index].value;
            else if (values != null)
                return values[values.Length - 1].value;
            else
                return 0;
        }
        /// <summary>
        /// defaults holds indexes into values, not values themselves. With defaults {2, 0},
        /// defaultIndex 0 reads values[2].value, and defaultIndex 9 is clamped to the last slot and
        /// reads values[0].value. When defaults is null it falls back to values[0], which needs
        /// values to be non-null and non-empty.
        /// </summary>
        public int GetDefault(int defaultIndex)
        {
            if (defaults != null && defaults.Length > defaultIndex)
                return values[defaults[defaultIndex]].value;
            else if (defaults != null)
                return values[defaults[defaults.Length - 1]].value;
            else
                return values[0].value;
        }
        /// <summary>
        /// Same two-step lookup as GetDefault, but through qualitys: qualityIndex picks a slot in
        /// qualitys, clamped to the last slot, and that slot's number then indexes values.
        /// </summary>
        public int GetQuality(int qualityIndex)
        {
            if (qualitys != null && qualitys.Length > qualityIndex)
            {
                return values[qualitys[qualityIndex]].value;
            }
            else if (qualitys != null)
            {
                return values[qualitys[qualitys.Length - 1]].value;
            }
            else
            {
                return values[0].value;
            }
        }

        /// <summary>
        /// The table of selectable entries. The defaults and qualitys arrays below store positions
        /// in this array.
        /// </summary>
        public SettingValue[] values;
        public int[] defaults;
        public int[] qualitys;
    }
    /// <summary>
    /// Adds division_values next to the inherited values table. The lookup methods inherited from
    /// SettingData do not read it.
    /// </summary>
    [System.Serializable]
    public class ResolutionData : SettingData
    {
        public int[] division_values;

    }
    #endregion

    #region 设置常量
    /// <summary>
    /// One SettingData per graphics option, each resolved through its values, defaults and
    /// qualitys. The city player counts are kept separately for iOS and Android.
    /// </summary>
    [XmlTypeAttribute("settingconst")]
    [System.Serializable]
    public class ConfSettingConst
    {
        public ResolutionData resolution;
        public SettingData maxFps;
        public SettingData msaa;
        public SettingData particleQuality;
        public SettingData postProcessorQuality;
        public SettingData cityPlayerCount_iOS;
        public SettingData cityPlayerCount_Android;
        public SettingData shadowQuality;
        public SettingData cityChangePresentCount;
    }
    #endregion

    #region 开发中配置
    /// <summary>
    /// hostPlayerInfos starts as a one-slot array whose single element is null rather than a
    /// HostPlayerInfoConfig instance, until the data replaces it.
    /// </summary>
    [XmlTypeAttribute("devconfig")]
    [System.Serializable]
    public class DevelopmentConfig
    {
        // Fields
        public int hostConfigIndex;

        // Development
        public HostPlayerInfoConfig[] hostPlayerInfos = new HostPlayerInfoConfig[1];
    }
    #endregion

    #region Metadata/Data/Conf/HostPlayerInfoConfig.cs
    #region Metadata/Data/Conf/HostPlayerInfoConfig.cs
    /// <summary>
    /// Per-player development settings. heroID carries a RefID tag naming ConfHero.
    /// </summary>
    [System.Serializable]
    public class HostPlayerInfoConfig
    {
        //
        // Fields
        //
        [RefID(dict = typeof(ConfHero))]
        public int heroID;
        /// <summary>
        /// Career and each appearance style default to 1.
        /// </summary>
        public int Career = 1;

        public int Gender = 1;

        public int FaceStyle = 1;

        public int HairStyle = 1;

        public int ClothStyle = 1;

        /// <summary>
        /// MoneyGold and MoneyDiamond are long because their default 9999999999 is above the int
        /// maximum of 2147483647, while ActionPoint's 9999999 fits in an int.
        /// </summary>
        public long MoneyGold = 9999999999;

        public long MoneyDiamond = 9999999999;

        public int ActionPoint = 9999999;
    }


    #endregion
    #endregion

    #region SceneData
    /// <summary>
    /// Three float distances named high, mid and low. They have no defaults, so each is 0 unless
    /// the data supplies it.
    /// </summary>
    [XmlTypeAttribute("scenedataconst")]
    [System.Serializable]
    public class ConfSceneDataConst
    {
        //
        // Fields
        //
        public float high_distance;

        public float mid_distance;

        public float low_distance;
    }
    #region SceneDataTemplate
    /// <summary>
    /// SceneDataTemplate.mini_map carries a RefID tag that names this type. map_bundle is a
    /// Bundle-tagged string, and the two vectors are named for the bottom-left and top-right
    /// mapping corners.
    /// </summary>
    [System.Serializable]
    public class MiniMapTemplate
    {
        public int id;

        [Bundle]
        public string map_bundle; //小地图资源

        public FFVector3 mapping_bottom_left;

        public FFVector3 mapping_top_right;
    }
    #endregion

    /// <summary>
    /// batching defaults to true, unlike SceneDataTemplate.staticBatching, which starts false.
    /// </summary>
    [System.Serializable]
    public class SceneDecoration
    {
        public string bundle;
        public TransformsMeta transform;
        public bool batching = true;
    }

    /// <summary>
    /// The bundle names and audioSceneName start as empty strings rather than null, and
    /// lightRenders starts as an empty list. decorations and boundary are Optional and stay null
    /// when absent.
    /// </summary>
    [System.Serializable]
    public class SceneDataTemplate : DisplayInfoTemplate
    {
        [Bundle]
        public string bundle = string.Empty;

        [Bundle]
        public string skyBundle = string.Empty;

        [Bundle]
        public string navimesh = string.Empty;

        public TransformsMeta skyTransfrom;

        public bool staticBatching;

        [RefID(dict = typeof(MiniMapTemplate))]
        public int mini_map;

        [Optional]
        public SceneDecoration[] decorations;

        public List<LightRenderMetadata> lightRenders = new List<LightRenderMetadata>();

        [Optional]
        public SceneBoundary boundary = null;

        public string audioSceneName = string.Empty;

        public bool cameraCullingModeEnable = false;
    }

    /// <summary>
    /// The three light sets (character, water and dynamic object) share the same defaults: zero
    /// Euler angles, white colour and intensity 0.5. Fog is on by default with mode Linear, start
    /// 15 and end 30, and FogDensity 0.035 is set alongside those values.
    /// </summary>
    [System.Serializable]
    public class LightRenderMetadata
    {
        [Bundle]
        [Optional]
        public string Lightmap;

        public FFColor CameraBackgroundColor;

        public string Text = string.Empty;

        public FFVector3 CharacterLightEularAngles = FFVector3.zero;

        public FFColor CharacterLightColor = FFColor.white;

        public float CharacterLightIntensity = 0.5f;

        public FFVector3 WaterLightEularAngles = FFVector3.zero;

        public FFColor WaterLightColor = FFColor.white;

        public float WaterLightIntensity = 0.5f;

        public FFVector3 DynamicObjectLightEularAngles = FFVector3.zero;

        public FFColor DynamicObjectLightColor = FFColor.white;

        public float DynamicObjectLightIntensity = 0.5f;

        public bool Fog = true;


        public FFColor FogColor = FFColor.white;

        public UnityFogMode FogModeID = UnityFogMode.Linear;


        public float FogDensity = 0.035f;


        public float LinearFogStart = 15;


        public float LinearFogEnd = 30;

        public FFColor SkyColor = FFColor.gray;

        public FFColor EquatorColor = FFColor.gray;

        public FFColor GroundColor = FFColor.gray;
    }

    /// <summary>
    /// A boundary of a given type, described by a 2D center, a 2D halfSize and a height. None of
    /// the fields has an initializer.
    /// </summary>
    [System.Serializable]
    public class SceneBoundary
    {
        public SceneBoundaryType type;
        public FFVector2 center;
        public FFVector2 halfSize;
        public float height;
    }

    /// <summary>
    /// Identifies a stage object by metaType plus id. Both Equals overloads and GetHashCode use
    /// exactly these two fields, so instances compare and hash by value.
    /// </summary>
    [System.Serializable]
    public class ObjectMeta
    {
        public StageUnitMetadataType metaType;
        public int id;

        /// <summary>
        /// Resets the object to a marker state, metaType Max and id -1, so two cleared instances
        /// compare equal.
        /// </summary>
        public void Clear()
        {
            metaType = StageUnitMetadataType.Max;
            id = -1;
        }

        /// <summary>
        /// Uses as rather than an exact type check, so any ObjectMeta, including a derived one, is
        /// compared field by field. Null or any other type is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ObjectMeta p = obj as ObjectMeta;
            if (p == null)
                return false;

            return this.metaType == p.metaType && this.id == p.id;
        }

        /// <summary>
        /// Typed overload, chosen when the argument's static type is ObjectMeta, which skips the
        /// cast. It gives the same result as the object version.
        /// </summary>
        public bool Equals(ObjectMeta p)
        {
            if (p == null)
                return false;

            return this.metaType == p.metaType && this.id == p.id;
        }

        /// <summary>
        /// XORs the enum's integer value with id: metaType 2 and id 5 give 2 ^ 5 = 7. Equal
        /// instances always share a hash, but different pairs can collide; for example, (3, 4) also
        /// gives 7.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)this.metaType ^ this.id;
        }
    }

    #endregion

}
