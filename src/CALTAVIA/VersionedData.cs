/*
 * Declares the configuration records for a set of timed reward activities, read from XML by
 * XmlSerializer. Each class is one table row: its public fields become child elements, and its
 * XmlTypeAttribute fixes the XML name used for that type. Many rows derive from
 * ConfActivityDetails, while others carry their own activity_id, or an ID field that is also
 * tagged as a ConfActivity reference. Rows link to each other through integer ids whose RefID
 * attribute names the target record type. For example, a joy card deck lists ConfSequence entries
 * that point at flop sequence rows, and a shuffle animation lists fragments that point at control
 * point rows. Apart from field defaults, only a localized button label and a tips lookup run any
 * code.
 */
using System;
using System.Xml.Serialization;
using Anim.Config;
using Metadata;

namespace CALTAVIA
{
    /// <summary>
    /// The XML name comes from TypeName, not from the class name. Renaming the class is therefore
    /// harmless to stored data, but editing the TypeName string changes which elements load into
    /// it. Every field after luhan_type is tagged Optional; main_bonus and luhan_type are not.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunefeature")]
    public class ConfFortuneFeature : ConfActivityDetails
    {
        public ConfBonus main_bonus;
        public LuHanActivityType luhan_type;
        [Optional]
        public int price;
        [Optional]
        public ConfCost[] costs;
        [Optional]
        public int impression;
        [Optional]
        public ConfBonus[] extra_bonus;
        /// <summary>
        /// Tagged as an id of a ConfObtainWay row. When the element is absent, XmlSerializer leaves
        /// the int at 0.
        /// </summary>
        [RefID(dict = typeof(ConfObtainWay))][Optional]
        public int obtain_way_id;
        [Optional]
        public string btn_name;
        [Optional]
        public float x_offset;
        [Optional]
        public float y_offset;
        [Optional]
        public bool is_show_btn;
        [Optional]
        public string extra_des;
    }

    #region 节日活动

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunefestival")]
    public class ConfFortuneFestival : ConfActivityDetails
    {
        /// <summary>
        /// XmlSerializer writes and reads enum values by member name, so renaming a member breaks
        /// existing XML that uses the old name, while reordering members does not.
        /// </summary>
        public enum FestivalType
        {
            FestivalTask,
            FestivalCharge,
            FestivalShop,
        };

        /// <summary>
        /// Has no XmlType attribute, so inside the tabs array its elements are named after the
        /// class itself, "Tab". Renaming the nested class changes the element name expected in the
        /// data.
        /// </summary>
        public class Tab
        {
            public int id;
            [Locale]
            public string name;
            public FestivalType type;
        };

        /// <summary>
        /// Each tab pairs an id with a FestivalType, which selects among task, charge and shop
        /// tabs.
        /// </summary>
        public Tab[] tabs;
        public ConfBonus[] bonuses;
        public int index;
    }
    #endregion

    #region 成长基金
    /// <summary>
    /// Carries its own activity_id field instead of inheriting from ConfActivityDetails, as do the
    /// two grow fund award rows that follow.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunegrowfundconst")]
    public class ConfFortuneGrowFundConst
    {
        public int id;
        public int activity_id;
        public int need_vip;
        public ConfCost cost;
        /// <summary>
        /// Together with randomMaxCount, this forms a pair of bounds on one count; the code here
        /// stores both without checking that the minimum is not above the maximum.
        /// </summary>
        public int randomMinCount;
        public int randomMaxCount;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunegrowfundaward")]
    public class ConfFortuneGrowFundAward
    {   
        public int id;
        public int activity_id;
        public int need_level;
        public ConfBonus[] bonuses;
    }

    /// <summary>
    /// Unlike the other grow fund rows, this one derives from ConfActivityDetails and has no
    /// activity_id field of its own.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunegrowfundfakedata")]
    public class ConfFortuneGrowFundFakeData : ConfActivityDetails
    {
        public int daysFromOpenserver;
        public int fakeBuyNum;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunegrowfundserveraward")]
    public class ConfFortuneGrowFundServerAward
    {
        public int id;
        public int activity_id;
        public int need_person_num;
        public int need_person_level;
        public ConfBonus[] bonuses;
    }
    #endregion

    #region 翻牌活动

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunejoycardconst")]
    public class ConfFortuneJoyCardConst
    {
        /// <summary>
        /// The element name is read from the field name exactly as spelled, so renaming this field
        /// changes which XML element fills it.
        /// </summary>
        public int hardranking_threashold;
        public int normal_freeshuffle_count;
        public int hard_freeshuffle_count;
        public float preview_anim_pause;
        public float preview_anim_interval;
    }

