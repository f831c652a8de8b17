/*
 * Runs the trial level-select screen. A 3D background scene holds five checkpoints, and a queue of
 * timed animation nodes plays the progress animations between them. OnInit builds five checkpoint
 * objects and three road orderings of them. OnShow starts the scene load, and OnSceneDataLoaded
 * places the demo models, sets the start state and queues animations through PlayAnimationsBefore.
 * Each late update, Tick runs the front node of the queue and keeps the UI locked until the queue
 * drains, then raises EventAllNodesDone. Clicking a checkpoint opens the level info panel, whose
 * start button enters the dungeon. After a chapter's last level, PrepareNewScene slides a stripped
 * clone of the scene in to replace the old one.
 */
namespace CALTAVIA.Game
{
    using Client;
    using Client.Character;
    using CALTAVIA.Unity;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Unique.Cameras;

    /// <summary>
    /// Window that owns the checkpoint objects, the animation queue and the level info panel.
    /// HeroTrialMan supplies progress and config lookups; UIHeroTrialBackgroundScene holds the
    /// scene objects.
    /// </summary>
    public class GUIHeroTrialSelectLevel : GUIWindow
    {
        public GameObject levelInfo;
        public UILabel chapterTitle;
        public UILabel levelTitle;
        public UILabel levelDescription;
        public UILabel challengeCount;
        public UILabel fightPower;
        public UILabel decreasedFightPower;
        public UISprite DeleteBar;
        public UILabel assistHint;
        public GameObject closeBtn;
        public GameObject startBtn;
        public GameObject closeLock;
        public UIList lstRewards;
        public GUIHeroTrialCheckPointItem[] checkPointItems;
        public UISprite spHeroHead;
        public Transform heroHeadBeginPosition;
        public Transform heroHeadOutScreenPosition;
        public GameObject Locker;
        public GameObject requestAidBtn;
        public GameObject modifyTroopBtn;
        public UISprite[] recommendLeaderIcons;
        /// <summary>
        /// Dungeon of the level shown in the info panel, set by OpenLevelInfoDialogue; it stays 0
        /// until a panel has been opened.
        /// </summary>
        private int dungeonId;
        /// <summary>
        /// Road type (0 to 2) maps to road position (0 to 4), which maps to a checkpoint. All three
        /// roads share the same five checkpoint objects in different orders.
        /// </summary>
        private Dictionary<int, Dictionary<int, HeroTrialLevelCheckPoint>> dicRoadtypeToCheckPoints;
        /// <summary>
        /// Five checkpoints in creation order; each one's debugOrgIndex equals its index here.
        /// </summary>
        private List<HeroTrialLevelCheckPoint> lstCheckPoints;
        private UIHeroTrialBackgroundScene backgroundScene;
        private Camera sceneCamera;
        /// <summary>
        /// Checkpoints per chapter; the loops below use the same number as a literal 5.
        /// </summary>
        private const int CheckPointsCount = 5;
        /// <summary>
        /// Name of the scene child that PrepareNewScene clones and slides.
        /// </summary>
        private const string sceneName = "3d01";
        /// <summary>
        /// Child name that RemoveCopyedModelAndCheckPoints strips from the cloned scene; DemoModel
        /// instances are also created with this name.
        /// </summary>
        private const string DemoModelStr = "DemoModel";
        private const string DemoHeroStr = "demoHero";
        /// <summary>
        /// Matched with Contains, so any child whose name includes it counts.
        /// </summary>
        private const string TaiziStr = "taizi";
        private DemoHero demoHero;
        /// <summary>
        /// Scene object that slides out during a chapter change; OnNewSceneMoveDone destroys it.
        /// </summary>
        private GameObject oldScene;
        private HeroTrialMan heroTrialMan;
        /// <summary>
        /// Camera pose captured in OnSceneDataLoaded and restored when the info panel closes.
        /// </summary>
        private Vector3 orgCameraPos;
        private Quaternion orgCameraRotation;
        private TweenAlpha windowTweenAlhpa;
        private TweenPosition windowTweenPosition;
        /// <summary>
        /// Created once in OnInit so that the same instance can be added to the alpha tween and
        /// later removed from it.
        /// </summary>
        private EventDelegate OnTweenFinishedDel;
        private Color orgLableColor;
        /// <summary>
        /// Makes sure the shared UI lock is requested only once per run of the queue.
        /// </summary>
        private bool lockedUI;
        public float moveTime = 1f;
        /// <summary>
        /// Local position of the cloned scene under the old scene's parent before both slide.
        /// </summary>
        private static readonly Vector3 newScenePos = new Vector3(20f, 0f, 0f);
        /// <summary>
        /// Models replaced during a chapter change; they are destroyed only after the slide
        /// finishes, so they stay visible while moving.
        /// </summary>
        private List<DemoModel> lstDemoModelForDestroy = new List<DemoModel>();
        /// <summary>
        /// Effects cloned through RequireEffect are recorded here.
        /// </summary>
        private List<GameObject> lstEffectForDistory = new List<GameObject>();
        private Quaternion pointCamerLocalRotation = Quaternion.Euler(73.99f, 83.02f, 83.29f);
        private Vector3 pointLocalPos = new Vector3(-0.471f, 9.161f, 1.23f);
        /// <summary>
        /// Nodes run strictly one after another in FIFO order, and only the front node is ticked.
        /// </summary>
        private Queue<LevelAnimationNode> queue = new Queue<LevelAnimationNode>();
        /// <summary>
        /// Timing values in seconds for the win animation sequence and the camera return.
        /// </summary>
        public float testAfterCheckPointReverseTime = 0.8f;
        public float testAfterHeroDemoHideTime = 0.4f;
        public float testBeforeCheckPointReverseTime = 0.4f;
        public float testCameraMoveTime = 0.7f;
        public float testCheckPointReversingDuration = 0.5f;
        public float testHeroSpOffset = 0.3f;
        public float testSpTime = 0.7f;
        public float testWaitTime = 1f;

        /// <summary>
        /// Raised by Tick on the frame the queue becomes empty.
        /// </summary>
        public event Action EventAllNodesDone;

        public Quaternion PointCamerLocalRotation
        {
            get
            {
                return this.pointCamerLocalRotation;
            }
        }

        public Vector3 PointLocalPos
        {
            get
            {
                return this.pointLocalPos;
            }
        }

        public Camera SceneCamera
        {
            get
            {
                return this.sceneCamera;
            }
        }

        public List<HeroTrialLevelCheckPoint> LstCheckPoints
        {
            get
            {
                return this.lstCheckPoints;
            }
        }

