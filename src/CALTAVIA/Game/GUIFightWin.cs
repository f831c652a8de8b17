/*
 * Builds the end-of-dungeon result screen: it gathers the rewards recorded for the previous
 * dungeon, plays a timed result intro, animates the experience bar across any level-ups, then
 * lists item awards and offers exit, fight-again and statistics buttons. OnShow snapshots role
 * data from before and after the fight in InitData and sorts the reward dictionary into summed
 * experience and coin, surprise bonuses, a flop award and the awards shown in awardList. After
 * that, _OnLateUpdate drives the PageStatus machine from WinAnim through WinAnimFinish, ExpAnim
 * and ExpAnimFinish to Finished. ShowExpAnimation and OnExpFull call each other once per bar
 * segment. Leaving goes through ExitPage, and OnHide records the exit choice and leaves the battle
 * after the post-battle animation and movie.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Client.Character;

namespace CALTAVIA.Game
{
    public class GUIFightWin : GUIWindow
    {
        /// <summary>
        /// One row of awardList; item stays null for awards that are not items, heroes or titles,
        /// and multiple starts at 1 until CalcualteDroppedMultiple raises it.
        /// </summary>
        public class AwardData
        {
            /// <summary>
            /// Sort key for gainAward, ordered by descending enum value, and the gate that keeps
            /// FirstPassDrop awards at multiple 1.
            /// </summary>
            public DungeonFinishAwardType dungeon_award_type;
            public EGoodsType type;
            public DataItem item;
            public int value;
            public float multiple = 1;
        }

        /// <summary>
        /// FightWin is copied from DataRun when the command is built, so it holds the result
        /// recorded at that moment rather than at show time.
        /// </summary>
        public class Cmd : CmdBase
        {
            public readonly bool FightWin;
            public readonly Anim.Config.AnimTemplate template;
            /// <summary>
            /// Reset to false on every OnShow and set true after the statistics window is first
            /// opened, so later opens pass true to GUIFightStatistics.
            /// </summary>
            public bool HasShowDamage = false;
            public Cmd(Anim.Config.AnimTemplate template, string parameter)
                : base(CmdID.CmdFightWin)
            {
                FightWin = Singleton<DataRun>.Instance.dungeons.preDungeonWin;
                this.template = template;
            }
        }

        /// <summary>
        /// The command this window was shown with, read back through GetCmd on each access.
        /// </summary>
        public Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        #region Component
        public Animation resultAnim;

        public GameObject goWinLabel;
        public GameObject goFinishLable;
        public GameObject goPanel;

        public UILabel lblGainExp;

        public UISlider sldExp;

        public UILabel lbExpVal;

        public UILabel lblLevel;

        public CALTAVIA.Unity.UIList awardList;

        public Collider btnExit;

        public GameObject goSmallStarRoot;

        public GameObject[] goStars;
        public Transform[] stars;
        public GameObject[] smallStars;
        public Color starCompleteColor;
        public Color starFailedColor;

        public UILabel[] starAchievementDescs;

        public GameObject dropObj;

        public UILabel roleName;

        public Collider btnFightAgain;
        public Collider btnSkipExpAnim;

        public GameObject fightWinShow;
        public GameObject fightLoseShow;
        public GameObject topShow;

        public GameObject winStarParent;

        public UILabel dungeonName;

        public GameObject btnStatistics; //click=showStat

        public UILabel specailDescLabel;

        public UIGrid btnGrid;

        public UIGrid gainLabelGrid;
        public GameObject goGainLabel;
        #endregion

        // 本地玩家获得的奖励
        private List<AwardData> gainAward = new List<AwardData>();

        /// <summary>
        /// States in the order the page passes through them; _OnLateUpdate acts on WinAnim,
        /// WinAnimFinish and ExpAnimFinish, while ExpAnim waits for animation callbacks.
        /// </summary>
        private enum PageStatus
        {
            WinAnim,
            WinAnimFinish,
            ExpAnim,
            ExpAnimFinish,
            Finished
        }

        private PageStatus status; // 副本结算界面当前状态

        /// <summary>
        /// Counts up by Time.deltaTime while the status is WinAnim; its limit is set in OnShow and
        /// may be replaced in ShowAnimation.
        /// </summary>
        Unique.Counter animTimer = new Unique.Counter(0);
        
        /// <summary>
        /// Set to null on each show and created only when a bar segment lasts at least 0.1 s;
        /// OnClickSkipExp and OnHide act on it only when it is not null.
        /// </summary>
        private PropertyAnimation expAnimation;
        /// <summary>
        /// Rebuilt in every InitData from the hidden goGainLabel template and released in
        /// OnBeforeDestroy.
        /// </summary>
        private GameObjectPool gainLabelPool;
        /// <summary>
        /// Sum of GOODS_EXP bonuses; when there are none, SortCaptures falls back to newExp minus
        /// oldExp.
        /// </summary>
        int gainExp = 0;
        int gainCoin = 0;
        /// <summary>
        /// Fraction of the level's required exp, e.g. 150 of 600 gives 0.25; it is only assigned
        /// when the level config exists.
        /// </summary>
        float oldExpRate;
        float newExpRate;

        /// <summary>
        /// Number of bar fills still to play; starts at newLevel minus oldLevel and OnExpFull
        /// lowers it by one per segment, ending at -1.
        /// </summary>
        int levelDif;

        int oldLevel;
        long oldExp;
        int newLevel;
        long newExp;

        int oldSpirit;
        int newSpirit;

        int oldStamina;
        int newStamina;

        /// <summary>
        /// Filled only when the Flop reward entry holds exactly one bonus; ExitPage then shows the
        /// flop card before finishing.
        /// </summary>
        ConfBonus flopAward = null;

        /// <summary>
        /// Only cash and the configured hero fragment item from FirstPassSupriseDrop land here;
        /// ShowSpecialDropItem opens their page when it is not empty.
        /// </summary>
        List<ConfBonus> firstPassSupriseBonuses = new List<ConfBonus>();

        // 进入下一个副本还是返回
        DungeonExitOperator exitOperator;

        // last battle result is win?
        bool lastDungeonWin = false;

        protected override void OnInit()
        {
        }

        /// <summary>
        /// Resets per-show state and must run before ShowExp and ShowGainLabel, which read these
        /// values. Old values come from the fight core's DataBeforeFight snapshot, new ones from
        /// the current role.
        /// </summary>
        private void InitData()
        {
            flopAward = null;
            gainExp = 0;
            gainCoin = 0;

            firstPassSupriseBonuses.Clear();
            gainAward.Clear();

            // Clones are parented under gainLabelGrid by OnCloneLabel, and the template itself is
            // hidden so only clones appear.
            gainLabelPool = new GameObjectPool(goGainLabel);
            goGainLabel.SetActiveEx(false);
            gainLabelPool.OnClone += OnCloneLabel;

            oldLevel = Bean<CALTAVIA.Fight.UnityFightMan>.Instance.Core.DataBeforeFight.HostPlayerLevel;
            oldExp = Bean<CALTAVIA.Fight.UnityFightMan>.Instance.Core.DataBeforeFight.HostPlayerExp;

            // 记录经验
            ConfRoleLevelExp oldLevelDef = Config.Get<ConfRoleLevelExp>(oldLevel);
            // With no config for the level, oldExpRate keeps the value from the previous show, or
            // 0 on the first.
            if (oldLevelDef != null)
                oldExpRate = (float)oldExp / oldLevelDef.exp;


            oldSpirit = Bean<CALTAVIA.Fight.UnityFightMan>.Instance.Core.DataBeforeFight.HostPlayerSpirit;
            oldStamina = Bean<CALTAVIA.Fight.UnityFightMan>.Instance.Core.DataBeforeFight.HostPlayerStamina;

            // The new level is read from DataRun's role while exp, spirit and stamina come from
            // RoleMan's role.
            newLevel = Singleton<DataRun>.Instance.role.level;
            newExp = Bean<RoleMan>.Instance.GetRole().exp;

            newSpirit = Bean<RoleMan>.Instance.GetRole().spirit;
            newStamina = Bean<RoleMan>.Instance.GetRole().stamina;

            // For example, old level 10 and new level 12 give 2, meaning two bar fills before the
            // final partial segment.
            levelDif = newLevel - oldLevel;

            ConfRoleLevelExp newLevelDef = Config.Get<ConfRoleLevelExp>(newLevel);
            // Example: 300 exp toward a level needing 1000 gives 0.3, the end point of the last
            // bar segment.
            if (newLevelDef != null)
                newExpRate = (float)newExp / (float)newLevelDef.exp;

            // Must run after oldExp and newExp are set, because its exp fallback subtracts them.
            SortCaptures();
        }

        /// <summary>
        /// Walks every reward-type entry of the previous dungeon's reward dictionary and routes
        /// each bonus: Flop to flopAward, ignored types skipped, first-pass surprise to its own
        /// list, exp and money into totals, and the rest into gainAward.
        /// </summary>
        void SortCaptures()
        {
            var enumeror = Singleton<DataRun>.Instance.dungeons.preDungeonRewardDic.GetEnumerator();
            while (enumeror.MoveNext())
            {

                var key = enumeror.Current.Key;

                // The flop bonus never goes into gainAward; any count other than one leaves
                // flopAward null.
                if (key == DungeonFinishAwardType.Flop)
                {
                    if (enumeror.Current.Value.Count == 1)
                    {
                        flopAward = enumeror.Current.Value[0];
                    }
                    continue;
                }
                // LoseReturn and TowerChest entries are skipped whole.
                if (CheckIsIgnoreDungeonFinishAwardType(key))
                {
                    continue;
                }
                for (int i = 0; i < enumeror.Current.Value.Count; i++)
                {
                    ConfBonus bonus = enumeror.Current.Value[i];
                    // Bonuses of this key that are neither cash nor the configured fragment are
                    // dropped, not listed.
                    if (key == DungeonFinishAwardType.FirstPassSupriseDrop)
                    {
                        if (bonus.bonus_type == EGoodsType.GOODS_CASH
                            || (bonus.bonus_type == EGoodsType.GOODS_ITEM && bonus.bonus_id == Config.fight.reward.heroQuinnFragmentItemId))
                        {
                            firstPassSupriseBonuses.Add(bonus);
                        }
                        continue;
                    }
                    // Tower points, stamina and spirit are not listed; stamina and spirit reach
                    // the player through the level-up info in OnExpFull.
                    if (bonus.bonus_type == EGoodsType.GOODS_TOWER_POINT
                        || bonus.bonus_type == EGoodsType.GOODS_STAMINA
                        || bonus.bonus_type == EGoodsType.GOODS_SPIRIT)
                    {
                        continue;
                    }

                    // Exp and money only feed the gain labels, not awardList.
                    if (bonus.bonus_type == EGoodsType.GOODS_EXP)
                    {
                        gainExp += bonus.bonus_count;
                    }
                    else if (bonus.bonus_type == EGoodsType.GOODS_MONEY)
                    {
                        gainCoin += bonus.bonus_count;
                    }
                    else if (bonus.bonus_type == EGoodsType.GOODS_ITEM || bonus.bonus_type == EGoodsType.GOODS_HERO)
                    {
                        // Items and heroes carry a DataItem holding the bonus id and count so the
                        // list can show what was won.
                        AwardData award = new AwardData();
                        award.dungeon_award_type = key;
                        award.type = bonus.bonus_type;
                        award.value = bonus.bonus_count;
                        award.item = new DataItem() { count = bonus.bonus_count, id = bonus.bonus_id };
                        CalcualteDroppedMultiple(award);
                        gainAward.Add(award);
                    }
                    else if (bonus.bonus_type == EGoodsType.GOODS_TITLE)
                    {
                        AwardData title = new AwardData();
                        title.dungeon_award_type = key;
                        title.type = bonus.bonus_type;
                        title.value = bonus.bonus_count;
                        title.item = new DataItem() { count = bonus.bonus_count, id = bonus.bonus_id };
                        CalcualteDroppedMultiple(title);
                        gainAward.Add(title);
                    }
                    else
                    {
                        // Other goods get no DataItem, so CalcualteDroppedMultiple matches them
                        // with item id 0.
                        AwardData award = new AwardData();
                        award.dungeon_award_type = key;
                        award.type = bonus.bonus_type;
                        award.value = bonus.bonus_count;
                        CalcualteDroppedMultiple(award);
                        gainAward.Add(award);
                    }

                }
            }

            // Higher award types come first; List.Sort is not stable, so awards with the same type
            // may come out in any order.
            gainAward.Sort((l, r) => { return (int)r.dungeon_award_type - (int)l.dungeon_award_type; });

            // Example: oldExp 1200 and newExp 1500 with no GOODS_EXP bonus give 300.
            if (gainExp == 0)
            {
                gainExp = (int)(newExp - oldExp);
            }
        }

        /// <summary>
        /// Sets award.multiple: FirstPassDrop always stays 1, a double-award event can make it 2,
        /// and in an endless challenge a matching extra bonus can replace that value.
        /// </summary>
        private void CalcualteDroppedMultiple(AwardData award)
        {
            if (award.dungeon_award_type == DungeonFinishAwardType.FirstPassDrop)
                return;
            DataDungeon preDungeonRef = Singleton<DataRun>.Instance.dungeons.preDungeon;
            if (preDungeonRef != null)
            {
                // Awards without a DataItem are checked with id 0.
                var item_id = award.item != null ? award.item.id : 0;
                // The double-award kind depends on the previous dungeon's play type and id.
                ConfFortuneDoubleAward.DoubleAwardType awardType = DoubleAwardTool.GetDoubleType(preDungeonRef.playType, preDungeonRef.id);
                if (DoubleAwardTool.CheckDoubleAwardGoodsType(awardType, award.type, item_id))
                {
                    award.multiple = 2.0f;
                }

                if (preDungeonRef.playType == DungeonPlayType.EndlessChallenge)
                {
                    // If the proxy is not an EndlessChallengeDungeonProxy, the cast yields null
                    // and only the double-award result stands.
                    var proxy = Singleton<DungeonProxyFactory>.Instance.GetProxy(preDungeonRef.playType) as EndlessChallengeDungeonProxy;
                    if (null != proxy)
                    {
                        // Each matching entry overwrites the multiple, so the last match in
                        // multipleBonus decides it.
                        for (int i = 0; i < proxy.multipleBonus.Count; ++i)
                        {
                            ConfBonus bonus = proxy.multipleBonus[i];
                            if (bonus.bonus_type == award.type
                                && bonus.bonus_count > 0
                                && bonus.bonus_count < award.value
                                && (award.item == null || item_id == bonus.bonus_id))
                            {
                                // Endless-challenge multiplier: bonus_count is taken as the extra
                                // part of award.value, so value 300 with extra 200 gives 300 / 100
                                // = 3. The division is integer division before FloorToInt, so 300
                                // / 200 gives 1. An extra that is not below award.value leaves no
                                // base part to divide by, so it keeps the multiple as it is.
                                int calc_multiple = Mathf.FloorToInt(award.value / (award.value - bonus.bonus_count));
                                // This replaces any 2.0 set from the double-award check above.
                                award.multiple = calc_multiple;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds the four buttons to their handlers on every show.
        /// </summary>
        void InitEventHandler()
        {
            UIEventUtils.OnClick(btnExit, OnClickExit);
            UIEventUtils.OnClick(btnFightAgain, OnClickFightAgain);
            UIEventUtils.OnClick(btnStatistics, OnClickStatistics);
            UIEventUtils.OnClick(btnSkipExpAnim, OnClickSkipExp);
        }

        /// <summary>
        /// The call order matters: InitData fills fields that the Show methods read, and
        /// ShowAnimation runs after the timer is set so it can replace that limit.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            InitEventHandler();

            LogMan.Info("GUIFightWin.OnShow");

            InitData();

            expAnimation = null;

            status = PageStatus.WinAnim;

            // A new showing starts with the damage statistics marked unseen.
            Command.HasShowDamage = false;

            lastDungeonWin = Command.FightWin;
            // Random triple team always shows as a win; ShowGainLabel compares this with
            // Command.FightWin to add an error note.
            if(StageManager.Instance.IsRandomTripleTeam())
            {
                lastDungeonWin = true;
            }

            // On a win the intro waits for the result clip less 0.3 s, e.g. a 2.5 s clip gives 2.2
            // s; otherwise it waits 2 s.
            if (lastDungeonWin)
                animTimer.Redefine(resultAnim.clip.length - 0.3f);
            else
            {
                //失败的时候不会播动画啦
                goPanel.SetActiveEx(false);
                animTimer.Redefine(2.0f);
            }

            // The panel stays hidden in both cases until OnShowRewardPanel reveals it.
            goPanel.SetActiveEx(false);

            // Hides both battle chat windows while the result page is open.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdBattlePublicChatSimple);

            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdPublicChatBattle);

            ShowAnimation();

            ShowExp();

            ShowDungeonName();

            ShowButton();

            ShowGainLabel();

            ShowStar();
            ShowTreasurePlunder();
        }

        /// <summary>
        /// Chooses which result banner and labels are shown during the intro; exp labels and
        /// dungeon name stay hidden until the reward panel.
        /// </summary>
        private void ShowAnimation()
        {
            resultAnim.enabled = true;

            bool isPeakFightDungeon = DungeonPlayTypeUtility.IsPeakFight(Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType);

            // For PVP, a loss shows the lose banner with the result animation turned off.
            if (DungeonPlayTypeUtility.IsPVP(Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType))
            {
                if (lastDungeonWin)
                {
                    fightWinShow.SetActiveEx(true);
                    fightLoseShow.SetActiveEx(false);
                }
                else
                {
                    resultAnim.enabled = false;
                    fightWinShow.SetActiveEx(false);
                    fightLoseShow.SetActiveEx(true);
                }
            }

            // Peak fight shows no banner and shortens the intro to 1 s, overriding the limit set
            // in OnShow.
            if (isPeakFightDungeon)
            {
                animTimer.Redefine(1.0f);
                resultAnim.enabled = false;
                fightWinShow.SetActiveEx(false);
                fightLoseShow.SetActiveEx(false);
            }

            // Faction routine shows the finish label instead of the win label.
            if (StageManager.Instance.IsFactionRoutine())
            {
                goFinishLable.SetActiveEx(true);
                goWinLabel.SetActiveEx(false);
            }
            else
            {
                goFinishLable.SetActiveEx(false);
                goWinLabel.SetActiveEx(true);
            }

            gainLabelGrid.SetActiveEx(false);

            dungeonName.SetActiveEx(false);
        }

        /// <summary>
        /// Puts the bar at the pre-fight values; ExpAnimation and OnExpFull move it from there.
        /// </summary>
        private void ShowExp()
        {
            lblLevel.SetTextEx(oldLevel);
            // One decimal place, e.g. a rate of 0.253 shows as 25.3%.
            lbExpVal.SetTextEx(string.Format("{0:F1}%", oldExpRate * 100.0f));
            sldExp.value = oldExpRate;
        }

        /// <summary>
        /// Decides which buttons are visible and enabled; the whole button grid stays hidden until
        /// the exp animation ends.
        /// </summary>
        private void ShowButton()
        {
            btnExit.SetActiveEx(true);
            btnFightAgain.SetActiveEx(true);
            var dungeonConfId = StageManager.Instance.CurrentDungeonID;
            ConfDungeon dungeonConf = Config.Get<ConfDungeon>(dungeonConfId);
            // On a first clear, first_complete_hide_next is checked first, so at most one of the
            // two buttons is hidden.
            if (StageManager.Instance.CurrentDungeonID > 0 && StageManager.Instance.IsFirstComplete)
            {
                //通关时玩家隐藏对应按钮
                if (dungeonConf != null)
                    if (dungeonConf.first_complete_hide_next)
                    {
                        btnFightAgain.SetActiveEx(false);
                    }
                    else if (dungeonConf.first_complete_hide_return)
                    {
                        btnExit.SetActiveEx(false);
                    }
            }

            btnStatistics.SetActiveEx(false);
            int currentDungeonID = StageManager.Instance.CurrentDungeonID;

            // Newbie process dungeons, skipped stages and peak fights get no statistics button.
            bool isProcessNewBieDungeon = Config.rolecreateprocess.IsShortProcessNewBieDungeon1(currentDungeonID) ||
                Config.rolecreateprocess.IsLongProcessNewBieDungeon2(currentDungeonID);

            if (!isProcessNewBieDungeon &&
                !StageManager.Instance.CurrentStageData.IsSkipped &&
                !StageManager.Instance.IsPeakFight())
            {
                btnStatistics.SetActiveEx(true);
            }

            // Fight-again is kept only for Standard dungeons.
            if (Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType != DungeonPlayType.Standard)
            {
                btnFightAgain.SetActiveEx(false);
            }
            // Enabled state is set apart from visibility, so a visible button can still be
            // disabled.
            btnFightAgain.SetButtonEnabledEx(!Bean<DungeonMan>.Instance.needDisableFightWinUINextButton);
            btnGrid.SetActiveEx(false);
        }

        /// <summary>
        /// Fixed localized titles are used for the listed play types; other types use the dungeon
        /// config name. Without a previous dungeon only the role name is set.
        /// </summary>
        private void ShowDungeonName()
        {
            roleName.SetTextEx(Bean<RoleMan>.Instance.GetRole().name);
            DataDungeon preDungeonRef = Singleton<DataRun>.Instance.dungeons.preDungeon;
            if (preDungeonRef != null)
            {
                switch (preDungeonRef.playType)
                {
                    case DungeonPlayType.Arena:
                        dungeonName.SetLocalTextEx("ui.battle.win.dungeon.arena");
                        return;
                    case DungeonPlayType.TreasurePlunder:
                        dungeonName.SetLocalTextEx("ui.battle.win.dungeon.treasure.plunder");
                        return;
                    case DungeonPlayType.FarmUnlock:
                        dungeonName.SetLocalTextEx("ui.battle.win.dungeon.farm");
                        return;
                    case DungeonPlayType.TeamCoopBattle:
                        dungeonName.SetLocalTextEx("ui.battle.win.dungeon.team");

                        return;
                    case DungeonPlayType.CrystalTransport:
                        dungeonName.SetLocalTextEx("ui.battle.win.dungeon.transport");
                        return;
                    case DungeonPlayType.HeroTrial:
                        dungeonName.SetLocalTextEx("ui.battle.win.dungeon.trial");
                        return;
                    case DungeonPlayType.FactionBattle:
                        dungeonName.SetLocalTextEx("ui.battle.win.dungeon.faction");
                        return;
                    case DungeonPlayType.Tournament:
                        dungeonName.SetLocalTextEx("ui.battle.win.dungeon.tournament");
                        return;

                }
                ConfDungeon confDungeon = Config.Get<ConfDungeon>(preDungeonRef.id);
                if (confDungeon != null)
                {
                    dungeonName.SetTextEx(Locale.L(confDungeon.name));
                }
            }
        }

        private void ShowGainLabel()
        {
            // Faction routine shows just the damage label and no exp or coin.
            if (StageManager.Instance.IsFactionRoutine())
            {
                var label = gainLabelPool.Alloc();
                GUIFightWinLabel widget = label.GetComponent<GUIFightWinLabel>();

                widget.num.pivot = UIWidget.Pivot.Center;
                var causedDamage = Bean<FactionRoutineDungeonMan>.Instance.CausedDamage;
                // Stays 1 when the cached boss total HP is 0; otherwise 2500 damage of 10000 HP
                // gives 25.
                int damagePercent = 1;
                if (Singleton<DataUnitManager>.Instance.cacheFactionDungeonBossTotalHP > 0)
                {
                    damagePercent = (int)(causedDamage * 100 / Singleton<DataUnitManager>.Instance.cacheFactionDungeonBossTotalHP);
                }
                widget.SetDamage(causedDamage, damagePercent);
            }
            else
            {
                // A label is added only for a positive amount, so zero exp or coin shows nothing.
                if (gainExp > 0)
                {
                    var label = gainLabelPool.Alloc();
                    GUIFightWinLabel widget = label.GetComponent<GUIFightWinLabel>();
                    if (widget != null)
                    {
                        widget.SetExp(gainExp);
                    }
                }

                if (gainCoin > 0)
                {
                    var label = gainLabelPool.Alloc();
                    GUIFightWinLabel widget = label.GetComponent<GUIFightWinLabel>();
                    if (widget != null)
                    {
                        widget.SetCoin(gainCoin);
                    }
                }

                // Shown when the forced win in OnShow differs from the recorded result.
                if (StageManager.Instance.IsRandomTripleTeam() && lastDungeonWin != Command.FightWin)
                {
                    var label = gainLabelPool.Alloc();
                    GUIFightWinLabel widget = label.GetComponent<GUIFightWinLabel>();
                    if (widget != null)
                    {
                        widget.SetDescribe(Locale.L("ui.random.triple.team.result.error"), UIWidget.Pivot.Center);
                    }
                }

                if (StageManager.Instance.IsServerBattle())
                {
                    // The bastion id and its remaining wear come from Lua functions of the server
                    // battle manager.
                    int bastion_id = (int)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("CALTAVIA.ServerBattleMan", "GetFightBastionId");
                    int left_wear = (int)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("CALTAVIA.ServerBattleMan", "GetLastFightBastionLeftWear");
                    var bastion_conf = Config.Get<ConfServerBattleBastion>(bastion_id);
                    if (bastion_conf != null)
                    {
                        // Base damage applies to a loss and win damage to a win, capped by the
                        // remaining wear: win damage 30 with 20 left shows 20.
                        int wear_damage = bastion_conf.base_durability_damage;
                        if (Command.FightWin)
                        {
                            wear_damage = bastion_conf.win_durability_damage;
                        }

                        wear_damage = Mathf.Min(left_wear, wear_damage);

                        var label = gainLabelPool.Alloc();
                        GUIFightWinLabel widget = label.GetComponent<GUIFightWinLabel>();
                        if (widget != null)
                        {
                            widget.SetDescribe(Locale.L("ui.server.battle.result", wear_damage), UIWidget.Pivot.Center);
                        }
                    }

                }
            }
            // Turns the grid on again so the newly allocated labels get laid out.
            gainLabelGrid.enabled = true;
        }

        /// <summary>
        /// Shows one star row per achievement description, with its completed state and progress
        /// text; play types other than Standard and DailyDungeon hide the whole star area.
        /// </summary>
        private void ShowStar()
        {
            string[] starAchievements = Singleton<StageAchievementManager>.Instance.StarAchievementDescription(StageManager.Instance.CurrentDungeonID);
            if (starAchievements == null || starAchievements.Length == 0)
            {
                goSmallStarRoot.SetActiveEx(false);
            }
            else
            {
                goSmallStarRoot.SetActiveEx(true);
                if (goStars != null)
                {
                    for (int i = 0; i < goStars.Length; i++)
                    {
                        // Rows past the number of descriptions are hidden; each shown row's
                        // completion is looked up by the same index.
                        if (starAchievements.Length > i)
                        {
                            goStars[i].SetActiveEx(true);
                            bool complete = StageManager.Instance.CurrentStageData.IsStarComplete(i);

                            if (smallStars != null && smallStars.Length > i)
                            {
                                GameObject smallStar = smallStars[i];
                                smallStar.SetActiveEx(complete);
                            }

                            if (stars != null && stars.Length > i)
                            {
                                Transform star = stars[i];
                                star.SetActiveEx(complete);
                            }

                            if (starAchievementDescs != null && starAchievementDescs.Length > i)
                            {
                                string desc = Singleton<StageAchievementManager>.Instance.StarAchievementProgress(i);
                                // The description and its progress text are joined with nothing
                                // between them.
                                string starAchivement = string.Format("{0}{1}", starAchievements[i], desc);
                                starAchievementDescs[i].SetTextEx(starAchivement);
                                if (complete)
                                {

                                    starAchievementDescs[i].SetColorEx(starCompleteColor);
                                }
                                else
                                {
                                    starAchievementDescs[i].SetColorEx(starFailedColor);
                                }

                            }
                        }
                        else
                        {
                            goStars[i].SetActiveEx(false);
                        }

                    }

                }
            }

            // This runs after the loop, so for other play types it hides what the loop showed.
            winStarParent.SetActiveEx(true);
            if (Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType != DungeonPlayType.Standard)
            {
                if (Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType != DungeonPlayType.DailyDungeon)
                {
                    winStarParent.SetActiveEx(false);
                    goSmallStarRoot.SetActiveEx(false);
                }

            }
        }

        /// <summary>
        /// 奉天夺宝显示信息
        /// </summary>
        private void ShowTreasurePlunder()
        {
            // The text starts as the empty-result message and switches to success if any gained
            // award is the plundered fragment.
            if (Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType == DungeonPlayType.TreasurePlunder)
            {
                specailDescLabel.SetActiveEx(true);
                specailDescLabel.SetTextEx(Locale.L("ui.treasure.grab.cleanout.nothing"));
                for (int i = 0; i < gainAward.Count; i++)
                {
                    if (gainAward[i].item != null && gainAward[i].item.id ==
                        Singleton<DataRun>.Instance.plunders.PlunderFragmentId)
                    {
                        specailDescLabel.SetTextEx(Locale.L("ui.treasure.grab.cleanout.success",
                            Config.Get<ConfItemTreasureFragment>(Singleton<DataRun>.Instance.plunders.PlunderFragmentId)
                                .NameWithColor));
                    }
                }

            }
            else
            {
                specailDescLabel.SetActiveEx(false);
            }

        }

        /// <summary>
        /// 显示穿插的掉落界面
        /// </summary>
        private void ShowSpecialDropItem()
        {
            // At most one extra page opens: the team flop page for coop battles with teammate
            // rewards and a flop award, otherwise the first-pass bonus page.
            if (DungeonPlayTypeUtility.IsCoopBattle(Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType) &&
                Singleton<DataRun>.Instance.dungeons.teammateRewards.Count > 0 && flopAward != null)
            {
                ShowTeamFlopPage();
            }
            else if (firstPassSupriseBonuses.Count > 0)
            {
                ShowFirstPassBonus();
            }
        }

        /// <summary>
        /// 判断地下城结算中类型是否需要被忽略
        /// </summary>
        /// <returns>The is ignore dungeon finish award type.</returns>
        /// <param name="type">Type.</param>
        bool CheckIsIgnoreDungeonFinishAwardType(DungeonFinishAwardType type)
        {
            // These award types are skipped by SortCaptures.
            return type == DungeonFinishAwardType.LoseReturn || type == DungeonFinishAwardType.TowerChest;
        }

        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();

            // The intro timer advances only while in WinAnim; OnWinAnimFinished runs when Increase
            // reports true.
            if (status == PageStatus.WinAnim)
            {
                if (animTimer.IsNotExceed())
                {
                    if (animTimer.Increase(Time.deltaTime))
                    {
                        OnWinAnimFinished();
                    }
                }
            }
            else if (status == PageStatus.WinAnimFinish)
            {
                // OnShowRewardPanel moves the status to ExpAnim, so this branch runs once.
                OnShowRewardPanel();
            }
            else if (status == PageStatus.ExpAnimFinish)
            {
                // With no level gained the page finishes at once; otherwise it waits until the
                // level-up window exists and is inactive, and stays waiting while that window is
                // null.
                if (newLevel <= oldLevel)
                {
                    OnExpAnimationFinished();
                }
                else
                {
                    GUILevelUpNew levelUpGui = Bean<UIMan>.Instance.GetWindow<GUILevelUpNew>(WindowID.WinLevelUpNew);

                    if (levelUpGui != null && !levelUpGui.gameObject.activeInHierarchy)
                    {
                        OnExpAnimationFinished();
                    }
                }
            }
        }

        /// <summary>
        /// Tournament fights first open the tournament result window and advance only from its
        /// callback; other play types advance right away.
        /// </summary>
        private void OnWinAnimFinished()
        {
            var playType = Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType;
            if (DungeonPlayTypeUtility.IsTournamentFight(playType))
            {
                goPanel.SetActiveEx(false);
                if (!lastDungeonWin)
                {
                    fightLoseShow.SetActiveEx(false);
                }
                Bean<UIMan>.Instance.NavigateShow(new GUIFightTournamentResult.Cmd(() =>
                {
                    status = PageStatus.WinAnimFinish;
                }));
            }
            else
            {
                status = PageStatus.WinAnimFinish;
            }
        }

        // 结算界面的信息填充
        protected void OnShowRewardPanel()
        {
            // Reveals the reward panel, hides the lose banner, and moves on to the exp animation.
            goPanel.SetActiveEx(true);
            if (!lastDungeonWin)
            {
                fightLoseShow.SetActiveEx(false);
            }

            DataDungeon preDungeonRef = Singleton<DataRun>.Instance.dungeons.preDungeon;
            // The arena tutorial trigger fires only when the statistics button is visible.
            if (btnStatistics.activeSelf)
            {
                if (preDungeonRef != null)
                {
                    if (preDungeonRef.playType == DungeonPlayType.Arena)
                    {
                        Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_ARENA_FINISH);
                    }
                }
            }

            gainLabelGrid.SetActiveEx(true);
            gainLabelGrid.enabled = true;
            dungeonName.SetActiveEx(true);
            // ShowExpAnimation returns early unless the status is ExpAnim, so this assignment must
            // come first.
            status = PageStatus.ExpAnim;
            ShowExpAnimation();
        }

        /// <summary>
        /// Fills awardList, shows the buttons and any extra drop page, and ends the state machine.
        /// </summary>
        private void OnExpAnimationFinished()
        {
            awardList.SetData(new ListProvider(this.gainAward), true);
            dropObj.SetActiveEx(true);
            btnGrid.SetActiveEx(true);
            btnGrid.enabled = true;
            ShowSpecialDropItem();
            status = PageStatus.Finished;
        }

        /// <summary>
        /// Reads the template before Finish, then ends every controller still playing that
        /// animation template.
        /// </summary>
        private void EndWinAnimAndFinish()
        {
            Anim.Config.AnimTemplate template = Command.template;

            Finish(null, true);

            if (template != null)
            {
                // 是否存在winAnim的其他控制器

                List<Anim.AnimController> controllers = Anim.AnimManager.Instance.GetPlayingControllers(template.id);
                for (int i = 0; i < controllers.Count; ++i)
                {
                    controllers[i].Finish();
                }
            }
        }

        /// <summary>
        /// Plays one bar segment. The first segment starts at oldExpRate and later ones at 0; a
        /// segment ends at 1 while levels remain and at newExpRate on the last one.
        /// </summary>
        private void ShowExpAnimation()
        {
            if (status != PageStatus.ExpAnim)
                return;

            // With no exp gained, OnExpFull still counts levelDif down, so each level is applied
            // without animation.
            if (gainExp <= 0.0f)
            {
                OnExpFull(null);
            }
            else
            {
                // 当部分或者多级升级的时候，UI进度条显示规则；
                bool isFirstLevelUp = (levelDif == newLevel - oldLevel);
                float exprateStart = isFirstLevelUp ? oldExpRate : 0.0f;
                float exprateEnd = levelDif > 0 ? 1.0f : newExpRate;

                // Duration scales with the distance covered, e.g. a configured 2 s and a span of
                // 0.6 give 1.2 s.
                float expAnimationTime = Config.fight.ui.fightWinExpTime * (exprateEnd - exprateStart);

                // Segments shorter than 0.1 s skip straight to OnExpFull.
                if (expAnimationTime < 0.1f)
                {
                    OnExpFull(null);
                }
                else
                {
                    var animationListener = new AnimationEventListener
                    {
                        onFinish = OnExpFull
                    };

                    expAnimation = new PropertyAnimation(ExpAnimation, expAnimationTime, 0f, Curve.Linear);
                    expAnimation.AddAnimationListener(animationListener);
                    Bean<UIMan>.Instance.animationMan.AddAnim(expAnimation);
                }
            }
        }

        /// <summary>
        /// Recomputes the current segment's ends from levelDif and draws the bar at progress p; for
        /// the segment 0.4 to 1, p of 0.5 shows 0.7 and 70.0%.
        /// </summary>
        private void ExpAnimation(float p)
        {
            bool isFirstLevelUp = (levelDif == newLevel - oldLevel);
            float exprateStart = isFirstLevelUp ? oldExpRate : 0.0f;
            float exprateEnd = levelDif > 0 ? 1.0f : newExpRate;

            float showExpRate = exprateStart + (exprateEnd - exprateStart) * p;

            sldExp.value = showExpRate;

            lbExpVal.SetTextEx(string.Format("{0:F1}%", showExpRate * 100.0f));
        }

        /// <summary>
        /// Runs after each segment; while levelDif stays 0 or above it shows the next level and
        /// starts the next segment, otherwise it applies the final values.
        /// </summary>
        private void OnExpFull(CALTAVIA.Unity.AnimationEvent evt)
        {
            --levelDif;

            if (levelDif >= 0)
            {
                // Example: old 10, new 12, levelDif now 1 gives 1 level gained, so the label shows
                // 11.
                int upgradedLevel = (newLevel - oldLevel) - levelDif;

                lblLevel.SetTextEx(oldLevel + upgradedLevel);

                ShowExpAnimation();
            }
            else
            {
                if (newLevel > oldLevel)
                {
                    // Spirit and stamina before and after are passed with the levels so RoleMan
                    // can apply the level-up.
                    RoleLevelUpInfo roleLevelUpInfo = new RoleLevelUpInfo();
                    roleLevelUpInfo.oldLevel = oldLevel;
                    roleLevelUpInfo.newLevel = newLevel;
                    roleLevelUpInfo.oldSpirit = oldSpirit;
                    roleLevelUpInfo.newSpirit = newSpirit;
                    roleLevelUpInfo.oldStamina = oldStamina;
                    roleLevelUpInfo.newStamina = newStamina;

                    Bean<RoleMan>.Instance.RoleLevelUp(roleLevelUpInfo);
                }

                sldExp.value = newExpRate;

                lbExpVal.SetTextEx(string.Format("{0:F1}%", newExpRate * 100.0f));

                lblLevel.SetTextEx(newLevel);

                // The slider thumb is hidden once the bar reaches its final value.
                sldExp.thumb.SetActiveEx(false);

                // _OnLateUpdate now waits here for any level-up window before finishing.
                status = PageStatus.ExpAnimFinish;
            }
        }

        /// <summary>
        /// Collects honour, item, money, cash and hero bonuses from every reward key, ignored keys
        /// included, and opens the treasure chest page if any were found.
        /// </summary>
        private void ShowTreasureChestPage()
        {
            var enumeror = Singleton<DataRun>.Instance.dungeons.preDungeonRewardDic.GetEnumerator();
            List<ConfBonus> summaryBonuses = new List<ConfBonus>();
            while (enumeror.MoveNext())
            {
                List<ConfBonus> bonuses = enumeror.Current.Value;

                for (int i = 0; i < bonuses.Count; i++)
                {
                    ConfBonus bonus = bonuses[i];
                    if (bonus.bonus_type == EGoodsType.GOODS_HONOUR_POINT ||
                        bonus.bonus_type == EGoodsType.GOODS_ITEM ||
                        bonus.bonus_type == EGoodsType.GOODS_MONEY ||
                        bonus.bonus_type == EGoodsType.GOODS_CASH ||
                        bonus.bonus_type == EGoodsType.GOODS_HERO
                        )
                    {
                        summaryBonuses.Add(bonus);
                    }
                }
            }

            if (summaryBonuses.Count > 0)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIFightTreasureChest.Cmd(summaryBonuses));
            }
        }

        private void ShowTeamFlopPage()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUITeamDungeonReward.Cmd(Config.fight.ui.teamDungeonRewardEggSize));
        }

        /// <summary>
        /// Passing false keeps the clone's local transform when it moves under the grid.
        /// </summary>
        private void OnCloneLabel(GameObject go)
        {
            go.transform.SetParent(gainLabelGrid.gameObject.transform, false);
        }

        /// <summary>
        /// Any hide removes the exp animation and then leads back out of the battle through
        /// ReturnMainCity.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();

            if (expAnimation != null)
            {
                Bean<UIMan>.Instance.animationMan.RemoveAnim(expAnimation);
            }

            ReturnMainCity();
        }

        /// <summary>
        /// The back action behaves like the exit button.
        /// </summary>
        public override void OnClickLockBack()
        {
            OnClickExit();
        }

        /// <summary>
        /// Only the chosen operator is stored here; ReturnMainCity writes it to DataRun when
        /// leaving.
        /// </summary>
        void OnClickExit()
        {
            exitOperator = DungeonExitOperator.None;
            ExitPage();
        }

        void OnClickFightAgain()
        {
            exitOperator = DungeonExitOperator.NextLevel;
            ExitPage();
        }

        /// <summary>
        /// Outside coop battles a flop award shows the flop card first and finishes from its
        /// callback; coop flop rewards use the team page instead.
        /// </summary>
        void ExitPage()
        {
            var playType = Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType;

            if (flopAward != null && !StageManager.Instance.IsCoopBattle(playType))
            {
                goPanel.SetActiveEx(false);
                Bean<UIMan>.Instance.NavigateShow(new GUIFightFlopCard.Cmd(flopAward, () =>
                {
                    Finish(); 
                }), null, false);
            }
            else
            {
                Finish();
            }
        }

        /// <summary>
        /// The exit operator is handed to DataRun and the battle is left only after the post-battle
        /// animation and movie have run.
        /// </summary>
        private void ReturnMainCity()
        {
            EndWinAnimAndFinish();
            PlayAnimAndMovie(() =>
            {
                Singleton<DataRun>.Instance.dungeons.exitOperator = exitOperator;
                Singleton<Game>.Instance.ExitBattle();
            });
        }

        /// <summary>
        /// Setting levelDif to 0 means the next OnExpFull drops it to -1 and applies the final
        /// values instead of playing the remaining levels.
        /// </summary>
        private void OnClickSkipExp()
        {
            if (expAnimation != null && status == PageStatus.ExpAnim)
            {
                levelDif = 0;
                expAnimation.Finish();
            }
        }

        /// <summary>
        /// The current flag is passed before it is set true, so only the first open sees false.
        /// </summary>
        void OnClickStatistics()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIFightStatistics.Cmd(Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType, FightStatisticsType.Damage, Command.HasShowDamage), null, false);
            Command.HasShowDamage = true;
        }

        /// <summary>
        /// Chains the post-battle animation, then the movie, then onFinish; a step that does not
        /// play is skipped and the chain goes straight to the next.
        /// </summary>
        private void PlayAnimAndMovie(System.Action onFinish)
        {
            if (!UnityFightAnimationSystem.PlayAnimAfterSuccess(() => PlayMovieAfterSuccess(onFinish)))
            {
                PlayMovieAfterSuccess(onFinish);
            }
        }

        private void PlayMovieAfterSuccess(System.Action onFinish)
        {
            if (!UnityFightAnimationSystem.PlayMovieAfterSuccess(onFinish))
                onFinish();
        }

        /// <summary>
        /// Tutorial hook: only the ShowDamageStatistic alias maps to a button.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ShowDamageStatistic")
            {
                return btnStatistics;
            }
            return null;
        }

        /// <summary>
        /// Lets a tutorial step press the statistics button by its alias.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ShowDamageStatistic")
            {
                OnClickStatistics();
                return;
            }
        }

        /// <summary>
        /// Opens the first-pass reward page with the cash and fragment bonuses kept by
        /// SortCaptures.
        /// </summary>
        private void ShowFirstPassBonus()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIFightFirstPassReward.Cmd(firstPassSupriseBonuses));
        }

        /// <summary>
        /// Releases the label pool from the last show before base cleanup.
        /// </summary>
        protected override void OnBeforeDestroy()
        {
            if (gainLabelPool != null) gainLabelPool.Release();
            base.OnBeforeDestroy();
        }
    }

}