    /// <summary>
    /// Appears inside ConfFortuneJoyCardDeck.sequences. Its XmlType name, "sequence", is the
    /// default element name for each array item.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "sequence")]
    public class ConfSequence
    {
        /// <summary>
        /// Tagged as an id of a ConfFortuneJoyCardFlopSequence row, which holds the list of card
        /// indexes.
        /// </summary>
        [RefID(dict = typeof(ConfFortuneJoyCardFlopSequence))]
        public int sequence_id;
        public int sequence_weight;
    }

    /// <summary>
    /// Links bonuses to flop sequences through the sequences array. Each entry names a sequence id
    /// and a sequence_weight, alongside this deck's own deck_weight.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunejoycarddeck")]
    public class ConfFortuneJoyCardDeck : ConfActivityDetails
    {
        [Optional]
        public bool elite;
        public int deck_weight;
        public ConfBonus[] bonuses;
        public ConfSequence[] sequences;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunejoycardpreviewaward")]
    public class ConfFortuneJoyCardPreviewAward : ConfActivityDetails
    {
        public ConfBonus bonus;
        [Optional]
        public int order;
        [Optional]   
        public bool elite;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunejoycardflopsequence")]
    public class ConfFortuneJoyCardFlopSequence : ConfActivityDetails
    {
        /// <summary>
        /// A plain int array; the indexes are not range-checked here against the length of any
        /// bonuses array.
        /// </summary>
        public int[] cardindexes;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunejoycardflopcost")]
    public class ConfFortuneJoyCardFlopCost
    {
        /// <summary>
        /// Tagged as this table's key. Costs are grouped per id, with an elite flag shared in form
        /// with the deck and preview award rows.
        /// </summary>
        [ID]
        public int id;
        [Optional]
        public bool elite;
        /// <summary>
        /// An array, so it can hold one cost per flop, unlike the single shuffle costs that follow.
        /// </summary>
        public ConfCost[] flopcosts;
        public ConfCost shuffle_cost_item;
        public ConfCost shuffle_cost_cash;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunejoycardpointaward")]
    public class ConfFortuneJoyCardPointAward : ConfActivityDetails
    {
        public int point;
        public ConfBonus[] bonuses;
    }

    /// <summary>
    /// Abstract, so the serializer never builds it directly. The two empty subclasses below differ
    /// only in their XML type names, which lets the normal and hard ranking tables share one field
    /// layout.
    /// </summary>
    public abstract class ConfFortuneJoyCardRankingAward : ConfActivityDetails
    {
        public int min_rank;
        public ConfBonus[] bonuses;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunejoycardnormalrankingaward")]
    public class ConfFortuneJoyCardNormalRankingAward : ConfFortuneJoyCardRankingAward
    {
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunejoycardhardrankingaward")]
    public class ConfFortuneJoyCardHardRankingAward : ConfFortuneJoyCardRankingAward
    {
    }

    /// <summary>
    /// Forms the top of a three-level chain. This row lists ConfAnimFragment entries, each
    /// fragment's animid points at a ConfFortuneJoyCardShuffleControlPoint row, and that row holds
    /// the time and the Vec2 points.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunejoycardshuffleanim")]
    public class ConfFortuneJoyCardShuffleAnim
    {
        [ID]
        public int id;
        public ConfAnimFragment[] animfragments;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "animfragment")]
    public class ConfAnimFragment
    {
        /// <summary>
        /// ShuffleAnimStatus is an enum read by member name, as with the other enums in this file.
        /// </summary>
        public ShuffleAnimStatus status;
        [RefID(dict = typeof(ConfFortuneJoyCardShuffleControlPoint))]
        public int animid;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunejoycardshufflecontrolpoint")]
    public class ConfFortuneJoyCardShuffleControlPoint
    {
        [ID]
        public int id;
        public float time;
        public Vec2[] controlpoints;
    }

    /// <summary>
    /// Named "controlpoint" in XML, which is also the default item element name inside the
    /// controlpoints arrays.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "controlpoint")]
    public class Vec2
    {
        public float x;
        public float y;
    }
    #endregion

