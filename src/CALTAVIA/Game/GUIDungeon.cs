/*
 * Drives the dungeon detail window: a command carrying a CmdActionOpen variant selects chapter and
 * dungeon, and the action's OnRefresh calls RefreshDungeonInfo and RefreshDrop to fill the title,
 * stars, cost, fight power, challenge count, requirements, element and reward lists from the
 * dungeon config and DungeonMan state. The ChapterId and DungeonId properties read and write that
 * action, so prev/next navigation changes it in place and copies the new ids into the dungeon list
 * window's command. Enter, faction reinforce and cleanout clicks pass through validation steps
 * before calling DungeonMan or a cleanout controller. Handlers subscribed in OnShow and removed in
 * OnHide refresh the view when the shown dungeon's status or recent all-star list changes. When
 * opened from the list, the panel scales in from the dungeon's scene position and back out to it
 * with tweens, in place of the base animation.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIDungeon : GUIWindow
    {
        /// <summary>
        /// Command that opens this window; its action field decides which dungeon is shown and,
        /// through the action's subclass, how the panel animates and how cleanout costs are built.
        /// </summary>
        public class Cmd : CmdBase
        {
            public CmdActionOpen action;

            public Cmd()
                : base(CmdID.CmdDungeon)
            {

            }
        }

        /// <summary>
        /// Base open action holding the chapter and dungeon ids; the window's ChapterId and
        /// DungeonId properties read and write these fields, so they change as the player steps to
        /// other dungeons.
        /// </summary>
        public class CmdActionOpen : ICmdAction<GUIDungeon>
        {
            public int ChapterId;
            public int DungeonId;

            /// <summary>
            /// Called from the window's OnRefresh, so every refresh rebuilds the info panel first
            /// and then the drop list for the stored ids.
            /// </summary>
            public void OnRefresh(GUIDungeon win)
            {
                win.RefreshDungeonInfo(ChapterId, DungeonId);
                win.RefreshDrop(DungeonId);
            }
        }

        /// <summary>
        /// Open action used from the dungeon list; Position is the world point the panel tweens in
        /// from, and Smooth asks for that tween once before OnRefresh clears it.
        /// </summary>
        public class CmdActionOpenFromList : CmdActionOpen
        {            
            public Vector3 Position;        
            public bool Smooth;        
        }

        /// <summary>
        /// Open action carrying a cost entry; ExecuteCleanout passes its cost_id and cost_count to
        /// the cleanout controller when Cost is not null.
        /// </summary>
        public class CmdActionOpenFromCost : CmdActionOpen
        {            
            public ConfCost Cost;  
        }

        public class CmdActionOpenFromItem : CmdActionOpen
        {
            public ConfItem Item;
        }
        
        public class CmdActionOpenFromHero : CmdActionOpen
        {            
            public int HeroId;            
        }

        public GameObject panelGameObject;
        public GameObject naviBtnsGameObject;

        public Collider btnEnter;
        public Collider btnPrevDungeon;
        public Collider btnNextDungeon;
        public Collider btnClose;

        public Collider btnCleanout;
        public Collider btnCleanoutX;

        public UIUnifiedIcon[] rewardIconMonies;
        public UILabel dropFirstPassPrompt;
        public UIList dropItems;

        public GameObject btnChangeWarTroop;
        public UIUnifiedIcon dungeonCost;
        public UILabel reqFightPower;
        public UILabel curFightPower;
        public UILabel challengeCounter;
        public UILabel desc;

        public GameObject[] stars;        
        public GameObject[] blanks;

        public GameObject starConditions;
        public Collider btnStarCondition;
        public Collider btnCloseCondition;
        public VerticalLayout starLayout;
        
        public GUIDungeonStarDesc[] starDescs;
        public Color starCompleteColor;
        public Color starFailedColor;

        public UILabel cityName;
        public UILabel cleanoutXLabel;

        public GameObject reqLeaderGameObject;
        public UISprite[] reqLeaderTypes;
        public GameObject recentFinishedRole;
        public Collider recentRolesBtn;
        public UILabel roleNameLabel;

        public GameObject singleGameObject;

        public GameObject btnUseFactionReinforce;
        public UILabel elementLabel;

        /// <summary>
        /// Seconds used by both the open and close scale/position tweens.
        /// </summary>
        private const float tweenDuration = 0.25f;            

        /// <summary>
        /// Festival bonus entries and the index into each dungeon's festivalRewardRatios, both
        /// filled in OnShow by GetFortuneFestivalConf; -1 keeps the festival rows out of
        /// RefreshDrop.
        /// </summary>
        private ConfBonus[] festivalBonus;
        private int festivalIndex = -1;
                
        /// <summary>
        /// Set when the close tween starts so repeated close clicks don't start a second tween;
        /// OnShow sets it back to false.
        /// </summary>
        private bool isClosing;
        /// <summary>
        /// Reused list data source; RefreshDrop replaces its contents and rebinds dropItems each
        /// time.
        /// </summary>
        private readonly ListProvider provider = new ListProvider();

        /// <summary>
        /// Returns null when no Cmd is attached or the Cmd has no action, which callers treat as
        /// "no dungeon selected".
        /// </summary>
        private CmdActionOpen GetCmdAction()
        {
            Cmd cmd = GetCmd<Cmd>();
            return cmd == null ? null : cmd.action;
        }

        /// <summary>
        /// Reads and writes go through the current command's action, so the value survives for as
        /// long as the command does; without an action, reads give 0 and writes are dropped, each
        /// logged once.
        /// </summary>
        private int ChapterId 
        {
            get
            {
                CmdActionOpen action = GetCmdAction();
                if (action == null)
                {
                    LogMan.ErrorOnce("Get ChapterId but CmdActionOpen is null");
                    return 0;
                }
                else
                    return action.ChapterId;
            }

            set
            {
                CmdActionOpen action = GetCmdAction();
                if (action == null)
                    LogMan.ErrorOnce("Set ChapterId but CmdActionOpen is null");
                else
                {
                    action.ChapterId = value;
                }
            }
        }

        /// <summary>
        /// Same backing as ChapterId: the dungeon id lives on the command action, and 0 is returned
        /// when there is none, which Config lookups elsewhere then fail to resolve.
        /// </summary>
        private int DungeonId 
        {
            get
            {
                CmdActionOpen action = GetCmdAction();
                if (action == null)
                {
                    LogMan.ErrorOnce("Get DungeonId but CmdActionOpen is null");
                    return 0;
                }
                else
                    return action.DungeonId;
            }

            set
            {
                CmdActionOpen action = GetCmdAction();
                if (action == null)
                    LogMan.ErrorOnce("Set DungeonId but CmdActionOpen is null");
                else
                {
                    action.DungeonId = value;
                }
            }
        }

        protected override void OnInit()
        {
            InitView();
            InitEventHandler();
        }

        /// <summary>
        /// The panel starts at zero scale so nothing shows until OnRefresh snaps or tweens it to
        /// full size; the navigation buttons stay hidden until that finishes.
        /// </summary>
        private void InitView()
        {
            naviBtnsGameObject.SetActiveEx(false);
            panelGameObject.transform.localScale = Vector3.zero;
            dungeonCost.Params.OnlyMain = true;

            foreach (var dropMoney in rewardIconMonies)
            {
                dropMoney.Params.ShowTip = true;
                dropMoney.Params.OnlyMain = true;
            }
        }

        private void InitEventHandler()
        {
            UIEventUtils.OnClick(btnEnter, OnClickBtnEnter);
            UIEventUtils.OnClick(btnClose, OnClickClose);

            UIEventUtils.OnClick(btnPrevDungeon, OnClickBtnPrevDungeon);
            UIEventUtils.OnClick(btnNextDungeon, OnClickBtnNextDungeon);

            UIEventUtils.OnClick(btnChangeWarTroop, OnClickChangeWarTroop);
            UIEventUtils.OnClick(btnCleanout, OnClickCleanout);
            UIEventUtils.OnClick(btnCleanoutX, OnClickCleanoutX);

            UIEventUtils.OnClick(btnStarCondition, OnClickStarCondition);
            UIEventUtils.OnClick(btnCloseCondition, OnClickCloseCondition);

            UIEventUtils.OnClick(recentRolesBtn, OnClickRecentPassRole);

            UIEventUtils.OnClick(btnUseFactionReinforce, OnClickBtnFactionReinforce);
        }

        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            // Returning null skips the base window animation, because OnRefresh plays its own
            // scale and position tween for list opens.
            if (GetCmdAction() is CmdActionOpenFromList)
            {
                // 从列表进入使用自己定制的动画方式
                return null;
            }

            return base.PlayAnimation(anim, startPos);
        }

        /// <summary>
        /// Backing out through the lock runs the same path as the close button, including the tween
        /// back to the list.
        /// </summary>
        public override void OnClickLockBack()
        {
            OnClickClose();
        }
        
        /// <summary>
        /// Fills every part of the info panel that depends on the dungeon; the prev/next buttons
        /// are set before the config lookup, so they update even when the dungeon id has no config
        /// entry.
        /// </summary>
        private void RefreshDungeonInfo(int chapterId, int dungeonId)
        {
            btnPrevDungeon.SetActiveEx(Bean<DungeonMan>.Instance.HasPreAvailableDungeon(chapterId, dungeonId));
            btnNextDungeon.SetActiveEx(Bean<DungeonMan>.Instance.HasNextAvailableDungeon(chapterId, dungeonId));

            ConfDungeon dungeon = Config.Get<ConfDungeon>(dungeonId);
            if (dungeon == null)
                return;
            // 记录上次刷新地城Id，用于在副本地图中打开过窗口后依据读取值做光圈引导
            Bean<DungeonMan>.Instance.SaveLastOpenedDungeonId(dungeonId);

            // 标题
            cityName.SetTextEx(Locale.L(dungeon.name));
            // The cleanout-X label shows the dungeon's configured cleanout_times, the same count
            // OnClickCleanoutX passes to ExecuteCleanout.
            cleanoutXLabel.SetTextEx(Locale.L("ui_trial_cleanout_x_times_name_desc", dungeon.cleanout_times));

            if (starDescs != null)
            {
                // Bit i of starStatus marks condition i as completed; e.g. status 0b101 with three
                // conditions lists conditions 0 and 2 first in the complete colour, then condition
                // 1 in the failed colour.
                int starStatus = Bean<DungeonMan>.Instance.GetStar(dungeonId);
                string[] conditions = Singleton<CALTAVIA.Fight.StageAchievementManager>.Instance.StarAchievementDescription(dungeonId);

                for (int i = 0; i < starDescs.Length; ++i)
                    starDescs[i].SetActiveEx((conditions != null) && (i < conditions.Length));

                int count = 0;
                // First pass fills rows with completed conditions; count is shared with the next
                // loop so the unmet conditions follow directly, and both stop once every row is
                // used.
                for (int i = 0; (conditions != null) && (i < conditions.Length) && (count < starDescs.Length); ++i)
                {
                    if ((starStatus & (1 << i)) > 0)
                    {
                        starDescs[count].starDesc.SetTextEx(conditions[i]);
                        starDescs[count].starSprite.SetActiveEx(true);
                        starDescs[count].starDesc.SetColorEx(starCompleteColor);
                        ++count;
                    }
                }
                for (int i = 0; (conditions != null) && (i < conditions.Length) && (count < starDescs.Length); ++i)
                {
                    if ((starStatus & (1 << i)) == 0)
                    {
                        starDescs[count].starDesc.SetTextEx(conditions[i]);
                        starDescs[count].starSprite.SetActiveEx(false);
                        starDescs[count].starDesc.SetColorEx(starFailedColor);
                        ++count;
                    }
                }

                // Rows were shown or hidden above, so the layout must be recomputed to close the
                // gaps.
                starLayout.Relayout();
            }

            int starCount = Bean<DungeonMan>.Instance.GetStarCount(dungeonId);
            // The stars and blanks arrays must each hold at least three entries; e.g. starCount 2
            // shows stars 0 and 1 and blank 2.
            for (int i = 0; i < 3; ++i)
            {
                stars[i].SetActiveEx(i < starCount);
                blanks[i].SetActiveEx(i >= starCount);
            }

            // Only the first cost entry is shown; when the dungeon has none the cost icon is
            // hidden.
            if (dungeon.dungeonCosts != null && dungeon.dungeonCosts.Length >= 1)
            {
                dungeonCost.SetActiveEx(true);
                DataAward award = new DataAward(dungeon.dungeonCosts[0].cost_type, dungeon.dungeonCosts[0].cost_count);
                dungeonCost.ShowEx(award);
            }
            else
            {
                dungeonCost.SetActiveEx(false);
            }
         
            // 副本末尾显示联合战力
            DungeonTool.SetReqFightPowerText(reqFightPower, dungeon);
            // Shows the player's current total fight power next to the required value set just
            // above.
            curFightPower.SetTextEx(Bean<HeroMan>.Instance.GetTotalFightPower());

            // 挑战计数
            challengeCounter.SetTextEx(dungeon.count_limit > 0 ?
                string.Format("{0}/{1}", dungeon.count_limit - Bean<DungeonMan>.Instance.GetTotayChallengeCount(dungeonId), dungeon.count_limit)
                : Locale.L("ui.dungeon.list.challenge.count.unlimit"));

            // 副本描述
            desc.SetTextEx(Locale.L(dungeon.desc));

            // 副本要求
            if (dungeon.req_leader_types != null && dungeon.req_leader_types.Length > 0 && reqLeaderTypes != null && reqLeaderTypes.Length > 0)
            {
                // Each icon slot shows the matching required leader type and slots beyond the list
                // are hidden, e.g. two types and three slots leave the third slot off.
                for (int i = 0; i < reqLeaderTypes.Length; ++i)
                {
                    UISprite reqLeaderIconSprite = reqLeaderTypes[i];
                    if (i < dungeon.req_leader_types.Length)
                    {
                        reqLeaderIconSprite.SetSpriteEx(Config.heroconst.GetHeroFeatureTypeIcon(dungeon.req_leader_types[i]));
                        reqLeaderIconSprite.SetActiveEx(true);
                    }
                    else
                    {
                        reqLeaderIconSprite.SetActiveEx(false);
                    }
                }
                reqLeaderGameObject.SetActiveEx(true);
            }
            else
                reqLeaderGameObject.SetActiveEx(false);

            // 最近通关
            if (Bean<DungeonMan>.Instance.Data.status.ContainsKey(dungeonId))
            {
                // With cached ranks, the first rank's player name is shown; otherwise the row is
                // hidden and a fetch is sent, whose reply arrives through
                // OnRecentDungeonAllStarRoleListGet.
                DataDungeonStatus status = Bean<DungeonMan>.Instance.Data.status[dungeonId];
                if (status != null && status.ranks != null && status.ranks.Count > 0)
                {
                    recentFinishedRole.SetActiveEx(true);
                    roleNameLabel.SetTextEx(status.ranks[0].info.playerName);
                }
                else
                {
                    recentFinishedRole.SetActiveEx(false);
                    Bean<DungeonMan>.Instance.CommitRecentDungeonAllStarRoleListGet(dungeonId);
                }
            }
            else
            {
                recentFinishedRole.SetActiveEx(false);
                Bean<DungeonMan>.Instance.CommitRecentDungeonAllStarRoleListGet(dungeonId);
            }

            // 单人副本标示
            singleGameObject.SetActiveEx(dungeon.limit_hero_num == 1);

            // The faction reinforce button is shown only once the faction module is unlocked.
            btnUseFactionReinforce.SetActiveEx(Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FACTION));

            // 副本克制
            switch (dungeon.elementBuff)
            {
                // Each of the four element buffs has its own label text; any other value hides the
                // label.
                case HeroElement.HERO_ELEMENT_ICE:
                {
                    elementLabel.SetTextEx(Locale.L("ui.dungeon.element.ice"));
                    elementLabel.SetActiveEx(true);
                    break;
                }
                case HeroElement.HERO_ELEMENT_FIRE:
                {
                    elementLabel.SetTextEx(Locale.L("ui.dungeon.element.fire"));
                    elementLabel.SetActiveEx(true);
                    break;
                }
                case HeroElement.HERO_ELEMENT_DEMON:
                {
                    elementLabel.SetTextEx(Locale.L("ui.dungeon.element.demon"));
                    elementLabel.SetActiveEx(true);
                    break;
                }
                case HeroElement.HERO_ELEMENT_NATURE:
                {
                    elementLabel.SetTextEx(Locale.L("ui.dungeon.element.nature"));
                    elementLabel.SetActiveEx(true);
                    break;
                }
                default:
                {
                    elementLabel.SetActiveEx(false);
                    break;
                }
            }
        }

        /// <summary>
        /// Row data for the drop list: the bonus to show, whether it comes from first pass or main
        /// drop, and the double-award type used to mark doubled output.
        /// </summary>
        public class Award
        {
            public ConfBonus Bonus;
            public DungeonFinishAwardType Type;
            public ConfFortuneDoubleAward.DoubleAwardType DoubleType = ConfFortuneDoubleAward.DoubleAwardType.NONE;
        }

        
        /// <summary>
        /// Builds the drop list in order: first-pass items (only while the dungeon is unfinished),
        /// main multi-drop items, then festival bonuses; base exp and money go to the separate
        /// money icons.
        /// </summary>
        private void RefreshDrop(int dungeonId)
        {
            ConfDungeon dungeon = Config.Get<ConfDungeon>(dungeonId);
            if (dungeon == null)
                return;

            List<Award> awards = new List<Award>();

            // First-pass rows and their prompt appear only while the dungeon has not been
            // finished; afterwards the prompt is hidden.
            if (!Bean<DungeonMan>.Instance.IsFinished(dungeonId))
            { // 首通
                if (dungeon.first_pass_drop_items != null)
                {
                    foreach (var bonus in dungeon.first_pass_drop_items)
                    {
                        awards.Add(new Award { Bonus = bonus, Type = DungeonFinishAwardType.FirstPassDrop });
                    }                    
                }

                // 提示
                if (dungeon.first_pass_drop_items != null && dungeon.first_pass_drop_items.Length != 0)
                {
                    dropFirstPassPrompt.SetActiveEx(true);
                }
                else
                {
                    dropFirstPassPrompt.SetActiveEx(false);
                }
            }
            else
            {
                dropFirstPassPrompt.SetActiveEx(false);
            }

            // These base values fill the money icons below, which is why money and exp entries are
            // skipped in the multi-drop loop.
            int baseMoney = DungeonMan.GetDungeonBaseMoney(dungeonId);
            int baseExp = DungeonMan.GetDungeonBaseExp(dungeonId);

            // 普通远征或常规副本产出类型判定（获得翻倍显示）
            ConfFortuneDoubleAward.DoubleAwardType doubleType =
                DoubleAwardTool.GetDoubleType(dungeon.playType, dungeon.id);            

            // 主掉落展示列表(排掉money、exp, 后续根据是否使用倍率展示倍率掉落)            
            ConfMultiDrop multiDrop = Config.Get<ConfMultiDrop>(dungeon.multi_drop_id);
            if (multiDrop != null)
            {
                foreach (var itemRange in multiDrop.drops)
                {
                    // Money and exp are already shown as base values in rewardIconMonies, so
                    // listing them here would show them twice.
                    if (itemRange.type == EGoodsType.GOODS_MONEY || itemRange.type == EGoodsType.GOODS_EXP) 
                        continue;
                    
                    // Only type and id are copied from the drop range; counts are not set on these
                    // rows.
                    ConfBonus bonus = new ConfBonus
                    {
                        bonus_type = itemRange.type,
                        bonus_id = itemRange.id,
                    };
                    awards.Add(new Award { Bonus = bonus, Type = DungeonFinishAwardType.MainDrop, DoubleType = doubleType });                    
                }
            }
            
            // Festival rows are added only when OnShow found an active festival whose index falls
            // within this dungeon's ratio table and a bonus list was parsed.
            if (dungeon.festivalRewardRatios != null && dungeon.festivalRewardRatios.Length != 0 &&
                festivalIndex >= 0 &&
                festivalIndex < dungeon.festivalRewardRatios.Length &&
                festivalBonus != null
            ) { // 节日双倍
                ConfFestivalRewardRatio festivalRewardRatio = dungeon.festivalRewardRatios[festivalIndex];
                if (festivalRewardRatio != null && festivalRewardRatio.festivalRewardRatio != null)
                {
                    // A ratio above zero at position i adds festivalBonus[i]; e.g. ratios {0, 1.5}
                    // with two bonuses add only the second one.
                    for (int i = 0; i < festivalRewardRatio.festivalRewardRatio.Length; ++i)
                    {
                        if (festivalRewardRatio.festivalRewardRatio[i] > 0f && i < festivalBonus.Length)
                        {
                            awards.Add(new Award { Bonus = festivalBonus[i], Type = DungeonFinishAwardType.MainDrop, DoubleType = doubleType });
                        }
                    }
                }
            }


            // Icons fill from slot 0, exp before money, and unused slots are hidden; e.g. exp 0,
            // money 100 with two slots shows money in slot 0 and hides slot 1.
            int index = 0;
            if (baseExp > 0)
            {
                DataAward award = new DataAward(EGoodsType.GOODS_EXP, baseExp);
                if (index < rewardIconMonies.Length)
                {
                    rewardIconMonies[index].SetActiveEx(true);
                    rewardIconMonies[index].ShowEx(award);
                    ++index;
                }
            }

            if (baseMoney > 0)
            {
                DataAward award = new DataAward(EGoodsType.GOODS_MONEY, baseMoney);
                if (index < rewardIconMonies.Length)
                {
                    rewardIconMonies[index].SetActiveEx(true);
                    rewardIconMonies[index].ShowEx(award);
                    ++index;
                }
            }

            while (index < rewardIconMonies.Length)
            {
                rewardIconMonies[index].SetActiveEx(false);
                ++index;
            }
                   
            provider.Set(awards);
            // Rebinding after each refresh replaces the rows shown for the previous dungeon.
            dropItems.SetData(provider, true);                       
        }       

        private void OnClickBtnEnter()
        {
            CheckCurrentDungeonValidate(CommitEnterDungeon);
        }


        /// <summary>
        /// Runs the entry checks in order and stops at the first failure: config present,
        /// DungeonTool.CheckDungeonEnter, then the package-full check; with checkFightPower,
        /// doHandler runs here only when JudgeFightPowerPVE returns true, otherwise it and
        /// SwtichGrowAdvice are handed to that check.
        /// </summary>
        private void CheckCurrentDungeonValidate(EventHandler doHandler, bool checkFightPower = true)
        {
            ConfDungeon dungeon = Config.Get<ConfDungeon>(DungeonId);
            if (dungeon == null)
                return;

            if (!DungeonTool.CheckDungeonEnter(dungeon))
                return;

            if (ItemTool.CheckPackageIsFull(false, new CmdID[] { CmdID.CmdDungeonInfo })) return;

            if (checkFightPower)
            {
                if (DungeonTool.JudgeFightPowerPVE(dungeon, SwtichGrowAdvice, doHandler))
                {
                    doHandler(null, null);
                }
            }
            else
                doHandler(null, null);
        }

        /// <summary>
        /// Opens the grow advice window if its module is unlocked; once that window shows,
        /// obtain-way windows plus this window and the dungeon main window are hidden so the advice
        /// window replaces them.
        /// </summary>
        private void SwtichGrowAdvice(object sender, EventArgs eventArgs)
        {
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GROW_ADVICE))
            {
                UIMan.Instance.NavigateShow(
                    new GUIGrowAdvice.Cmd(),
                    new UINodeEventListener
                    {
                        onNodeShow = (UINodeEvent e) =>
                        {
                            GUIObtainWay.CloseWindows();
                            UIMan.Instance.NavigateHide(CmdID.CmdDungeonInfo, null, true);
                            UIMan.Instance.NavigateHide(CmdID.CmdDungeonMain, null, true);
                        },
                    });
            }
            else
            {
                Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_GROW_ADVICE);
            }
        }

        private void OnClickBtnFactionReinforce()
        {
            // Faction reinforce skips the fight power comparison but still needs the config, entry
            // and package checks to pass.
            CheckCurrentDungeonValidate(OpenFactionReinforce, false);
        }

        private void OpenFactionReinforce(object sender, EventArgs e)
        {
            FactionReinforcementTools.OpenFactionReinforceDungeonEnter(DungeonPlayType.Standard, DungeonId, 0L);
        }
        
        /// <summary>
        /// Obtain-way windows are closed before entry is committed.
        /// </summary>
        private void CommitEnterDungeon(object sender, EventArgs e)
        {
            GUIObtainWay.CloseWindows();

            Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.Standard, DungeonId);
        }

        /// <summary>
        /// List opens tween the panel back toward the dungeon's scene position and hide the window
        /// when the tween ends; if the list scene is gone it logs and hides at once; other opens
        /// restore obtain-way windows first and then hide.
        /// </summary>
        private void OnClickClose()
        {
            CmdActionOpen cmdAction = GetCmdAction();
            if (cmdAction is CmdActionOpenFromList)
            {
                if (DungeonListScene.Instance == null)
                    LogMan.Warning("DungeonListScene.Instance == null");
                else
                {
                    if (!isClosing)
                    {
                        isClosing = true;

                        // Target is the selected dungeon's position in the list scene, so the
                        // panel shrinks back onto the node it was opened from.
                        Vector3 dungeonPos = DungeonListScene.Instance.GetDungeonUIPos(ChapterId, DungeonId);

                        naviBtnsGameObject.SetActiveEx(false);
                        // Scale is reset to one before tweening to zero, in case an open tween was
                        // still running.
                        panelGameObject.transform.localScale = Vector3.one;
                        TweenScale ts = TweenScale.Begin(panelGameObject, tweenDuration, Vector3.zero);
                        TweenPosition.Begin(panelGameObject, tweenDuration, dungeonPos, true);
                        ts.SetOnFinished(new EventDelegate.Callback(OnClose));
                    }
                    // Returning here leaves the hide to the tween's finish callback; a second
                    // click while closing does nothing.
                    return;
                }
            }
            else
            {
                GUIObtainWay.RestoreWindows();
            }

            OnClose();
        }

        private void OnClose()
        {
            UIMan.Instance.NavigateHide(CmdID.CmdDungeonInfo);
        }

        /// <summary>
        /// 向前查看
        /// </summary>
        private void OnClickBtnPrevDungeon()
        {
            int newChapterId;
            // A new id of 0 or less means no earlier dungeon, and an unchanged id means nothing to
            // do; either way the view stays as is.
            int newDungeonId = Bean<DungeonMan>.Instance.GetPreDungeonId(ChapterId, DungeonId, out newChapterId);
            if (newDungeonId > 0)
            {
                if (DungeonId != newDungeonId)
                {
                    // The ids are written to the command action before refreshing, because the
                    // refresh calls read them back through the properties.
                    ChapterId = newChapterId;
                    DungeonId = newDungeonId;

                    RefreshDungeonInfo(ChapterId, DungeonId);
                    RefreshDrop(DungeonId);
                    // Records the new dungeon in the list window's command so that window refers
                    // to the dungeon now shown here.
                    UIMan.Instance.UpdateCmd<GUIDungeonList.Cmd>(
                        (cmd) =>
                        {
                            cmd.action = new GUIDungeonList.CmdActionOpenDungeonInfo
                            {
                                ChapterId = newChapterId,
                                DungeonId = newDungeonId
                            };
                        });
                }
            }
        }

        /// <summary>
        /// 向后查看
        /// </summary>
        private void OnClickBtnNextDungeon()
        {
            int newChapterId;
            // Mirrors the previous-dungeon handler: same id checks, same refresh order and the
            // same update of the list window's command.
            int newDungeonId = Bean<DungeonMan>.Instance.GetNextDungeonId(ChapterId, DungeonId, out newChapterId);
            if (newDungeonId > 0)
            {
                if (DungeonId != newDungeonId)
                {
                    ChapterId = newChapterId;
                    DungeonId = newDungeonId;

                    RefreshDungeonInfo(ChapterId, DungeonId);
                    RefreshDrop(DungeonId);

                    UIMan.Instance.UpdateCmd<GUIDungeonList.Cmd>(
                        (cmd) =>
                        {
                            cmd.action = new GUIDungeonList.CmdActionOpenDungeonInfo
                            {
                                ChapterId = newChapterId,
                                DungeonId = newDungeonId
                            };
                        });
                }
            }
        }

        private void OnClickChangeWarTroop()
        {
            HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack, DungeonId);
        }

        /// <summary>
        /// 横扫副本
        /// </summary>
        private void OnClickCleanout()
        {
            ConfDungeon dungeon = Config.Get<ConfDungeon>(DungeonId);
            if (dungeon == null)
                return;

            string message;
            // On a failed cleanout condition the returned message is shown; on success the fight
            // power check and the package check must both pass before one cleanout runs.
            if (!Bean<DungeonMan>.Instance.CheckDungeonCleanoutCondition(dungeon, out message))
            {
                UIUtils.ShowSystemNormalMessage(message);
            }
            else if (DungeonTool.JudgeFightPowerPVE(dungeon))
            {
                if (ItemTool.CheckPackageIsFull(false, new CmdID[] { CmdID.CmdDungeonInfo })) return;

                ExecuteCleanout(1);
            }
        }

        private void OnClickCleanoutX()
        {
            // The multi-cleanout needs the VIP privilege; the check returns false when it is
            // closed, and the handler then stops.
            if (!Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.DUNGEON_CLEANOUT_XN, true))
                return;
            
            ConfDungeon dungeon = Config.Get<ConfDungeon>(DungeonId);
            if (dungeon == null)
                return;

            string message;
            if (!Bean<DungeonMan>.Instance.CheckDungeonCleanoutCondition(dungeon, out message))
            {
                UIUtils.ShowSystemNormalMessage(message);
            }
            else if (DungeonTool.JudgeFightPowerPVE(dungeon))
            {
                if (ItemTool.CheckPackageIsFull(false, new CmdID[] { CmdID.CmdDungeonInfo })) return;

                // Runs as many cleanouts as the dungeon's cleanout_times, the count shown on
                // cleanoutXLabel.
                ExecuteCleanout(dungeon.cleanout_times);
            }
        }
        /// <summary>
        /// Checks entry again, pauses the fight power indicator animation, then builds a cleanout
        /// controller and shows the result window once FetchData completes.
        /// </summary>
        private void ExecuteCleanout(int times)
        {
            ConfDungeon dungeon = Config.Get<ConfDungeon>(DungeonId);
            if (dungeon == null)
                return;

            if (!DungeonTool.CheckDungeonEnter(dungeon))
                return;

            if (GUIHeroFightPowerIndicator.Instance != null)
            {
                GUIHeroFightPowerIndicator.Instance.PauseAnim = true;
            }

            CmdActionOpenFromCost cmdAction = GetCmdAction() as CmdActionOpenFromCost;

            // When opened from a cost entry, its cost id and count go to the controller; otherwise
            // both are passed as 0.
            if (cmdAction != null && cmdAction.Cost != null)
            {
                DungeonCleanoutController cleanoutController = new DungeonCleanoutController(DungeonId, times,
                    cmdAction.Cost.cost_id, cmdAction.Cost.cost_count);

                cleanoutController.FetchData(cleanoutController.RealCount, () =>
                {
                    UIMan.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdCleanoutResult, cleanoutController));
                });
            }
            else
            {
                DungeonCleanoutController cleanoutController = new DungeonCleanoutController(DungeonId, times, 0, 0);

                cleanoutController.FetchData(cleanoutController.RealCount, () =>
                {
                    UIMan.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdCleanoutResult, cleanoutController));
                });
            }
        }

        private void OnClickStarCondition()
        {
            starConditions.SetActiveEx(true);
            // The panel is shown before relayout so the star rows are measured while active.
            starLayout.Relayout();
        }

        private void OnClickCloseCondition()
        {
            starConditions.SetActiveEx(false);
        }

        private void OnClickRecentPassRole()
        {
            UIMan.Instance.NavigateShow(new GUIDungeonRecentPassedList.Cmd(DungeonId));
        }

        protected override void OnShow()
        {
            base.OnShow();

            isClosing = false;
            
            // Subscriptions made here are removed in OnHide, so the handlers run only while the
            // window is shown.
            Bean<DungeonMan>.Instance.OnDungeonStatusChanged += OnDungeonStatusChanged;
            Bean<DungeonMan>.Instance.OnRecentDungeonAllStarRoleListGet += OnRecentDungeonAllStarRoleListGet;

            // A cost/condition jump confirm or a VIP charge confirm hides this window.
            CostOrConditionCheckTool.OnJumpComfirmCallBack += OnClose;
            Bean<VIPMan>.Instance.OnComfirCharge += OnClose;
            // The festival data is read once per show and used by every RefreshDrop until the next
            // show.
            festivalBonus = GetFortuneFestivalConf(ref festivalIndex);
        }

        protected override void OnHide()
        {
            Bean<DungeonMan>.Instance.OnDungeonStatusChanged -= OnDungeonStatusChanged;
            Bean<DungeonMan>.Instance.OnRecentDungeonAllStarRoleListGet -= OnRecentDungeonAllStarRoleListGet;

            CostOrConditionCheckTool.OnJumpComfirmCallBack -= OnClose;
            Bean<VIPMan>.Instance.OnComfirCharge -= OnClose;
            base.OnHide();
        }

        /// <summary>
        /// Fetch replies for other dungeons are ignored, since the player may have stepped to
        /// another dungeon after the request was sent.
        /// </summary>
        private void OnRecentDungeonAllStarRoleListGet(int dungeonId)
        {
            if (DungeonId == dungeonId)
            {
                if (Bean<DungeonMan>.Instance.Data.status.ContainsKey(dungeonId))
                {
                    DataDungeonStatus status = Bean<DungeonMan>.Instance.Data.status[dungeonId];
                    if (status != null && status.ranks != null && status.ranks.Count > 0)
                    {
                        recentFinishedRole.SetActiveEx(true);
                        roleNameLabel.SetTextEx(status.ranks[0].info.playerName);
                    }
                    else
                    {
                        recentFinishedRole.SetActiveEx(false);
                    }
                }
                else
                {
                    recentFinishedRole.SetActiveEx(false);
                }
            }
        }
        
        /// <summary>
        /// Status changes for the shown dungeon rebuild both panels, so stars, counts and
        /// first-pass rows follow the new state.
        /// </summary>
        private void OnDungeonStatusChanged(int dungeonId)
        {
            if (DungeonId == dungeonId)
            {
                // 用于更新状态
                RefreshDungeonInfo(ChapterId, DungeonId);
                RefreshDrop(DungeonId);
            }
        }
       
        /// <summary>
        /// Without an action the panel is placed at full size at the origin with the navigation
        /// hidden; otherwise the action fills the content and the open mode decides placement.
        /// </summary>
        protected override void OnRefresh()
        {
            CmdActionOpen cmdAction = GetCmdAction();
            if (cmdAction == null)
            {
                panelGameObject.transform.localScale = Vector3.one;
                panelGameObject.transform.localPosition = Vector3.zero;
                naviBtnsGameObject.SetActiveEx(false);
            }
            else
            {
                cmdAction.OnRefresh(this);

                if (cmdAction is CmdActionOpenFromList)
                {                   
                    CmdActionOpenFromList cmdActionFromList = (CmdActionOpenFromList)cmdAction;
                    // Without Smooth the panel snaps into place and the navigation buttons show at
                    // once.
                    if (!cmdActionFromList.Smooth)
                    {
                        panelGameObject.transform.localScale = Vector3.one;
                        panelGameObject.transform.localPosition = Vector3.zero;
                        naviBtnsGameObject.SetActiveEx(true);
                    }
                    else
                    {
                        // Smooth is cleared first so later refreshes of the same command snap
                        // instead of replaying the tween.
                        cmdActionFromList.Smooth = false;
                        panelGameObject.transform.position = cmdActionFromList.Position;
                        panelGameObject.transform.localScale = Vector3.zero;

                        TweenScale ts = TweenScale.Begin(panelGameObject, tweenDuration, Vector3.one);
                        TweenPosition.Begin(panelGameObject, tweenDuration, Vector3.zero);
                        // The navigation buttons and the tutorial trigger wait for the scale tween
                        // to finish so they act on a fully shown panel.
                        ts.SetOnFinished(new EventDelegate.Callback(() =>
                        {
                            naviBtnsGameObject.SetActiveEx(true);
                            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelDungeonShow");
                        }));
                    }
                }
                else
                {
                    // Non-list opens use the base animation, keep the navigation buttons hidden
                    // and fire the tutorial trigger at once.
                    panelGameObject.transform.localScale = Vector3.one;
                    panelGameObject.transform.localPosition = Vector3.zero;
                    naviBtnsGameObject.SetActiveEx(false);
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelDungeonShow");
                }
            }
        }

        /// <summary>
        /// Asks the Lua activity module for the festival config: element 0 is the festival index
        /// and element 1 a table of bonus tables; index is written whenever at least two values
        /// come back, even if the table then yields nothing.
        /// </summary>
        public ConfBonus[] GetFortuneFestivalConf(ref int index)
        {
            var ret = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.ActivityMan", "GetFortuneFestivalConf");
            if (ret != null && ret.Length > 1)
            {
                // Lua numbers arrive as double, so each numeric value is cast through double
                // before int.
                index = (int)(double)ret[0];
                var rsLua = ret[1] as LuaInterface.LuaTable;
                if (rsLua != null && rsLua.Count > 0)
                {
                    try
                    {
                        ConfBonus[] awards = new ConfBonus[rsLua.Count];

                        // Lua tables are 1-based, so entry i goes to slot i - 1; entries that are
                        // not tables or have fewer than five fields become null.
                        for (int i = 1; i <= rsLua.Count; i++)
                        {
                            ConfBonus temp = null;
                            var awardslua = rsLua[i] as LuaInterface.LuaTable;
                            if (awardslua != null && awardslua.Count >= 5)
                            {
                                temp = new ConfBonus()
                                {
                                    bonus_type = (EGoodsType)(int)(double)awardslua["bonus_type"],
                                    bonus_id = (int)(double)awardslua["bonus_id"],
                                };
                            }
                            awards[i - 1] = temp;
                        }
                        return awards;
                    }
                    catch (Exception e)
                    {
                        // Any failure while reading the table (e.g. a missing key failing the
                        // cast) drops the whole list, so RefreshDrop skips festival rows.
                        LogMan.Warning("解析ConfBonus失败:{0}", e);
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Maps tutorial aliases to the objects a tutorial step highlights; unknown aliases return
        /// null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnBattle")
            {
                return (btnEnter != null) ? btnEnter.gameObject : null;
            }
            else if (buttonAlias == "ClickBtnChangeTroop")
            {
                return btnChangeWarTroop;
            }
            else if (buttonAlias == "ClickBtnCleanOut")
            {
                return (btnCleanout != null) ? btnCleanout.gameObject : null;
            }
            else if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }

            return null;
        }

        /// <summary>
        /// Runs the click behind a tutorial alias as if the player had pressed it.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnBattle")
            {
                OnClickBtnEnter();
            }
            else if (buttonAlias == "ClickBtnChangeTroop")
            {
                OnClickChangeWarTroop();
            }
            else if (buttonAlias == "ClickBtnCleanOut")
            {
            }
        }
    }
}