        /// <summary>
        /// The node starts at the next Tick after every earlier node has ended.
        /// </summary>
        public void Add(LevelAnimationNode node)
        {
            this.queue.Enqueue(node);
        }

        /// <summary>
        /// Fills road positions 0 to 4 with lstCheckPoints[index[i]]. For index {0,2,1,3,4},
        /// position 1 gets the checkpoint whose debugOrgIndex is 2. index needs at least five
        /// entries, and dicRoad must be empty, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        private void AddCheckPointToDictionary(Dictionary<int, HeroTrialLevelCheckPoint> dicRoad, params int[] index)
        {
            for (int i = 0; i < 5; i++)
            {
                dicRoad.Add(i, this.lstCheckPoints[index[i]]);
            }
        }

        /// <summary>
        /// Queued last in PlayHeroSpriteAndPointAnimation, so it runs after the hero has appeared
        /// at the cleared checkpoint.
        /// </summary>
        public void AddCheckAfterHeroShowed()
        {
            CheckAfterLevelWinned node = new CheckAfterLevelWinned(this);
            this.Add(node);
        }

        public void AddDialogueNode(UINodeEventListener listener, int dialogueId, float waitTime)
        {
            ShowDialogueNode node = new ShowDialogueNode(listener, dialogueId, waitTime);
            this.Add(node);
        }

        /// <summary>
        /// Collects model bundle paths for the current chapter. When a scene change is pending, it
        /// also adds the next chapter's paths, so the models for both chapters are loaded before
        /// the window shows. For example, chapter 3 with a pending change loads the checkpoint
        /// models of chapters 3 and 4.
        /// </summary>
        private void AddPreloadCheckPointModelOperations(IList<IBundleLoadOperation> operations)
        {
            int currentChapterId = this.heroTrialMan.CurrentChapterId;
            List<string> modelBundlePaths = this.heroTrialMan.GetNeedPreLoadCheckPointsPathsByChapterId(currentChapterId);
            if (this.heroTrialMan.IsNeedChangeNextScene)
            {
                int nextChapId = currentChapterId + 1;
                List<string> pathsInNextChapter = this.heroTrialMan.GetNeedPreLoadCheckPointsPathsByChapterId(nextChapId);
                if ((modelBundlePaths != null) && (pathsInNextChapter != null))
                {
                    modelBundlePaths.AddRange(pathsInNextChapter);
                }
            }
            for (int i = 0; i < modelBundlePaths.Count; i++)
            {
                operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(modelBundlePaths[i]));
            }
        }