    #region 送花活动
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneluhanflower")]
    public class ConfFortuneLuHanFlower
    {
        [ID]
        public int id;
        [Locale]
        public string buttonName;
        [Sprite]
        public string buttonPath;
        /// <summary>
        /// Tagged as an id of a ConfFortuneFeature row, tying each button to one feature record.
        /// </summary>
        [RefID(dict = typeof(ConfFortuneFeature))]
        public int fortune_feature_id;
        [Optional]
        public bool has_effect;

        /// <summary>
        /// Read-only, so XmlSerializer skips it. buttonName holds the raw text read from XML, and
        /// each read passes it through Locale.L rather than caching a result.
        /// </summary>
        public string ButtonName
        {
            get { return Locale.L(buttonName); }
        }
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneluhanfloweraward")]
    public class ConfFortuneLuHanFlowerAward
    {
        public int id;
        public int activity_id;
        /// <summary>
        /// Sets a lower bound on impression. The matching talk table uses the same field name,
        /// min_impression, for its thresholds.
        /// </summary>
        public int min_impression;
        public ConfBonus[] additional_reward;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneluhanflowerstalk")]
    public class ConfFortuneLuHanFlowerTalk
    {
        public int id;
        public int min_impression;
        /// <summary>
        /// Both string arrays carry the Locale tag as whole fields, one attribute per array rather
        /// than one per element.
        /// </summary>
        [Locale]
        public string[] talks;
        [Locale]
        public string[] flower_talks;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneluhanflowerrankingaward")]
    public class ConfFortuneLuHanFlowerRankingAward
    {
        [ID]
        public int id;
        /// <summary>
        /// Ranking bonuses here are bounded by max_rank, whereas the joy card ranking rows use
        /// min_rank instead.
        /// </summary>
        public int max_rank;
        public ConfBonus[] bonuses;
    }
    #endregion

    #region 幸运棋盘活动
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneluckyboardconst")]
    public class ConfFortuneLuckyBoardConst
    {
        /// <summary>
        /// Tagged as a ConfActivity id, so this constant row ties itself to an activity by field
        /// rather than by inheriting ConfActivityDetails.
        /// </summary>
        [RefID(dict = typeof(ConfActivity))]
        public int activityId;
        public int dailyFreeDiceAmount;
        /// <summary>
        /// The element name follows the field name exactly, so renaming either end of this
        /// randomAdvanceMax/randomAdvanceMin pair breaks data that uses the old names.
        /// </summary>
        public int randomAdvanceMax;
        public int randomAdvanceMin;
        public float mysteriousShopDiamondRatio;
        public int eliteRankingListThreshold;
        public int oneShotRollTimes;
        public int gridCount;
        public int normalRankMailId;
        public int eliteRankMailId;
        /// <summary>
        /// Declared as a ConfCost, even though the name ends in ItemId, so the XML must supply a
        /// full cost element here, not a bare number.
        /// </summary>
        public ConfCost controlledDiceItemId;
        public ConfCost refreshLuckyBoardShopItemId;
        public string diceModelPath;
        public float diceScale;
        public int rollOnceSpeed;
        public int rollNTimesSpeed;
        public float afterDiceAnimPause;
        public float diceAnimTime;
        public ConfCost nTimesUIShowCost;
        /// <summary>
        /// The same refreshType and refreshParam pair also appears on
        /// ConfFortuneLuckyBoardFunction.
        /// </summary>
        public LuckyBoardRefreshType refreshType;
        public int refreshParam;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneluckyboardgrid")]
    public class ConfFortuneLuckyBoardGrid : ConfActivityDetails
    {
        /// <summary>
        /// Read by member name from XML. Plain, the first member, is also the value an unset
        /// gridType field holds.
        /// </summary>
        public enum GridType
        {
            Plain,
            Random,
            Double,
            RandomAdvance,
            Function
        }

