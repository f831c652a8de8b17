/*
 * Two UI helpers. RemoteUserModelRender keeps one DemoHero and one DemoModel and ticks both each
 * frame through UpdateDemoPlayer. It shows them through a UIRenderToTexture cached by InitUI,
 * which SetActive needs to have been called first. TopTournamentArenaStrategy fills the arena main
 * window for the top tournament. OnInit caches the trial arena module and trial data, OnShow
 * subscribes to the enemy-data and award-list events and asks for enemy data, and OnHide removes
 * those same handlers. The enemy-data handler shows pending history rewards, refreshes the award
 * prompt and redraws the enemy list.
 */
using System.Collections.Generic;
using UnityEngine;
using Client;
using System;
using CALTAVIA.Unity;
using Client.Character;

namespace CALTAVIA.Game
{
    public class RemoteUserModelRender
    {
        private DemoHero demoPlayer;

        private DemoModel demoModel;

        /// <summary>
        /// May stay null. Both Show overloads skip attaching the object to the texture when it is
        /// null, but SetActive uses it without a check.
        /// </summary>
        private UIRenderToTexture cachedRenderToTexture;

        public void InitUI(UIRenderToTexture renderToTexture)
        {
            cachedRenderToTexture = renderToTexture;
        }

        #region Update

        public void UpdateDemoPlayer()
        {
            if (demoPlayer != null)
                demoPlayer.Tick(Time.deltaTime);

            if (demoModel != null)
                demoModel.Tick(Time.deltaTime);
        }

       

        #endregion

        #region Show
        /// <summary>
        /// Builds a PlayerInfo from the appearance ids and passes the new hero to Show(DemoHero). A
        /// heroId of 0 or less is logged and replaced with the hero_id configured for careerId.
        /// </summary>
        public void Show(int careerId, int faceId, int haired, int hairColor, int heroId, CharacterActionType action = CharacterActionType.ACTION_SELECTION)
        {
            int heroId2 = heroId;
            if (heroId2 <= 0)
            {
                LogMan.Crash("RemoteUserModelRender called but heroId is invalid! {0}", heroId);
                heroId2 = Config.Get<ConfRoleCareer>(careerId).hero_id;
            }
            PlayerInfo playerInfo = new PlayerInfo(-1)
            {
                CareerId = careerId,
                FaceStyle = faceId,
                HairStyle = haired,
                HairColorID = hairColor,
                HeroId = heroId2
            };
            // This local shadows the field. The field is only assigned inside the overload called
            // next, which also destroys the hero shown before.
            DemoHero demoPlayer = new DemoHero(playerInfo, LayerConstants.UIModelLayer, false);
            this.Show(demoPlayer, action);
        }

        public void Show(DemoHero demoHero, CharacterActionType action = CharacterActionType.ACTION_SELECTION)
        {
            if (demoHero == null)
            {
                LogMan.Crash("demoHero is null");
                return;
            }

            // The old hero is destroyed before the field changes, so a caller should not keep
            // using a hero once another has replaced it here.
            if (this.demoPlayer != demoHero && this.demoPlayer != null)
            {
                this.demoPlayer.Destroy();
            }
            this.demoPlayer = demoHero;
            this.demoPlayer.PlayAction(action);

            if (cachedRenderToTexture != null)
                cachedRenderToTexture.Set3dObject(demoHero.View.Root, "hero_portrait");
        }

        public void Show(DemoModel demoModel, string actName)
        {
            if (demoModel == null)
            {
                LogMan.Crash("demoHero is null");
                return;
            }

            // Like the hero overload, a reference check keeps the model already shown from being
            // destroyed when it is passed again. Only the previous model is destroyed.
            if(this.demoModel != demoModel && this.demoModel != null)
            {
                this.demoModel.Destroy();
            }
            this.demoModel = demoModel;
            this.demoModel.PlayAction(actName);
            if (cachedRenderToTexture != null)
                cachedRenderToTexture.Set3dObject(demoModel.View.Root, "hero_portrait");
        }
        #endregion

        /// <summary>
        /// Turns whichever of the hero and the model is present into a silhouette. The model
        /// additionally needs a non-null View.
        /// </summary>
        public void SetDraken()
        {
            if (this.demoPlayer != null)
            {
                this.demoPlayer.Silhouette();
            }

            if (this.demoModel != null && this.demoModel.View != null)
            {
                this.demoModel.View.Silhouette();
            }
        }

        public void SetActive(bool active)
        {
            cachedRenderToTexture.Texture.SetEnabledEx(active);
        }

        // free up demo player
        public void Destroy()
        {
            if(demoPlayer != null)
            {
                demoPlayer.Destroy();
            }

            if(demoModel != null)
            {
                demoModel.Destroy();
            }
        }

    }