        /// <summary>
        /// Adds one load operation per entry of dicPreLoadBundlePath, fetching paths by position 0
        /// to Count-1.
        /// </summary>
        private void AddPreloadEffectOperations(IList<IBundleLoadOperation> operations)
        {
            for (int i = 0; i < HeroTrialMan.dicPreLoadBundlePath.Count; i++)
            {
                operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(HeroTrialMan.GetPreLoadPathByIndex(i)));
            }
        }

        public void AddReversingAnimationNode(HeroTrialLevelCheckPoint checkPoint, float duration)
        {
            this.Add(new PlayReversingAnimationNode(checkPoint, duration));
        }

        /// <summary>
        /// A bare node that only waits for time seconds and then calls onExit. A time of 0 is used
        /// below to run an action at its fixed place in the sequence.
        /// </summary>
        public void AddWaitNode(float time, Action onExit = null)
        {
            LevelAnimationNode node = new LevelAnimationNode();
            node.EventNodeExit += onExit;
            node.DurationTime = time;
            this.Add(node);
        }

        /// <summary>
        /// Drops pending nodes without calling their Exit and hides the click-blocking locker. It
        /// releases the UI lock under the same "LockForHerotrial" key that Tick uses.
        /// </summary>
        private void ClearQueue()
        {
            this.queue.Clear();
            this.Locker.SetActive(false);
            this.lockedUI = false;
            if (Bean<UIMan>.Instance.IsUILocked)
            {
                Bean<UIMan>.Instance.SetUILocked(false, "LockForHerotrial", true);
            }
        }

        /// <summary>
        /// Reverses what opening the panel changed: checkpoint clicks are re-enabled, hidden
        /// checkpoints and roads are shown, and the camera eases back to the saved pose over
        /// testCameraMoveTime. The alpha tween plays backwards, and its finish callback deactivates
        /// the panel.
        /// </summary>
        private void CloseLevelInfoDialogue()
        {
            this.SetAllGUICheckPointItemColliders(true);
            this.ShowCheckPointsAndRoad();
            SmartCamera.Instance.RedefineSmoothTime(this.testCameraMoveTime);
            SmartCamera.Instance.SetSmoothPosition(this.orgCameraPos);
            SmartCamera.Instance.SetSmoothRotation(this.orgCameraRotation);
            SmartCamera.Instance.Stay();
            this.windowTweenAlhpa.AddOnFinished(this.OnTweenFinishedDel);
            this.windowTweenAlhpa.PlayReverse();
        }

        /// <summary>
        /// Has the EventHandler signature so it can be passed to JudgeFightPowerPVE as the callback
        /// that enters the dungeon.
        /// </summary>
        private void CommitEnterDungeon(object sender, EventArgs e)
        {
            Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.HeroTrial, this.dungeonId, 0L, 0L, new object[0]);
        }

        /// <summary>
        /// Unregisters itself first, so the forward alpha play in OpenLevelInfoDialogue does not
        /// hide the panel again.
        /// </summary>
        private void DelaySetActiveFalse()
        {
            this.windowTweenAlhpa.RemoveOnFinished(this.OnTweenFinishedDel);
            this.levelInfo.SetActiveEx(false);
        }

        /// <summary>
        /// Linear scan of the road's five entries. It returns null for an unknown road type or an
        /// unmatched index.
        /// </summary>
        private HeroTrialLevelCheckPoint FindCheckPointByOriginalIndex(int roadType, int index)
        {
            if (!this.dicRoadtypeToCheckPoints.ContainsKey(roadType))
            {
                return null;
            }
            foreach (KeyValuePair<int, HeroTrialLevelCheckPoint> pair in this.dicRoadtypeToCheckPoints[roadType])
            {
                if (pair.Value.debugOrgIndex == index)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns an empty parallel container with the given duration; PrepareNewScene adds the
        /// two scene moves to it.
        /// </summary>
        public MultiParallelNode GetPrepareNewSceneNodes(float time)
        {
            MultiParallelNode node = new MultiParallelNode();
            node.DurationTime = time;
            return node;
        }

        /// <summary>
        /// Chapter 6 reads chapter 5's config. The config value is shifted down by one to match the
        /// road keys, so rode_type 3 gives road 2. With no config, the result is road 1.
        /// </summary>
        private int GetRoadType(int chapterId)
        {
            if (chapterId == 6)
            {
                chapterId--;
            }
            int nResult = 1;
            ConfHeroTrialChapter conf = Config.Get<ConfHeroTrialChapter>(chapterId, true);
            if (conf != null)
            {
                nResult = conf.rode_type - 1;
            }
            return nResult;
        }

        /// <summary>
        /// Resolves tutorial aliases to scene objects. It returns null for an unknown alias or when
        /// the first checkpoint item is absent.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstPoint")
            {
                if (((this.checkPointItems != null) && (this.checkPointItems.Length > 0)) && (this.checkPointItems[0] != null))
                {
                    return this.checkPointItems[0].gameObject;
                }
            }
            else
            {
                if (buttonAlias == "ClickBtnStart")
                {
                    return this.startBtn;
                }
                if (buttonAlias == "WholeUI")
                {
                    return base.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// For example, chapter 2, number 3 gives "2 - 3".
        /// </summary>
        private string GenNumericalTitle(int chapterId, int index)
        {
            return string.Format("{0} - {1}", chapterId.ToString(), index.ToString());
        }

        /// <summary>
        /// A dialogue id of 0 means the level has no dialogue before it.
        /// </summary>
        private bool HaveDialogueBefore(ConfHeroTrialLevel confLevel)
        {
            return ((confLevel != null) && (confLevel.dialogue_id_before != 0));
        }

        /// <summary>
        /// Hides every checkpoint except the one given, then hides all roads.
        /// </summary>
        public void HideCheckPointsAndRoad(HeroTrialLevelCheckPoint except)
        {
            int index = 0;
            while (index < this.lstCheckPoints.Count)
            {
                if (this.lstCheckPoints[index] != except)
                {
                    this.lstCheckPoints[index].HideAll();
                }
                index++;
            }
            this.backgroundScene.HideAllRoads();
        }

        /// <summary>
        /// For each slot i with level config, this builds a scaled demo model and takes the
        /// checkpoint at road position i. It places the checkpoint at the position transform
        /// selected by its debugOrgIndex. On road 1, slot 1 holds checkpoint 2, so it uses
        /// posTrans[2]. With isReplace, positions come from the cloned scene's players and the
        /// displaced models are kept for later destruction; otherwise they come from the scene
        /// tool. Slots without config are skipped.
        /// </summary>
        private void IniDemoModelsAndCheckPoint(int chapterId, int roadType, bool isReplace = false)
        {
            Transform[] posTrans = null;
            if (isReplace)
            {
                posTrans = this.backgroundScene.playersTrans;
            }
            else
            {
                posTrans = UIBackgroundSceneTool.GetScenePosData();
            }
            for (int i = 0; i < posTrans.Length; i++)
            {
                ConfHeroTrialLevel conf = this.heroTrialMan.GetConfLevelByIndex(chapterId, i);
                if (conf != null)
                {
                    ConfModelForDialogue confForDialogue = Config.Get<ConfModelForDialogue>(conf.modelForDialogue_id, true);
                    DemoModel model = new DemoModel("DemoModel");
                    model.ShowModel(confForDialogue, true);
                    HeroTrialLevelCheckPoint checkPoint;
                    model.Scale *= conf.model_scale;
                    checkPoint = this.dicRoadtypeToCheckPoints[roadType][i];
                    if (isReplace)
                    {
                        DemoModel destroyModel = this.backgroundScene.ReplaceDemoModel(checkPoint.debugOrgIndex, model);
                        this.lstDemoModelForDestroy.Add(destroyModel);
                    }
                    else
                    {
                        this.backgroundScene.SetDemoModel(checkPoint.debugOrgIndex, model);
                    }
                    // The UI item is bound by slot while the transform is chosen by original
                    // index, so item i follows the road order.
                    this.checkPointItems[i].Ini(posTrans[checkPoint.debugOrgIndex], checkPoint);
                    checkPoint.Init(posTrans[checkPoint.debugOrgIndex], conf, this, confForDialogue.GetStandAction());
                    checkPoint.DemModel = model;
                }
            }
        }

        /// <summary>
        /// Level index 0 with a pending scene change means the last level of the previous chapter
        /// was just won. The index becomes 5, past the last checkpoint, and the caller steps the
        /// chapter back by one. For example, chapter 3 index 0 is shown as chapter 2 index 5.
        /// </summary>
        private bool IfWinnedLastLevelOfEachChapterLevelIndexShouldSetToEndIndex(ref int levelIndex)
        {
            if ((levelIndex == 0) && this.heroTrialMan.IsNeedChangeNextScene)
            {
                levelIndex = 5;
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only at chapter 1, level index 0.
        /// </summary>
        private bool IsFirstPlayHeroTrail()
        {
            return ((this.heroTrialMan.CurrentChapterId == 1) && (this.heroTrialMan.CurrentLevelIndex == 0));
        }

        /// <summary>
        /// True while no level animation has been recorded (the id is still 0).
        /// </summary>
        private bool IsFirstPlayHeroTrialSinceGameStart()
        {
            return (this.heroTrialMan.LastPlayedLevelAnimationDungeonId == 0);
        }

        /// <summary>
        /// True when the win animation for the current dungeon has already been recorded.
        /// </summary>
        private bool AfterLevelDoneAnimationPlayed()
        {
            return (this.heroTrialMan.GetCurrentDungeonId() == this.heroTrialMan.LastPlayedLevelAnimationDungeonId);
        }

        /// <summary>
        /// True when the current dungeon id equals LastDundeonId. PlayAnimationsBefore then skips
        /// the win animation.
        /// </summary>
        private bool LastDengeonFailed()
        {
            return (this.heroTrialMan.GetCurrentDungeonId() == this.heroTrialMan.LastDundeonId);
        }

        /// <summary>
        /// Replaces any previous hero with one built from the host player on the UI model layer.
        /// The hero starts hidden until a checkpoint shows it.
        /// </summary>
        private void LoadDemoHero(int chapterId)
        {
            if (this.demoHero != null)
            {
                this.demoHero.Destroy();
            }
            DataRoleRun role = Singleton<DataRun>.Instance.role;
            PlayerInfo player = PlayerManager.Instance.GetHostPlayer().info;
            if (player != null)
            {
                this.demoHero = new DemoHero(player, LayerConstants.UIModelLayer, false, false, true);
            }
            this.demoHero.SetVisible(false);
        }

        /// <summary>
        /// Performs the click that a tutorial step asks for, using the same aliases as GetButton.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstPoint")
            {
                if (this.checkPointItems != null && this.checkPointItems.Length > 0 && this.checkPointItems[0] != null)
                    this.checkPointItems[0].OnBtnOpen();
            }
            else if (buttonAlias == "ClickBtnStart")
            {
                this.OnBtnStart();
            }
        }

        /// <summary>
        /// With no challenges left, this opens the buy dialogue. Otherwise it checks the player's
        /// power against the recommended power. A true result enters the dungeon at once; otherwise
        /// the advice and enter handlers passed in are left to the prompt.
        /// </summary>
        private void OnBtnStart()
        {
            if (this.heroTrialMan.IsLackOfChallengeCount())
            {
                UIHeroTrailMessageBox.OpenBuyChallangeCountDialogue();
            }
            else
            {
                if (DungeonTool.JudgeFightPowerPVE(Bean<HeroTrialMan>.Instance.GetRealHeroTrialRecommendFightPower(this.dungeonId), new EventHandler(DungeonTool.SwtichGrowAdvice), new EventHandler(this.CommitEnterDungeon)))
                    Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.HeroTrial, this.dungeonId, 0L, 0L, new object[0]);
            }
        }

        /// <summary>
        /// Unsubscribes itself so it runs once per chapter change. It queues the new level's
        /// pre-level dialogue, then destroys the models displaced by the slide (detached first) and
        /// the old scene.
        /// </summary>
        private void OnNewSceneMoveDone()
        {
            this.EventAllNodesDone -= new Action(this.OnNewSceneMoveDone);
            ConfHeroTrialLevel conf = this.heroTrialMan.GetCurrentConfLevel();
            if ((conf != null) && this.HaveDialogueBefore(conf))
            {
                this.AddDialogueNode(null, conf.dialogue_id_before, this.testWaitTime);
            }
            for (int i = 0; i < this.lstDemoModelForDestroy.Count; i++)
            {
                if (this.lstDemoModelForDestroy[i] != null)
                {
                    this.lstDemoModelForDestroy[i].SetParent(null, false);
                    this.lstDemoModelForDestroy[i].Destroy();
                }
            }
            this.lstDemoModelForDestroy.Clear();
            if (this.oldScene != null)
            {
                UnityEngine.Object.Destroy(this.oldScene);
            }
        }

        /// <summary>
        /// Subscribed in OnInit to the challenge count refresh and also called when the panel
        /// opens.
        /// </summary>
        private void OnRefreshChallengeCount()
        {
            this.challengeCount.text = this.heroTrialMan.RemainingChallengeCount.ToString();
        }

        /// <summary>
        /// Progress is recalculated before the scene load starts, so OnSceneDataLoaded reads
        /// current values. The tutorial trigger fires 0.1 s later. The fight power colour is reset
        /// because SetFightPowerLabelColor may have left it red. The cross-day handler added here
        /// is removed in OnHide.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            this.levelInfo.SetActive(false);
            this.Locker.SetActive(false);
            this.heroTrialMan.CalculateCurrentChapAndLevel();
            UIBackgroundSceneTool.OnSceneDataLoad += new FFAction(this.OnSceneDataLoaded);
            UIHeroTrialBackgroundScene.LoadScene(this);
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, delegate {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageHeroTrialSelectLevelShow");
            }, true);
            this.fightPower.color = this.orgLableColor;
            HeroTrialMan heroTrialMan = Bean<HeroTrialMan>.Instance;
            heroTrialMan.ActRefreshCrossDay = (FFAction)Delegate.Combine(heroTrialMan.ActRefreshCrossDay, new FFAction(UIHeroTrailMessageBox.BackToDailyPlayPanelWhenCrossDayRefresh));
        }

        /// <summary>
        /// Undoes OnShow: tweens are reset, the scene is unloaded, subscriptions are removed and
        /// the checkpoints are uninitialised. ClearQueue also releases the UI lock in case the
        /// window was hidden mid-animation.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            if (this.demoHero != null)
            {
                this.demoHero.Destroy();
            }
            this.windowTweenAlhpa.ResetToBeginning();
            this.windowTweenPosition.ResetToBeginning();
            this.levelInfo.SetActive(false);
            this.queue.Clear();
            if (this.demoHero != null)
            {
                this.demoHero.Destroy();
            }
            UIBackgroundScene.UnloadScene();
            UIBackgroundSceneTool.OnSceneDataLoad -= new FFAction(this.OnSceneDataLoaded);
            for (int i = 0; i < this.lstCheckPoints.Count; i++)
            {
                this.lstCheckPoints[i].UnInit();
            }
            this.backgroundScene = null;
            HeroTrialMan heroTrialMan = this.heroTrialMan;
            heroTrialMan.ActRefreshChallengeCount = (FFAction)Delegate.Remove(heroTrialMan.ActRefreshChallengeCount, new FFAction(this.OnRefreshChallengeCount));
            this.ClearQueue();
            heroTrialMan = Bean<HeroTrialMan>.Instance;
            heroTrialMan.ActRefreshCrossDay = (FFAction)Delegate.Remove(heroTrialMan.ActRefreshCrossDay, new FFAction(UIHeroTrailMessageBox.BackToDailyPlayPanelWhenCrossDayRefresh));
        }

        /// <summary>
        /// Per frame, checkpoint items update first, then the animation queue advances by the
        /// frame's delta time.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();
            for (int i = 0; i < this.checkPointItems.Length; i++)
            {
                this.checkPointItems[i].LateTick();
            }
            this.Tick(Time.deltaTime);
        }

        /// <summary>
        /// heroTrialMan is set before base.OnInit runs. The five checkpoints must exist before
        /// InitRoadsAndCheckPointsSequence indexes them. The label's starting colour is saved as
        /// the colour for enough power.
        /// </summary>
        protected override void OnInit()
        {
            this.heroTrialMan = Bean<HeroTrialMan>.Instance;
            base.OnInit();
            this.windowTweenAlhpa = this.levelInfo.GetComponent<TweenAlpha>();
            this.windowTweenPosition = this.levelInfo.GetComponent<TweenPosition>();
            this.dicRoadtypeToCheckPoints = new Dictionary<int, Dictionary<int, HeroTrialLevelCheckPoint>>();
            this.lstCheckPoints = new List<HeroTrialLevelCheckPoint>();
            for (int i = 0; i < 5; i++)
            {
                HeroTrialLevelCheckPoint item = new HeroTrialLevelCheckPoint();
                item.debugOrgIndex = i;
                this.lstCheckPoints.Add(item);
            }
            this.AddButtonsEventListener();
            this.InitRoadsAndCheckPointsSequence();
            this.OnTweenFinishedDel = new EventDelegate(new EventDelegate.Callback(this.DelaySetActiveFalse));
            HeroTrialMan heroTrialMan = this.heroTrialMan;
            heroTrialMan.ActRefreshChallengeCount = (FFAction)Delegate.Combine(heroTrialMan.ActRefreshChallengeCount, new FFAction(this.OnRefreshChallengeCount));
            this.orgLableColor = this.fightPower.color;
        }

        /// <summary>
        /// Road 0 keeps the original order, road 1 swaps positions 1 and 2, and road 2 swaps
        /// positions 2 and 3. Every road starts at checkpoint 0 and ends at checkpoint 4.
        /// </summary>
        private void InitRoadsAndCheckPointsSequence()
        {
            Dictionary<int, HeroTrialLevelCheckPoint> road0CheckPoints = new Dictionary<int, HeroTrialLevelCheckPoint>();
            this.AddCheckPointToDictionary(road0CheckPoints, new int[] { 0, 1, 2, 3, 4 });
            Dictionary<int, HeroTrialLevelCheckPoint> road1CheckPoints = new Dictionary<int, HeroTrialLevelCheckPoint>();
            this.AddCheckPointToDictionary(road1CheckPoints, new int[] { 0, 2, 1, 3, 4 });
            Dictionary<int, HeroTrialLevelCheckPoint> road2CheckPoints = new Dictionary<int, HeroTrialLevelCheckPoint>();
            this.AddCheckPointToDictionary(road2CheckPoints, new int[] { 0, 1, 3, 2, 4 });
            this.dicRoadtypeToCheckPoints.Add(0, road0CheckPoints);
            this.dicRoadtypeToCheckPoints.Add(1, road1CheckPoints);
            this.dicRoadtypeToCheckPoints.Add(2, road2CheckPoints);
        }

        /// <summary>
        /// Queues the background scene, the effect bundles and the checkpoint model bundles so they
        /// load before the window is shown.
        /// </summary>
        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            UIHeroTrialBackgroundScene.PreloadBeforeShow(operations, UISceneModelSituation.HeroTrial, 0.4f);
            this.AddPreloadEffectOperations(operations);
            this.AddPreloadCheckPointModelOperations(operations);
        }

        /// <summary>
        /// Runs when the background scene reports its data loaded. It uses the same chapter
        /// adjustment as PlayAnimationsBefore, so a just-finished chapter is still drawn with its
        /// own road and models before the change. The camera pose is saved here for
        /// CloseLevelInfoDialogue to restore.
        /// </summary>
        private void OnSceneDataLoaded()
        {
            this.backgroundScene = UIBackgroundScene.Instance as UIHeroTrialBackgroundScene;
            if (this.backgroundScene != null)
            {
                int chapterId = this.heroTrialMan.CurrentChapterId;
                int levelIndex = this.heroTrialMan.CurrentLevelIndex;
                this.ResetChapterIdAndLevelIndexAfterAllLevelsDone(chapterId, ref levelIndex);
                bool needPlayAtIndexPullingUpAnimation = this.IfWinnedLastLevelOfEachChapterLevelIndexShouldSetToEndIndex(ref levelIndex);
                if (needPlayAtIndexPullingUpAnimation)
                {
                    chapterId--;
                }
                int roadType = this.GetRoadType(chapterId);
                this.IniDemoModelsAndCheckPoint(chapterId, roadType, false);
                this.SetAllGUICheckPointItemColliders(true);
                this.SetCheckPointsData(roadType);
                Transform cameraTrans = this.backgroundScene.transform.FindChild("Camera");
                if (cameraTrans != null)
                {
                    this.sceneCamera = cameraTrans.GetComponent<Camera>();
                    if (this.sceneCamera != null)
                    {
                        this.orgCameraPos = this.sceneCamera.transform.position;
                        this.orgCameraRotation = this.sceneCamera.transform.rotation;
                    }
                }
                this.backgroundScene.showRoad(roadType);
                this.PlayAnimationsBefore(roadType);
            }
        }

        /// <summary>
        /// Sets the scene to the state before any animation and then queues the win animation if
        /// one is due. The animation is due only when the current dungeon differs from
        /// LastDundeonId, has not been animated yet, and some animation was recorded earlier. For
        /// example, chapter 3 index 0 with a pending change is treated as chapter 2 index 5 and
        /// animates the final checkpoint.
        /// </summary>
        public void PlayAnimationsBefore(int roadType)
        {
            int levelIndex = this.heroTrialMan.CurrentLevelIndex;
            int chapterId = this.heroTrialMan.CurrentChapterId;
            this.ResetChapterIdAndLevelIndexAfterAllLevelsDone(chapterId, ref levelIndex);
            bool needPlayAtIndexPullingUpAnimation = this.IfWinnedLastLevelOfEachChapterLevelIndexShouldSetToEndIndex(ref levelIndex);
            bool needPlayAfterLevelDoneAnimation = ((!this.LastDengeonFailed() && !this.AfterLevelDoneAnimationPlayed()) && !this.IsFirstPlayHeroTrialSinceGameStart());
            this.LoadDemoHero(needPlayAtIndexPullingUpAnimation ? (chapterId - 1) : chapterId);
            this.SetDemoHeroAtBeginning(roadType, levelIndex, needPlayAfterLevelDoneAnimation);
            this.SetPointsStateAtBeginning(roadType, levelIndex, needPlayAfterLevelDoneAnimation);
            this.SetLockerModelsStatus(roadType, levelIndex);
            // On the very first play the animation is forced and the current dungeon is recorded.
            // With level index 0, the sprite animation then queues nothing.
            if ((this.IsFirstPlayHeroTrail() && (this.heroTrialMan.LastDundeonId == 0)))
            {
                needPlayAfterLevelDoneAnimation = true;
                this.heroTrialMan.LastDundeonId = this.heroTrialMan.GetCurrentDungeonId();
            }
            if (needPlayAfterLevelDoneAnimation)
            {
                // Recorded before queueing so that reopening the window does not replay the same
                // animation.
                this.heroTrialMan.LastPlayedLevelAnimationDungeonId = this.heroTrialMan.GetCurrentDungeonId();
                // Uses the unadjusted level index; the pulling-up branch below does not read this
                // config.
                ConfHeroTrialLevel levelconf = this.heroTrialMan.GetConfLevelByIndex(needPlayAtIndexPullingUpAnimation ? (chapterId - 1) : chapterId, this.heroTrialMan.CurrentLevelIndex);
                if (needPlayAtIndexPullingUpAnimation)
                {
                    this.PlayHeroSpriteAndPointAnimation(roadType, levelIndex);
                }
                else if (!this.HaveDialogueBefore(levelconf))
                {
                    this.PlayHeroSpriteAndPointAnimation(roadType, levelIndex);
                }
                else
                {
                    ConfDialogue dialoConf = Config.Get<ConfDialogue>(levelconf.dialogue_id_before, true);
                    if (dialoConf != null)
                    {
                        UINodeEventListener listener = new UINodeEventListener();
                        // The animation starts only after the dialogue node reports that it
                        // finished.
                        listener.onNodeFinish = new EventCallbackAction<UINodeEvent>(delegate (UINodeEvent evt) {
                            this.PlayHeroSpriteAndPointAnimation(roadType, levelIndex);
                        });
                        this.AddDialogueNode(listener, levelconf.dialogue_id_before, this.testWaitTime);
                    }
                    else
                    {
                        LogMan.WarningOnce(string.Format("ConfDialogue = {0} is null~!", levelconf.dialogue_id_before), new object[0]);
                        this.PlayHeroSpriteAndPointAnimation(roadType, levelIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Queues the win sequence for the checkpoint at position levelIndex-1. The sequence waits
        /// and hides its monster, pauses, reverses it, pauses, and then moves the hero onto it from
        /// position levelIndex-2, or just shows the hero when levelIndex is 1. For levelIndex 3,
        /// position 2 flips and the hero moves from 1 to 2. With default values, the waits add 1 +
        /// 0.4 + 0.8 + 0.4 = 2.6 s around the 0.5 s reversal.
        /// </summary>
        private void PlayHeroSpriteAndPointAnimation(int roadType, int levelIndex)
        {
            Dictionary<int, HeroTrialLevelCheckPoint> dicRoad = this.dicRoadtypeToCheckPoints[roadType];
            if ((levelIndex >= 1) && (this.heroTrialMan.GetCurrentDungeonId() != this.heroTrialMan.LastDundeonId))
            {
                HeroTrialLevelCheckPoint checkPoint = dicRoad[levelIndex - 1];
                this.AddWaitNode(this.testWaitTime, delegate {
                    checkPoint.HideMonsterWithEffect();
                });
                this.AddWaitNode(this.testBeforeCheckPointReverseTime, null);
                this.AddReversingAnimationNode(checkPoint, this.testCheckPointReversingDuration);
                this.AddWaitNode(this.testAfterCheckPointReverseTime, null);
                if (levelIndex == 1)
                {
                    this.AddWaitNode(0f, delegate {
                        checkPoint.ShowDemoHeroWithEffect(this.demoHero);
                    });
                }
                else if (levelIndex > 1)
                {
                    HeroTrialLevelCheckPoint lastCheckPoint = dicRoad[levelIndex - 2];
                    this.AddWaitNode(0f, delegate {
                        lastCheckPoint.HideDemoHeroWithEffect();
                    });
                    this.AddWaitNode(this.testAfterHeroDemoHideTime, delegate {
                        checkPoint.ShowDemoHeroWithEffect(this.demoHero);
                    });
                }
                this.AddCheckAfterHeroShowed();
            }
        }

        /// <summary>
        /// If all chapters are done or the next chapter is locked by role level, this disables
        /// checkpoint clicks and opens a return dialogue. Otherwise it clones the scene, strips the
        /// copied models and moves the background scene's players and roads to the clone. It then
        /// queues both scenes to slide for moveTime in parallel, after a wait of testWaitTime plus
        /// 0.5 s.
        /// </summary>
        public void PrepareNewScene()
        {
            if (this.heroTrialMan.CurrentChapterId > this.heroTrialMan.dicChapIdToNumDatas.Count)
            {
                this.SetAllGUICheckPointItemColliders(false);
                UIHeroTrailMessageBox.OpenReturnToChapterDialogue(Locale.L("ui.hero.trial.congratulate.all.chapter.done"));
            }
            else if (HeroTrialMan.IsChapterLockedByRoleLevel(this.heroTrialMan.CurrentChapterId))
            {
                this.SetAllGUICheckPointItemColliders(false);
                UIHeroTrailMessageBox.OpenReturnToChapterDialogue(Locale.L("ui.hero.trial.chapterlocked.bylevel"));
            }
            else
            {
                Transform sceneTrans = this.backgroundScene.transform.FindChild("3d01");
                if (sceneTrans == null)
                {
                    LogMan.Error("can't find hero trial 3d scene", new object[0]);
                }
                else
                {
                    this.oldScene = sceneTrans.gameObject;
                    GameObject newSceneGameObj = UnityEngine.Object.Instantiate<GameObject>(sceneTrans.gameObject);
                    PlayersAndRoadsHolder newHolder = newSceneGameObj.GetComponent<PlayersAndRoadsHolder>();
                    this.RemoveCopyedModelAndCheckPoints(newSceneGameObj, newHolder);
                    this.backgroundScene.playersTrans = newHolder.players;
                    this.backgroundScene.roads = newHolder.roads;
                    Transform withoutModelTrans = newSceneGameObj.transform;
                    withoutModelTrans.parent = sceneTrans.parent;
                    withoutModelTrans.localPosition = newScenePos;
                    withoutModelTrans.localScale = Vector3.one;
                    MultiParallelNode node = this.GetPrepareNewSceneNodes(this.moveTime);
                    // Offset is the old position minus the new one. If the clone sits 20 units to
                    // the right, the old scene slides 20 units left while the clone slides into
                    // the old scene's place.
                    Vector3 offset = sceneTrans.position - newSceneGameObj.transform.position;
                    Vector3 desOldPos = sceneTrans.position + offset;
                    MoveAnimationNode oldSceneMove = new MoveAnimationNode(sceneTrans, sceneTrans.position, desOldPos, this.moveTime);
                    MoveAnimationNode newSceneMove = new MoveAnimationNode(withoutModelTrans, withoutModelTrans.position, sceneTrans.position, this.moveTime);
                    node.AddNode(oldSceneMove);
                    node.AddNode(newSceneMove);
                    this.AddWaitNode(this.testWaitTime + 0.5f, null);
                    this.Add(node);
                    this.EventAllNodesDone += new Action(this.OnNewSceneMoveDone);
                    int roadIndex = this.GetRoadType(this.heroTrialMan.CurrentChapterId);
                    // The new chapter's models go into the clone's players, and lockers are set
                    // for level 0 before the slide is seen.
                    this.IniDemoModelsAndCheckPoint(this.heroTrialMan.CurrentChapterId, roadIndex, true);
                    this.SetLockerModelsStatus(roadIndex, 0);
                }
            }
        }

        /// <summary>
        /// Acts only at level index 5, past the last checkpoint, and then clears the pending scene
        /// change flag.
        /// </summary>
        public void NeedPrepareNewScene(int levelIndex)
        {
            if (levelIndex == 5)
            {
                this.PrepareNewScene();
                this.heroTrialMan.IsNeedChangeNextScene = false;
            }
        }

        /// <summary>
        /// Strips the cloned scene of copied models and heroes, then removes one matching platform
        /// child per player parent. DestroyImmediate is used so that later FindChild and childCount
        /// calls in this pass see the removals. The backward scan stops at the highest-index match
        /// under a parent. Players sharing a parent therefore remove one more match each.
        /// </summary>
        private void RemoveCopyedModelAndCheckPoints(GameObject newScene, PlayersAndRoadsHolder newHolder)
        {
            for (int i = 0; i < newHolder.players.Length; i++)
            {
                Transform demoModelTrans = newHolder.players[i].FindChild("DemoModel");
                if (demoModelTrans != null)
                {
                    demoModelTrans.parent = null;
                    UnityEngine.Object.DestroyImmediate(demoModelTrans.gameObject);
                }
                Transform demoHeroTrans = newHolder.players[i].FindChild("demoHero");
                if (demoHeroTrans != null)
                {
                    demoHeroTrans.parent = null;
                    UnityEngine.Object.DestroyImmediate(demoHeroTrans.gameObject);
                }
            }
            for (int j = 0; j < newHolder.players.Length; j++)
            {
                Transform parentTrans = newHolder.players[j].parent;
                for (int k = parentTrans.childCount - 1; k >= 0; k--)
                {
                    Transform child = parentTrans.GetChild(k);
                    if (child.name.Contains("taizi"))
                    {
                        UnityEngine.Object.DestroyImmediate(child.gameObject);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Chapter 6 with level index -2 is treated as level index 0.
        /// </summary>
        private void ResetChapterIdAndLevelIndexAfterAllLevelsDone(int chapId, ref int levelInexe)
        {
            if ((chapId == 6) && (levelInexe == -2))
            {
                levelInexe = 0;
            }
        }

        /// <summary>
        /// Clones an already loaded bundle object and tracks it in lstEffectForDistory. If nothing
        /// is loaded for the path, it warns once and returns null.
        /// </summary>
        public GameObject RequireEffect(string path)
        {
            GameObject goEffect = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(path);
            if (goEffect != null)
            {
                this.lstEffectForDistory.Add(goEffect);
                return goEffect;
            }
            LogMan.WarningOnce(string.Format("can't load path = {0}", path), new object[0]);
            return null;
        }

        private void SetAllGUICheckPointItemColliders(bool enable)
        {
            for (int i = 0; i < this.checkPointItems.Length; i++)
            {
                this.checkPointItems[i].SetCollider(enable);
            }
        }

        /// <summary>
        /// Gives each checkpoint its road position as LevelIndex. On road 1, checkpoint 2 gets
        /// LevelIndex 1.
        /// </summary>
        private void SetCheckPointsData(int roadType)
        {
            Dictionary<int, HeroTrialLevelCheckPoint> dicRoad = this.dicRoadtypeToCheckPoints[roadType];
            for (int i = 0; i < 5; i++)
            {
                dicRoad[i].LevelIndex = i;
            }
        }

        /// <summary>
        /// Shows the hero at the last cleared position (levelIndex-1). When the win animation will
        /// play, it shows the hero one position earlier (levelIndex-2) so the animation can move it
        /// forward. For levelIndex 1 with animation, the result is -1 and no hero is shown. Without
        /// animation, the monster at the hero's checkpoint is hidden.
        /// </summary>
        private void SetDemoHeroAtBeginning(int roadType, int levelIndex, bool needPlayAfterLevelDoneAnimation)
        {
            Dictionary<int, HeroTrialLevelCheckPoint> dicRoad = this.dicRoadtypeToCheckPoints[roadType];
            if (levelIndex >= 1)
            {
                int i = needPlayAfterLevelDoneAnimation ? (levelIndex - 2) : (levelIndex - 1);
                if (i >= 0)
                {
                    HeroTrialLevelCheckPoint checkPoint = dicRoad[i];
                    checkPoint.SetDemoHeroVisible(this.demoHero);
                    if (!needPlayAfterLevelDoneAnimation)
                    {
                        checkPoint.SetDemoMonsterVisible(false);
                    }
                }
            }
        }

        /// <summary>
        /// Each label turns red when the player's power is judged short against that
        /// recommendation.
        /// </summary>
        private void SetFightPowerLabelColor()
        {
            this.fightPower.color = DungeonMan.JudgeFightPowerPVEWithoutPrompt(Bean<HeroTrialMan>.Instance.GetOriginalHeroTrialRecommendFightPower(this.dungeonId)) ? this.orgLableColor : Color.red;
            this.decreasedFightPower.color = DungeonMan.JudgeFightPowerPVEWithoutPrompt(Bean<HeroTrialMan>.Instance.GetDecreasedHeroTrialRecommendFightPower(this.dungeonId)) ? this.orgLableColor : Color.red;
        }

        /// <summary>
        /// Positions after levelIndex show a locker model instead of a monster. levelIndex 0 locks
        /// positions 1 to 4, and levelIndex 5 locks none.
        /// </summary>
        private void SetLockerModelsStatus(int roadType, int levelIndex)
        {
            Dictionary<int, HeroTrialLevelCheckPoint> dicRoad = this.dicRoadtypeToCheckPoints[roadType];
            for (int i = 0; i < 5; i++)
            {
                if (i > levelIndex)
                {
                    dicRoad[i].SetDemoMonsterVisible(false);
                    dicRoad[i].SetLockerModelVisible(true);
                }
            }
        }

        /// <summary>
        /// Positions before the cut-off are set reversed (cleared). When animating, the cut-off
        /// drops by one so the last cleared checkpoint starts normal and can flip. For levelIndex 3
        /// with animation, positions 0 and 1 are reversed and 2 to 4 are normal.
        /// </summary>
        private void SetPointsStateAtBeginning(int roadType, int levelIndex, bool needPlayAfterLevelDoneAnimation)
        {
            Dictionary<int, HeroTrialLevelCheckPoint> dicRoad = this.dicRoadtypeToCheckPoints[roadType];
            int reverseLevelIndex = needPlayAfterLevelDoneAnimation ? (levelIndex - 1) : levelIndex;
            for (int i = 0; i < 5; i++)
            {
                if (i < reverseLevelIndex)
                {
                    dicRoad[i].SetToReversedState();
                }
                else
                {
                    dicRoad[i].SetToNormalState();
                }
            }
        }

        /// <summary>
        /// Shows every checkpoint and the road of the current chapter.
        /// </summary>
        public void ShowCheckPointsAndRoad()
        {
            int index = 0;
            while (index < this.lstCheckPoints.Count)
            {
                this.lstCheckPoints[index].ShowAll();
                index++;
            }
            int chapterId = this.heroTrialMan.CurrentChapterId;
            int roadType = this.GetRoadType(chapterId);
            this.backgroundScene.showRoad(roadType);
        }

        /// <summary>
        /// Each call works only on the front node: it enters a Ready node, ticks it, and exits and
        /// dequeues it once it reports End. The next node starts on a later call. The click locker
        /// stays active while nodes remain, and the drain step releases the lock and raises
        /// EventAllNodesDone.
        /// </summary>
        public void Tick(float deltaTime)
        {
            if (this.queue.Count > 0)
            {
                this.Locker.SetActive(true);
                if (!this.lockedUI)
                {
                    this.lockedUI = true;
                    Bean<UIMan>.Instance.SetUILocked(true, "LockForHerotrial", true);
                }
                LevelAnimationNode cur = this.queue.Peek();
                if (cur.stat == LevelAnimationNode.State.Ready)
                {
                    cur.Enter();
                }
                cur.Tick(deltaTime);
                if (cur.stat == LevelAnimationNode.State.End)
                {
                    cur.Exit();
                    this.queue.Dequeue();
                }
                if (this.queue.Count == 0)
                {
                    this.Locker.SetActive(false);
                    this.lockedUI = false;
                    Bean<UIMan>.Instance.SetUILocked(false, "LockForHerotrial", true);
                    if (this.EventAllNodesDone != null)
                    {
                        this.EventAllNodesDone();
                    }
                }
            }
        }

        /// <summary>
        /// Wires the panel buttons. Troop editing uses the current dungeon when no level panel has
        /// been opened yet (dungeonId 0).
        /// </summary>
        private void AddButtonsEventListener()
        {
            UIEventUtils.OnClick(this.closeBtn, delegate {
                this.CloseLevelInfoDialogue();
            });
            UIEventUtils.OnClick(this.closeLock, delegate {
            });
            UIEventUtils.OnClick(this.startBtn, new Action(this.OnBtnStart));
            UIEventUtils.OnClick(this.requestAidBtn, delegate {
            });
            UIEventUtils.OnClick(this.modifyTroopBtn, delegate {
                int id = this.dungeonId;
                if (id == 0)
                {
                    id = this.heroTrialMan.GetCurrentDungeonId();
                }
                HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack, id, null);
            });
        }

        /// <summary>
        /// index is the road position 0 to 4, and the title shows it one-based. Chapter 2 index 0
        /// gives "2 - 1" followed by the chapter name. The reduced power, bar and hint appear only
        /// when difficulty can be reduced. Leader icons fill in order and extras are hidden; with
        /// no required leader types, the icons keep their previous state.
        /// </summary>
        public void OpenLevelInfoDialogue(int index)
        {
            this.heroTrialMan.RefreshRemainingChallengeCount();
            int chapterId = this.heroTrialMan.CurrentChapterId;
            ConfHeroTrialLevel conf = this.heroTrialMan.GetConfLevelByIndex(chapterId, index);
            if (conf != null)
            {
                this.dungeonId = conf.dungeon_id;
                ConfHeroTrialChapter chapConf = Config.Get<ConfHeroTrialChapter>(chapterId, true);
                this.chapterTitle.text = string.Format("{0} {1}", this.GenNumericalTitle(chapterId, index + 1), chapConf.ChapterName);
                ConfDungeon dungeonconf = Config.Get<ConfDungeon>(this.dungeonId, true);
                this.fightPower.text = Bean<HeroTrialMan>.Instance.GetOriginalHeroTrialRecommendFightPower(this.dungeonId).ToString();
                this.decreasedFightPower.text = Bean<HeroTrialMan>.Instance.GetDecreasedHeroTrialRecommendFightPower(this.dungeonId).ToString();
                bool canDelete = Bean<HeroTrialMan>.Instance.CanReduceDifficulty(this.dungeonId);
                this.decreasedFightPower.SetActiveEx(canDelete);
                this.DeleteBar.SetActiveEx(canDelete);
                this.assistHint.SetActiveEx(canDelete);
                this.OnRefreshChallengeCount();
                this.levelDescription.text = conf.LevelDescription;
                List<ConfBonus> lstBonus = this.heroTrialMan.GetLevelBonus(conf.dungeon_id);
                this.lstRewards.SetData(new ListProvider(lstBonus, null), true);
                this.levelInfo.SetActiveEx(true);
                this.windowTweenPosition.ResetToBeginning();
                this.windowTweenPosition.PlayForward();
                this.windowTweenAlhpa.PlayForward();
                this.windowTweenPosition.SetOnFinished(() => Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("HeroTrialLevelShow"));
                this.SetFightPowerLabelColor();
                if ((dungeonconf.req_leader_types != null) && (dungeonconf.req_leader_types.Length != 0))
                {
                    for (int i = 0; i < this.recommendLeaderIcons.Length; i++)
                    {
                        if (i < dungeonconf.req_leader_types.Length)
                        {
                            this.recommendLeaderIcons[i].SetSpriteEx(Config.heroconst.GetHeroFeatureTypeIcon(dungeonconf.req_leader_types[i], -1));
                            this.recommendLeaderIcons[i].SetActiveEx(true);
                        }
                        else
                        {
                            this.recommendLeaderIcons[i].SetActiveEx(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Currency bar command that shows the money and cash layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdHeroTrialBattleCommonCurrency)
            {
                this.info = GUICommonCurrency.LayoutMoneyAndCash;
            }
        }

        /// <summary>
        /// Command that carries the chapter id.
        /// </summary>
        public class CmdHeroTrailBattle : CmdBase
        {
            public int chapId;

            public CmdHeroTrailBattle(int chapId) : base(CmdID.CmdHeroTrialBattle)
            {
                this.chapId = chapId;
            }
        }
    }
}