        public GridType gridType;
        /// <summary>
        /// Every int reference in this class is Optional, and an omitted element leaves the field
        /// at 0.
        /// </summary>
        [Optional][RefID(dict = typeof(ConfDialogue))]
        public int grid_talkId;
        [Optional][RefID(dict = typeof(AnimTemplate))]
        public int grid_animId;
        [Optional]
        public string grid_tip;
        [Optional]
        public ConfBonus bonus;
        [Optional]
        public ConfLuckyBoardBonus specialBonus;
        [Optional][RefID(dict = typeof(ConfDialogue))]
        public int bonus_talkId;
        [Optional][RefID(dict = typeof(AnimTemplate))]
        public int bonus_animId;
        [Optional]
        public string bonus_tip;
        /// <summary>
        /// Tagged as an id of a ConfLuckyBoardGridBonusChangeSituation row; bonus_change and the
        /// fields after it describe the replacement bonus.
        /// </summary>
        [Optional][RefID(dict = typeof(ConfLuckyBoardGridBonusChangeSituation))]
        public int bonus_change_situation_id;
        [Optional]
        public ConfBonus bonus_change;
        [Optional]
        public int bonus_change_extra_score;
        [Optional][RefID(dict = typeof(ConfDialogue))]
        public int bonus_change_talkId;
        [Optional][RefID(dict = typeof(AnimTemplate))]
        public int bonus_change_animId;
        [Optional]
        public string bonus_change_tip;
        [Optional]
        public GridChangeSituation[] gridChangeSituations;

        /// <summary>
        /// A nested class that lists the ways a grid can turn into another grid. Each entry names a
        /// situation row and a target grid.
        /// </summary>
        [Serializable]
        public class GridChangeSituation
        {
            [RefID(dict = typeof(ConfLuckyBoardGridChangeSituation))]
            public int situation_id;
            /// <summary>
            /// Points back into the same grid table, so one grid row can name another grid row as
            /// its target.
            /// </summary>
            [RefID(dict = typeof(ConfFortuneLuckyBoardGrid))]
            public int target_grid;
            [Optional]
            public bool use_change_effect;
            [Optional]
            public string change_effect;
        }
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "luckyboardgridbonuschangesituation")]
    public class ConfLuckyBoardGridBonusChangeSituation
    {
        /// <summary>
        /// Tagged as the key that bonus_change_situation_id refers to. The meaning of the two
        /// parameters depends on changeType.
        /// </summary>
        [ID]
        public int id;
        public LuckyBoardGridBonusChangeType changeType;
        [Optional]
        public int changeParam1;
        [Optional]
        public int changeParam2;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "luckyboardgridchangesituation")]
    public class ConfLuckyBoardGridChangeSituation
    {
        [ID]
        public int id;
        public LuckyBoardGridChangeType changeType;
        [Optional]
        public int changeParam1;
        [Optional]
        public int changeParam2;
        [Optional][RefID(dict = typeof(ConfDialogue))]
        public int talkId;
        [Optional][RefID(dict = typeof(AnimTemplate))]
        public int animId;
        [Optional]
        public string tip;
    }

    /// <summary>
    /// Used by the Optional specialBonus field of a grid. Within this record, specialIcon and
    /// quality are Optional, but framePath is not.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "luckyboardbonus")]
    public class ConfLuckyBoardBonus
    {
        [Sprite][Optional]
        public string specialIcon;
        [Sprite]
        public string framePath;
        [Optional]
        public int quality;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneluckyboardlapreward")]
    public class ConfFortuneLuckyBoardLapReward : ConfActivityDetails
    {
        public int lapCount;
        public ConfBonus[] bonuses;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneluckyboardfunction")]
    public class ConfFortuneLuckyBoardFunction
    {
        /// <summary>
        /// Carries both the ID and RefID tags, so this table's key is itself tagged as a
        /// ConfActivity id.
        /// </summary>
        [ID][RefID(dict = typeof(ConfActivity))]
        public int id;
        public string grid_view_type;
        public int grid_count;
        /// <summary>
        /// Each disable_ flag is Optional, and an omitted element leaves it false.
        /// </summary>
        [Optional]
        public bool disable_change_card;
        [Optional]
        public bool disable_shop;
        [Optional]
        public bool disable_ranking_list;
        [Optional]
        public bool disable_lap_reward;
        [Optional][Sprite]
        public string activity_bg;
        public LuckyBoardRefreshType refreshType;
        public int refreshParam;
        public ConfCost uiShowCost;
    }

    /// <summary>
    /// Abstract base class shared by the normal and elite board ranking tables, which add nothing
    /// but their XML type names.
    /// </summary>
    public abstract class ConfLuckyBoardRankingList : ConfActivityDetails
    {
        public int rankThreshold;
        public ConfBonus[] bonuses;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "luckyboardnormalrankinglist")]
    public class ConfLuckyBoardNormalRankingList : ConfLuckyBoardRankingList
    {
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "luckyboardeliterankinglist")]
    public class ConfLuckyBoardEliteRankingList : ConfLuckyBoardRankingList
    {
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneluckyboarddiceamountcost")]
    public class ConfFortuneLuckyBoardDiceAmountCost : ConfActivityDetails
    {
        /// <summary>
        /// Pairs a count bound with a cost; nothing in this class checks the order of these rows.
        /// </summary>
        public int upperBoundCount;
        public ConfCost cost;
    }
    #endregion