    public class TopTournamentArenaStrategy : ArenaMainStrategy
    {
        /// <summary>
        /// Both fields are set only in OnInit. OnShow, OnHide and the handlers use them without
        /// null checks, so OnInit has to run first.
        /// </summary>
        private TrialArenaModule cachedModule;
        private DataTrialRun cachedData;
        public TopTournamentArenaStrategy(GUIArenaMain window) : base(window)
        {

        }

        public override List<DataArenaEnemyItem> GetEnemyItemDatas()
        {
            return LuaGameAPI.GetTopTournamentEnemyDatas();
        }

        public override void OnInit()
        {
            cachedModule = Bean<TrialMan>.Instance.Arena as TrialArenaModule;
            cachedData = Singleton<DataRun>.Instance.trials;
        }

        public override void OnShow()
        {
            // The handlers added here are the same methods that OnHide removes, so each show and
            // hide pair leaves no subscription behind.
            cachedModule.onEnemyDatasRes += RefreshUIOnEnemiesDatasResAfterRankChanged;
            Bean<TrialMan>.Instance.OnArenaHighRankAwardGotListChanged += this.UpdatePromptShow;
            // The handler is subscribed before the request, so a response raised during this call
            // is still handled.
            cachedModule.CommitRequestEnemyDatasIfNeed();
            win.arenaBtnRoot.SetActiveEx(false);
            win.topTournamentBtnRoot.SetActiveEx(true);
        }

        public override void OnRefresh()
        {
            // Two-line label: role name, then current server name.
            win.labSelfName.SetTextEx(string.Format("{0}\n{1}", Bean<RoleMan>.Instance.GetRole().name, Bean<ServerMan>.Instance.GetCurrentServerName()));
            win.labSelfFightPower.SetTextEx(Locale.L("ui_trial_arena_match_vs_fight_power", Bean<RoleMan>.Instance.GetRole().fightpower.ToString()));
        }

        public override void OnHide()
        {
            cachedModule.onEnemyDatasRes -= RefreshUIOnEnemiesDatasResAfterRankChanged;
            Bean<TrialMan>.Instance.OnArenaHighRankAwardGotListChanged -= this.UpdatePromptShow;
        }

        /// <summary>
        /// The history reward dialog opens only when the flag is set and the list is non-empty. The
        /// flag is cleared either way, so the dialog appears at most once per set. After 0.1
        /// seconds, if the arena tutorial is not forced, any tutorial step waiting for the arena
        /// page is tried. The rank-down prompt is then marked, the award prompt refreshed, and the
        /// enemy data changed before the window redraws its items.
        /// </summary>
        private void RefreshUIOnEnemiesDatasResAfterRankChanged()
        {
            // refresh reward, if there is 
            if (Singleton<DataRun>.Instance.trials.showHistoryReward && Singleton<DataRun>.Instance.trials.historyReward != null && Singleton<DataRun>.Instance.trials.historyReward.Count > 0)
            {
                ItemTool.ShowGetItemDialog(Singleton<DataRun>.Instance.trials.historyReward);
            }
            Singleton<DataRun>.Instance.trials.showHistoryReward = false;

            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, new Action(() =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_ARENA))
                {
                    //引导尝试触发一个等待"打开竞技场主界面"触发的引导
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageAreaMainShow");
                }
            }));
            

            cachedModule.MarkRankDownPromptChecked();
            UpdatePromptShow();
            
            // refresh enemy 
            cachedModule.ChangeEnemyData();
            win.UpdateEnemiesItems();
        }

        /// <summary>
        /// On a first arena visit that needs a fake rank, it uses the rank of the last shown enemy
        /// plus one, or 0 if the list is empty. For example, a last rank of 50 gives 51. The rank
        /// is stored in TrialArenaModule.FirstFakeRank and applied before the self item is drawn.
        /// </summary>
        private void UpdateSelfUIItem()
        {
            cachedData.UpdateCurUserData(BattlePositionType.Attack);

            if (win.self != null)
            {
                bool needFakeRank = cachedData.NeedFakeRankWhenFirstPlayArena();
                if (needFakeRank)
                {
                    int fakeRank = 0;
                    if (cachedModule.CurShowItemList != null && cachedModule.CurShowItemList.Count > 0)
                        fakeRank = cachedModule.CurShowItemList[cachedModule.CurShowItemList.Count - 1].rank + 1;

                    TrialArenaModule.FirstFakeRank = fakeRank;
                    cachedData.FakeRank(TrialArenaModule.FirstFakeRank);
                }
                win.self.UpdateUI(cachedData.CurUserData);
            }
        }

        /// <summary>
        /// The high-rank award prompt object is active only while GetArenaPromptCount returns 0 or
        /// less.
        /// </summary>
        private void UpdatePromptShow()
        {
            win.highRankArwardPrompt.SetActiveEx((Bean<TrialMan>.Instance.GetArenaPromptCount() <= 0));
        }
    }
};
