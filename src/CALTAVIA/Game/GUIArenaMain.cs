/*
 * Arena main window serving two modes, normal arena and top tournament, picked from the uiType of
 * the Cmd attached to the window. Before each show it creates the matching strategy object and
 * preloads that mode's background scene. Every button click and the enemy list come from that
 * strategy, so it must exist before OnRefresh, OnShow or any click. Once the scene reports its
 * position data, the self item and player items are anchored to the model slots. Slot 0 holds the
 * local player and slots 1 and up hold the enemies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;

using Client;
using Client.Character;

namespace CALTAVIA.Game
{
    public class GUIArenaMain : GUIWindow
    {
        /// <summary>
        /// Clicks on these buttons are forwarded to the current strategy from InitUIEvent.
        /// </summary>
        public GameObject fightHistoryButton, ruleDescriptButton, rankingButton, arenaShopButton, refreshenListButton,
        oneTimeRewardButton, defendTroopButton;

        public GameObject tutorialArea1, tutorialArea2;

        public GameObject highRankArwardPrompt;

        public GUIArenaSelfItem self;
        public List<GUIArenaPlayerItem> players;

        public GameObject everydayAward;
        public UIUnifiedIcon[] awards;
        public UILabel awardsHint;
        public BoxCollider awardsArea;


        public GameObject arenaBtnRoot;
        public GameObject topTournamentBtnRoot;

        public UILabel labSelfName;
        public UILabel labSelfFightPower;
        public UILabel labSelfRank;
        public UILabel labRefreshCount;
        public Collider btnBuyRefreshCount;
        public Collider btnTopTournamentAward;
        public Collider btnTopTournamentRankingList;
        public Collider btnTopTournamentHistory;

        private const int AwardCount = 2;


        /// <summary>
        /// Display mode of the window, read back from the Cmd that opened it.
        /// </summary>
        public enum UIType
        {
            NormalArena = 1,
            TopTournament = 2,
        }

        /// <summary>
        /// Navigation command that carries the mode; the window reads it back through
        /// GetCmd&lt;Cmd&gt;.
        /// </summary>
        public class Cmd : CmdBase
        {
            public ICmdAction<GUIArenaMain> action;
            public UIType uiType;

            public Cmd(UIType type, CmdID id)
                : base(id)
            {
                this.uiType = type;

            }
        }

        /// <summary>
        /// Currency bar command for normal arena mode. It shares its layout and regulation callback
        /// with the top-tournament variant, and only the command ID differs.
        /// </summary>
        public class CmdNormalArenaCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdNormalArenaCommonCurrency()
                : base(CmdID.CmdArenaCommonCurrency)
            {
                this.info = GUICommonCurrency.LayoutArenaMoneyAndCash;
                this.regulationCallBack = UIRegulationMan.ShowArenaRegulation;
            }
        }

        public class CmdTopTournamentCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdTopTournamentCommonCurrency()
                : base(CmdID.CmdTopTournamentEntryCommonCurrency)
            {
                this.info = GUICommonCurrency.LayoutArenaMoneyAndCash;
                this.regulationCallBack = UIRegulationMan.ShowArenaRegulation;
            }
        }

        /// <summary>
        /// Falls back to NormalArena when no Cmd is attached.
        /// </summary>
        private UIType uiType
        {
            get
            {
                var cmd = GetCmd<Cmd>();
                return cmd != null ? cmd.uiType : UIType.NormalArena;
            }
        }

        /// <summary>
        /// Unlike uiType, this returns false for every type when no Cmd is attached.
        /// OnPreloadBeforeShow then creates no new strategy and preloads no scene.
        /// </summary>
        private bool IsUITypeX(UIType type)
        {
            var cmd = GetCmd<Cmd>();
            return cmd != null && cmd.uiType == type;
        }

        /// <summary>
        /// A fresh strategy is built and initialized before every show, so switching modes between
        /// openings swaps in the matching behaviour.
        /// </summary>
        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            if (IsUITypeX(UIType.NormalArena))
                strategy = new NormalArenaMainStrategy(this);
            else if (IsUITypeX(UIType.TopTournament))
                strategy = new TopTournamentArenaStrategy(this);
            strategy.OnInit();

            if (IsUITypeX(UIType.NormalArena))
                UIBackgroundScene.PreloadBeforeShow(operations, UISceneModelSituation.Arena);
            else if (IsUITypeX(UIType.TopTournament))
                UIBackgroundScene.PreloadBeforeShow(operations, UISceneModelSituation.TopTournament);
        }

        protected override void OnInit()
        {
            base.OnInit();

            InitUIEvent();
        }

        /// <summary>
        /// The strategy updates its data first, and then the item anchors are re-applied to the
        /// scene positions.
        /// </summary>
        protected override void OnRefresh()
        {
            base.OnRefresh();

            strategy.OnRefresh();
            ToFollow();
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Subscribed before LoadScene is called so the items can be anchored once scene data
            // arrives. OnHide removes the same handler, which keeps subscriptions from piling up
            // across shows.
            UIBackgroundSceneTool.OnSceneDataLoad += ToFollow;

            UIBackgroundScene.LoadScene(this);
            this.strategy.OnShow();
        }

        protected override void OnHide()
        {
            base.OnHide();

            strategy.OnHide();

            UIBackgroundScene.UnloadScene();

            UIBackgroundSceneTool.OnSceneDataLoad -= ToFollow;
        }


        /// <summary>
        /// Mode-specific behaviour chosen in OnPreloadBeforeShow.
        /// </summary>
        ArenaMainStrategy strategy;

        /// <summary>
        /// Each lambda reads the strategy field at click time, so handlers registered once in
        /// OnInit follow whichever strategy the latest preload created.
        /// </summary>
        private void InitUIEvent()
        {
            fightHistoryButton.OnClick(() => { strategy.OnClickButton(ArenaMainStrategy.EButtonType.FightHistory); });
            arenaShopButton.OnClick(() => { strategy.OnClickButton(ArenaMainStrategy.EButtonType.ArenaShop); });
            rankingButton.OnClick(() => { strategy.OnClickButton(ArenaMainStrategy.EButtonType.Ranking); });
            refreshenListButton.OnClick(() => { strategy.OnClickButton(ArenaMainStrategy.EButtonType.Refreshen); });
            defendTroopButton.OnClick(() => { strategy.OnClickButton(ArenaMainStrategy.EButtonType.Defend); });
            oneTimeRewardButton.OnClick(() => { strategy.OnClickButton(ArenaMainStrategy.EButtonType.OneTimeReward); });
            awardsArea.OnClick(() => { strategy.OnClickButton(ArenaMainStrategy.EButtonType.Regulation); });

            self.InitUI();
            for (int i = 0; i < players.Count; ++i)
            {
                players[i].InitUI();
            }
        }


        /// <summary>
        /// Expects exactly one scene position per player item plus one for the local player at
        /// index 0. With 4 player items it needs 5 positions, and item i follows position i + 1.
        /// Any other count, or no data, leaves the anchors untouched.
        /// </summary>
        private void ToFollow()
        {
            var eps = UIBackgroundSceneTool.GetScenePosData();
            int playerCount = players.Count;
            if ((eps != null) && (eps.Length == playerCount + 1))
            {
                self.InitFollow(eps[0]);
                for (int i = 0; i < playerCount; ++i)
                    this.players[i].InitFollow(eps[i + 1], uiType, i);
            }
        }

        /// <summary>
        /// Copies the opponent's appearance fields into a PlayerInfo so the background scene can
        /// build a character model for it.
        /// </summary>
        private PlayerInfo ToPlayerInfo(DataArenaEnemyItem item)
        {
            return new PlayerInfo(-1)
            {
                CareerId = item.careerId,
                FaceStyle = item.faceId,
                HairStyle = item.hairId,
                HairColorID = item.hairColor,
                HeroId = item.mainHeroId,
                features = item.features,
            };
        }

        /// <summary>
        /// Scene slot 0 is reserved for the local host player and its current main hero.
        /// </summary>
        public void LoadSelfModel()
        {
            PlayerInfo player = PlayerManager.Instance.GetHostPlayer().info;
            DataHero mainHero = Bean<HeroMan>.Instance.GetMain();
            UIBackgroundScene.Instance.SetPlayer(0, player, mainHero, CharacterActionType.ACTION_STAND);

        }

        /// <summary>
        /// Places each enemy's model in scene slot i + 1 and updates the matching item. The loop
        /// stops at the first null enemy or when either list runs out. The first hero entry decides
        /// the model: if it is the main hero, the model is built from the player's appearance.
        /// Otherwise it is a demo hero from the hero config, replaced by the augite's hero when
        /// augiteId is non-zero and that augite config exists. If no hero config is found, the slot
        /// keeps its model but the item is still updated.
        /// </summary>
        public void UpdateEnemiesItems()
        {
            var enemies = strategy.GetEnemyItemDatas();

            if (enemies == null)
                return;

            for (int i = 0; i < players.Count && enemies.Count > i && enemies[i] != null; ++i)
            {
                if (enemies[i].heroDatas[0].isMainHero)
                {
                    UIBackgroundScene.Instance.SetPlayer(i + 1, ToPlayerInfo(enemies[i]), CharacterActionType.ACTION_STAND);
                }
                else
                {
                    ConfHero conf = Config.Get<ConfHero>(enemies[i].heroDatas[0].heroId);
                    if (enemies[i].heroDatas[0].augiteId != 0)
                    {
                        ConfAugite ca = Config.Get<ConfAugite>(enemies[i].heroDatas[0].augiteId);
                        if (ca != null)
                        {
                            conf = Config.Get<ConfHero>(ca.hero_id);
                        }
                    }

                    if (conf != null)
                    {
                        DemoHero demoHero = new DemoHero(conf, LayerConstants.UIModelLayer, false, false, true);
                        UIBackgroundScene.Instance.SetPlayer(i + 1, demoHero, CharacterActionType.ACTION_STAND);
                    }
                }

                players[i].UpdateUI(enemies[i]);
                players[i].Index = i;
            }


        }


        /// <summary>
        /// Maps tutorial aliases to target objects. For "ClickEnemy", param is 1-based: param 2
        /// returns players[1]. Unknown aliases and "ClickBattle" return null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "IntroduceArea1")
                return tutorialArea1;
            else if (buttonAlias == "IntroduceArea2")
                return tutorialArea2;
            else if (buttonAlias == "WholeUI")
                return this.gameObject;
            else if (buttonAlias == "ClickBtnRefreshList")
            {
                return refreshenListButton;
            }
            else if (buttonAlias == "ClickEnemy")
            {
                if (this.players != null && this.players.Count >= param && this.players[param - 1] != null)
                    return this.players[param - 1].gameObject;
            }
            else if (buttonAlias == "ClickBattle")
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Performs the tutorial action for an alias. "ClickEnemy" presses the 1-based enemy's
        /// fight button, and "ClickBtnRefreshList" acts only when the normal-arena strategy is
        /// active.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickEnemy")
            {
                if (this.players != null && this.players.Count >= param && this.players[param - 1] != null)
                    this.players[param - 1].OnClickFightButton();
            }
            else if (buttonAlias == "ClickBattle")
            {
                return;
            }
            else if (buttonAlias == "ClickBtnRefreshList")
            {
                var nmSt = strategy as NormalArenaMainStrategy;
                if (nmSt != null)
                    nmSt.OnClickButton(ArenaMainStrategy.EButtonType.Refreshen);
            }

        }
    }
}