    #region 豪华签到活动
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneluxurysignin")]
    public class ConfFortuneLuxurySignIn : ConfActivityDetails
    {
        /// <summary>
        /// Nested without an XmlType, so each item in bonus_infos is read from an element named
        /// "BonusInfo".
        /// </summary>
        public class BonusInfo
        {
            public int weight;
            public ConfBonus[] bonuses;
        }

        public int level;
        /// <summary>
        /// Tagged with the Currency attribute.
        /// </summary>
        [Currency]
        public int charge_amount;
        public BonusInfo[] bonus_infos;
    }
    #endregion

    #region 周一领福利 monday_home
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunemondayhome")]
    public class ConfFortuneMondayHome
    {
        [ID]
        public int id;
        public int activityId;
        public ConfBonus[] award;
        /// <summary>
        /// XmlSerializer reads a DateTime from xs:dateTime text, so the stored value must use that
        /// format.
        /// </summary>
        public DateTime awardtime;
    }
    #endregion

    #region 月卡签到活动
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunemonthlysignin")]
    public class ConfFortuneMonthlySignIn : ConfActivityDetails
    {
        /// <summary>
        /// Nested without an XmlType, so array items use the element name "DailyBonus".
        /// </summary>
        public class DailyBonus
        {
            public ConfBonus bonus;
            /// <summary>
            /// Stored next to the is_double_bonus flag; this class does not combine the two values.
            /// </summary>
            public int double_need_vip_level;
            public bool is_double_bonus;
        };

        public DailyBonus[] daily_bonuses;
    }
    #endregion

    #region 推广活动
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunepromotiontask")]
    public class ConfFortunePromotionTask : ConfActivityDetails
    {

        [Optional]
        public int completeTimes;
        [Locale]
        public string description;
        /// <summary>
        /// A single PromotionTask whose key and value are read together with conditionType.
        /// </summary>
        public PromotionTask task;
        public ConfBonus[] bonuses;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "promotiontask")]
    public class PromotionTask
    {
        public PromotionTaskCondition conditionType;
        public int key;
        public int value;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunepromotionbox")]
    public class ConfFortunePromotionBox : ConfActivityDetails
    {
        public int pointRequired;
        public ConfBonus[] bonuses;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunepromotionconst")]
    public class ConfFortunePromotionConst
    {
        [Sprite]
        public string fullBox;
        [Sprite]
        public string emptyBox;
        public string shareBg;

        /// <summary>
        /// The binding and charge settings come in matched first-layer and second-layer pairs, as
        /// ints for binding points and floats for charge-to-point ratios.
        /// </summary>
        public int bindPointFirstLayer;
        public int bindPointSecondLayer;
        public float chargeToPointFirstLayer;
        public float chargeToPointSecondLayer;
    }
    #endregion
        
    #region 点赞活动

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunestarpraiseconst")]
    public class ConfFortuneStarPraiseConst
    {
        public ConfBonus[] praise_reward;
    }
    #endregion

    #region 问卷调查活动

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunequestionnaire")]
    public class ConfFortuneQuestionnaire : ConfActivityDetails
    {
        /// <summary>
        /// The element name is the uppercase field name "URL", and XML names are case sensitive.
        /// </summary>
        public string URL;
    }
    #endregion
    
    #region 悬浮球活动提示
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunetipsconst")]
    public class ConfFortuneTipsConst
    {
        /// <summary>
        /// Nested without an XmlType, so array items use the element name "Tips".
        /// </summary>
        public class Tips
        {
            public int activity_id;
            public string texture;
            public int priority;
            public int textureHeight;
        }
        public int max_count;
        public Tips[] tips;
        
        /// <summary>
        /// Scans tips in array order and returns the first entry whose activity_id equals id, or
        /// null if none matches, which includes an empty array. For example, with activity ids [3,
        /// 7, 7] and id 7, the entry at index 1 is returned and the later duplicate is never
        /// reached.
        /// </summary>
        public Tips GetTipsById(int id)
        {
            for (int i = 0; i < tips.Length; ++i)
            {
                if (tips[i].activity_id == id)
                    return tips[i];
            }
            
            return null;
        }
    }

    #endregion

    #region 第二次登陆活动
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunesecondloginaward")]
    public class ConfFortuneSecondLoginAward : ConfActivityDetails
    {
        /// <summary>
        /// Holds an offset of the SerializableTimeSpan type rather than a fixed date.
        /// </summary>
        public SerializableTimeSpan relative_begin_time;
        public string main_town_icon;
        public string award_desc;
        public ConfBonus[] bonuses;
    }
    #endregion

    #region 开服活动
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneserveropenbox")]
    public class ConfFortuneServerOpenBox : ConfActivityDetails
    {
        public int record_count;
        public ConfBonus[] bonuses;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneserveropenrecord")]
    public class ConfFortuneServerOpenRecord : ConfActivityDetails
    {
        public int tab_index;
        public ServerOpenTabType tab_type;
        public ObjectiveCondition recordCondition;
        public ConfBonus[] bonuses;
        [Optional]
        public ConfCost cost;
        [Optional]
        public ConfPathFind path_find;
        [Optional]
        public int buy_limit;
        [Optional]
        public int cost_without_discount;
        [Optional]
        public bool server_backup_when_complete;
        [Locale][Optional]
        public string desc;
        [Locale][Optional]
        public string customize_description;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneserveropentable")]
    public class ConfFortuneServerOpenTable : ConfActivityDetails
    {
        public SerializableTimeSpan relative_start_time;
        public SerializableTimeSpan relative_end_time;
        /// <summary>
        /// Each id is tagged as pointing at a ConfFortuneServerOpenRecord row. The separate
        /// tab_names array is a plain string array, not tied to the records by any code here.
        /// </summary>
        [RefID(dict = typeof(ConfFortuneServerOpenRecord))]
        public int[] records;
        public string[] tab_names;
    }
    #endregion

    #region 世界boss活动
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneworldboss")]
    public class ConfFortuneWorldBoss : ConfActivityDetails
    {
        /// <summary>
        /// Three references to different tables: a MonsterTemplate, a ConfDungeon and a ConfHero.
        /// </summary>
        [RefID(dict = typeof(MonsterTemplate))]
        public int boss_id;
        [Locale]
        public string boss_name;
        [RefID(dict = typeof(ConfDungeon))]
        public int dungeon_id;
        [RefID(dict = typeof(ConfHero))]
        public int model_id;
    }
    #endregion
    
    #region 节日狂欢宝箱

    /// <summary>
    /// Has no Serializable attribute, which XmlSerializer does not need. Its key is also tagged as
    /// a ConfActivity id.
    /// </summary>
    [XmlTypeAttribute(TypeName = "fortunefestivalhappyconst")]
    public class ConfFortuneFestivalHappyConst
    {
        [ID][RefID(dict = typeof(ConfActivity))]
        public int id;
        [Sprite]
        public string boxTakenSprite;
        [Sprite]
        public string boxAvailableSprite;
        [Sprite]
        public string boxNormalSprite;
        [Sprite]
        public string gainAwardSprite;
        [Sprite]
        public string goToTargetSprite;
        /// <summary>
        /// Sizes a visible window of boxes; distance_per_scroll and animTime are stored next to it
        /// as floats.
        /// </summary>
        public int visible_box_count;
        public float distance_per_scroll;
        public float animTime;
        public float[] sliderScales;
    }
    #endregion

    #region 新手礼包
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunenewbiegiftconst")]
    public class ConfFortuneNewbieGiftConst
    {
        public ConfBonus[] bonuses;
    }
    #endregion
    
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunetripledungeon")]
    public class ConfFortuneTripleDungeon : ConfActivityDetails
    {
        public enum TripleDungeonType
        {
            Weekend1,
            SpringFestival,
        }

        /// <summary>
        /// Starts at 1, so the default value 0 of an unset field matches neither named member.
        /// </summary>
        public enum UIListType
        {
            Normal = 1,
            Special = 2,
        }

        public TripleDungeonType type;
        [Optional][Locale]
        public string name;
        [Optional][Bundle]
        public string name_sprite;
        [Optional]
        public string background_texture;
        [Optional][Sprite(ignorEmpty = true)]
        public string icon;
        public int challenge_count;
        /// <summary>
        /// Each element is a ConfTripleDungeon, named "tripledungeon" in XML, that names a dungeon,
        /// a difficulty and the progress it provides.
        /// </summary>
        public ConfTripleDungeon[] tripledungeons;
        /// <summary>
        /// Stored next to the per-dungeon provide_progress values; this class does not compare
        /// them.
        /// </summary>
        public int unlock_require_progress;
        public SerializableTimeSpan progress_protect_duration;
        public UIListType listType;
        public int closeness_id;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "tripledungeon")]
    public class ConfTripleDungeon
    {
        public enum Difficulty
        {
            Easy,
            Normal,
            Hard
        }

        [RefID(dict = typeof(ConfDungeon))]
        public int dungeon_id;
        public Difficulty difficulty;
        public int provide_progress;
        public int flop_id;
    }

    #region 礼包码
    [Serializable]
    [XmlTypeAttribute(TypeName = "giftcode")]
    public class ConfGiftCode
    {
        /// <summary>
        /// The key of this table is minor_id, and ConfTencentVIPGift.gift_id refers to it.
        /// </summary>
        [ID]
        public int minor_id;
        public GiftCodeType type;
        public int quality;
        public ConfBonus[] bonuses;
    }
    #endregion
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunefestivaltask")]
    public class ConfFortuneFestivalTask : ConfActivityDetails
    {
        /// <summary>
        /// Nested without an XmlType, so array items use the element name "FestivalTask".
        /// </summary>
        public class FestivalTask
        {
            public int tab_id;
            public int[] task_ids;
        }

        public FestivalTask[] festival_tasks;
    }

    #region 签到奖励

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunesigninaward")]
    public class ConfFortuneSignInAward : ConfActivityDetails
    {
        public int round;
        public ConfBonus[] bonuses;
        [Locale]
        public string inspiration_word;
        [Locale]
        public string hero_description;
        public ConfFortuneSignInHeroModelParam[] modelparas;
    }

    /// <summary>
    /// Neither Serializable nor XmlType is set, so array items in modelparas are read from elements
    /// named after this class.
    /// </summary>
    public class ConfFortuneSignInHeroModelParam
    {
        public Vector3 rendertotexture_scale;
        public Vector3 rendertotexture_position;
        public Vector3 demohero_rotation;
        public float texture_camera_fov;
    }

    #endregion

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunefestivaltaskinfo")]
    public class ConfFortuneFestivalTaskInfo
    {
        [ID]
        public int id;
        /// <summary>
        /// Uses ObjectiveCondition, the same field type as the happy record and server-open record
        /// rows.
        /// </summary>
        public ObjectiveCondition record_condition;
        [Sprite]
        public string icon;
        [Locale]
        public string name;
        [Locale][Optional]
        public string des;
        public ConfBonus[] bonuses;
        [Optional]
        public ConfPathFind path_find;
        [Optional]
        public bool server_backup_when_complete;
        public TaskRefreshType refresh_type;
    }

    #region 节日狂欢
    /// <summary>
    /// Its fields follow ConfFortuneServerOpenRecord, with an added happy_point field.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunefestivalhappyrecord")]
    public class ConfFortuneFestivalHappyRecord : ConfActivityDetails
    {
        public int tab_index;
        public FestivalHappyTabType tab_type;
        public ObjectiveCondition recordCondition;
        public ConfBonus[] bonuses;
        public int happy_point;
        [Optional]
        public ConfCost cost;
        [Optional]
        public ConfPathFind path_find;
        [Optional]
        public int buy_limit;
        [Optional]
        public int cost_without_discount;
        [Optional]
        public bool server_backup_when_complete;
        [Locale][Optional]
        public string desc;
        [Locale][Optional]
        public string customize_description = null;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunefestivalhappytable")]
    public class ConfFortuneFestivalHappyTable : ConfActivityDetails
    {
        public SerializableTimeSpan relative_start_time;
        public SerializableTimeSpan relative_end_time;
        [Locale]
        public string table_name;
        /// <summary>
        /// Each id is tagged as pointing at a ConfFortuneFestivalHappyRecord row.
        /// </summary>
        [RefID(dict = typeof(ConfFortuneFestivalHappyRecord))]
        public int[] records;
        public string[] tab_names = null;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunefestivalhappybox")]
    public class ConfFortuneFestivalHappyBox : ConfActivityDetails
    {
        public int record_count;
        public ConfBonus[] bonuses;
    }
    #endregion

    /// <summary>
    /// XmlSerializer builds rows with the parameterless constructor before reading elements, so
    /// these initializers survive only for elements missing from the XML. For example, a row
    /// without durative_day keeps 7, and a row without rebate_ratio keeps 0.05.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunerebatedurative")]
    public class ConfFortuneRebateDurative : ConfActivityDetails
    {
        public float rebate_ratio = 0.05f;
        public int durative_day = 7;
        /// <summary>
        /// Each instance gets its own ConfBonus. If the XML has a rebate_bonus element, the
        /// serializer assigns a new object in its place.
        /// </summary>
        public ConfBonus rebate_bonus = new ConfBonus
        {
            bonus_id = 0,
            bonus_type = EGoodsType.GOODS_CASH,
            bonus_count = 0,
        };
    }
    
    #region 在线领奖活动
    [Serializable]
    [XmlTypeAttribute(TypeName = "onlineaward")]
    public class ConfFortuneOnlineAward : ConfActivityDetails
    {
        public int min_level;
        /// <summary>
        /// Each item pairs a bonus with an int weight and is read from an element named
        /// "awardweight".
        /// </summary>
        public ConfFortuneOnlineAwardWeight[] awards;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "awardweight")]
    public class ConfFortuneOnlineAwardWeight
    {
        public ConfBonus bonus;
        public int weight;
    }

    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneonlineawardconst")]
    public class ConfFortuneOnlineAwardConst
    {
        /// <summary>
        /// Carries both the ID and RefID tags, so this table's key is tagged as a ConfActivity id.
        /// </summary>
        [ID][RefID(dict = typeof(ConfActivity))]
        public int id;
        public int count;
        [Optional]
        public ConfCost cost;
        /// <summary>
        /// Holds an array of time spans rather than one interval.
        /// </summary>
        public SerializableTimeSpan[] lottery_elapse;

        [Optional][Sprite]
        public string background = null;
    }
    #endregion

    #region 排行榜奖励
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunerankinglistaward")]
    public class ConfFortuneRankingListAward : ConfActivityDetails
    {
        public int mailId;
        public RankingType type;
        public ConfFortuneRankingListInterval interval;
    }

    /// <summary>
    /// Mixed-case TypeName; XML names are case sensitive, so the data must match
    /// "fortunerankinglistawardInterval" exactly.
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunerankinglistawardInterval")]
    public class ConfFortuneRankingListInterval
    {
        /// <summary>
        /// The element name follows the field name as spelled, "threshould", so renaming the field
        /// breaks existing data.
        /// </summary>
        public int threshould;
        public ConfBonus[] bonuses;
    }
    #endregion
    
    #region 单笔充值返利活动
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunesinglechargereturn")]
    public class ConfFortuneSingleChargeReturn : ConfActivityDetails
    {
        public int chargeCommodityId;
        public int maxCount;
        public ConfBonus[] bonuses;
    }
    #endregion
    
    #region 体力领取
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortunespirittake")]
    public class ConfFortuneSpiritTake : ConfActivityDetails
    {
        public SerializableTimeSpan time_begin;
        public SerializableTimeSpan time_end;
        public int spirit;
        public ConfBonus extra_award;
        /// <summary>
        /// Stored as an int next to extra_award; this class does not define its scale.
        /// </summary>
        public int extra_probability;
        /// <summary>
        /// The three word arrays are plain strings without the Locale tag, unlike the tagged text
        /// fields elsewhere in this file.
        /// </summary>
        public string[] words_untaken;
        public string[] words_taken;
        public string[] words_time_unreached;
    }
    #endregion

    #region 腾讯VIP礼包
    [Serializable]
    [XmlTypeAttribute(TypeName = "tencentvipgift")]
    public class ConfTencentVIPGift
    {
        [ID]
        public int id;
        [Locale]
        public string title;
        /// <summary>
        /// Tagged as an id of a ConfGiftCode row, matching that table's minor_id key.
        /// </summary>
        [RefID(dict = typeof(ConfGiftCode))]
        public int gift_id;
        [Optional]
        public int priority;
    }
    #endregion
    
    #region 分享奖励
    [Serializable]
    [XmlTypeAttribute(TypeName = "fortuneshare")]
    public class ConfFortuneShare : ConfActivityDetails
    {
        [Locale]
        public string topInfo;
        /// <summary>
        /// Tagged Bundle with ignorEmpty set to false, while ConfFortuneTripleDungeon.icon uses
        /// Sprite with ignorEmpty set to true.
        /// </summary>
        [Bundle(ignorEmpty = false)]
        public string shareBg;
        [Locale][Optional]
        public string dialogInfo;
        public ConfBonus bonus;
    }
    #endregion
}
