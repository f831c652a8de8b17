/*
 * Moves the game from town into a battle. On entry it strips town state (control, models, dialogs,
 * UI) and starts a full resource release. Each tick then waits for that release to finish before
 * building one combined bundle load for battle-global assets, emoticons, the stage, heroes and
 * battle UI. When the load completes, the same EnterBattleEvent is handed to
 * GameStagePreEnterState, while logout or a battle interrupt goes to GameBattleUnloadState
 * instead. In the editor the tick first runs a frame countdown that unloads windows and resources
 * and then reports GUI views and assets still alive from town through LogMan.Crash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using CALTAVIA.Fight;
using Client.Character;
using Unique;
using Unique.FSM;

using Anim;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GameBattleLoadingState : GameFSMState
    {
        /// <summary>
        /// While true, _DoTick keeps returning this state after the release has finished and never
        /// starts the preload, so loading holds until the flag is cleared.
        /// </summary>
        public static bool PauseBeforeLoad = false; // debug code

        /// <summary>
        /// Event that drives the battle: it is set by the second constructor or overwritten in
        /// _OnEnter, and its stageId, dungeon.id and dungeon.playType feed _Preload and the next
        /// state.
        /// </summary>
        private EnterBattleEvent _enterEvent;
        /// <summary>
        /// Combined operation returned by _Preload; it is non-null only while _isLoading is true
        /// and is cleared once it reports isDone.
        /// </summary>
        private IBundleLoadOperation _bundleLoadOperation;
        /// <summary>
        /// Guards the start branch of _DoTick so _Preload runs once per entry; it is reset when the
        /// load finishes so the start branch cannot fire again before the state changes.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Editor-only countdown in ticks, counted only on ticks where the release is done and
        /// loading has not begun. Actions fire at 15, 2 and 0, and loading starts on the tick after
        /// it reaches -1, so 31 counted ticks pass first.
        /// </summary>
        private int DEBUG_waitDestoryFrame = 30;
        /// <summary>
        /// Drives the stuck-load check in _DoTick; each time Increase reports true, the check runs
        /// and the counter is reset.
        /// </summary>
        private Unique.Counter _loadingTimer = new Counter(3);
		
        public GameBattleLoadingState(Game content) : base(content, GameFSMStateType.LoadingBattle)
        {
        }

        public GameBattleLoadingState(Game content, EnterBattleEvent e) : base(content, GameFSMStateType.LoadingBattle)
        {
			_enterEvent = e;
        }
        
        protected override void _OnReset()
        {
        }
        
        /// <summary>
        /// Tears down town-side state before battle assets load; the order places model destruction
        /// and UI hiding before the resource unload so those objects can be released by it.
        /// </summary>
        protected override void _OnEnter( Event e, FiniteStateMachine<Game>.State lastState )
        {
            Singleton<GameLinkerDebugger>.Instance.LogIngnoredProtocolSize();
            Unique.StageUnits.StageUnitManager.Instance.IsInTown = false;
            // Turns input off here; _OnExit turns it back on with the same flags, so every exit
            // path restores control.
            PlayerManager.Instance.EnableControl(false, true, true);
            ModelManager.Instance.DestroyAllModel();
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMain, null, true);
            Singleton<DialogueMan>.Instance.StopAllDialog();
            Bean<UITrackerMan>.Instance.ForceClearTrackAnimating();

            // this enter fsmstate event is different with the event Loading.
            Global.Assert( e != null );
            // An EnterBattleEvent passed on entry replaces the one given to the constructor; any
            // other event type keeps the constructor's value, and the assert below requires one of
            // the two to exist.
            if (e is EnterBattleEvent a){
				_enterEvent = a;
			}
            Global.Assert(_enterEvent != null);

            //下面两个UI特殊处理一下，不然卡顿问题太严重了
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGetItemPanel, null, true);
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdSkillUIEffect, null, true);

            // Switching the UI occasion, collecting Lua garbage and unloading all resources start
            // the release whose isDone flag gates the start of loading in _DoTick.
            Bean<UIMan>.Instance.architectureMan.SwitchUIOccasionAndUnload(ConfWindow.Occasion.OCCASION_FIGHT);
            Bean<LuaMan>.Instance.GCCollect();
            ResourceReleaseMan.Instance.UnloadAll(CALTAVIA.Unity.ResourceUsage.UsageType.All);
        }

        protected override void _OnExit(Event e, FiniteStateMachine<Game>.State nextState)
        {
            Unique.VirtualJoystick.Reset();
            PlayerManager.Instance.EnableControl(true, true, true);
        }

        protected override FiniteStateMachine<Game>.State _DoEvent(Event e)
        {
            // Logout and interrupt abandon the load and go to the unload state; every other event
            // falls through to the base handler.
            switch ((GameEventType)e.ID)
            {
                case GameEventType.UserLogout:
                case GameEventType.InterruptBattle:
                    return new GameBattleUnloadState(Content);
            }

            return base._DoEvent(e);
        }

        protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            // Loading cannot start until ResourceReleaseMan reports the release begun in _OnEnter
            // is done; the _isLoading check keeps this branch from running again while a load is
            // in flight.
            if (ResourceReleaseMan.Instance.isDone && !this._isLoading)
            {
                if (PlatformInfo.IsEditor && DEBUG_waitDestoryFrame > 0)
                {
                    // At 15 the editor unloads windows; at 2 it repeats the full unload, Lua GC
                    // and unused-asset sweep so the leak check at 0 sees only objects that are
                    // still referenced.
                    if (DEBUG_waitDestoryFrame == 15)
                    {
                        if (PlatformInfo.IsEditor)
                            Bean<UIMan>.Instance.architectureMan.UnloadWindows(true);
                    }
                    if (DEBUG_waitDestoryFrame == 2)
                    {
                        ResourceReleaseMan.Instance.UnloadAll(CALTAVIA.Unity.ResourceUsage.UsageType.All);
                        Bean<LuaMan>.Instance.GCCollect();
                        ResourceReleaseMan.Instance.UnloadUnusedReferencedAssets();
                    }
                    if (DEBUG_waitDestoryFrame == 0)
                    {
                        // At 0 the countdown stays put, without decrementing, while the release is
                        // not done, so CheckMemoryLeak runs once after the extra unload settles.
                        if (!ResourceReleaseMan.Instance.isDone)
                            return this;
                        CheckMemoryLeak();
                        
                    }
                    --DEBUG_waitDestoryFrame;

                    return this;
                }

                if (PauseBeforeLoad)
                {
                    return this;
                }
               
                this._isLoading = true;
                // Builds one combined operation for all battle assets and passes it to
                // Content.SetLoadingProgress.
                this._bundleLoadOperation = this._Preload( this._enterEvent.stageId, this._enterEvent.dungeon.playType);
                this.Content.SetLoadingProgress( this._bundleLoadOperation );
            }

            if ( this._isLoading )
            {
                // On completion the state clears its loading fields, hides the preloaded UI
                // command IDs and moves on with the same event, so the next state sees the same
                // stage and dungeon.
                if ( this._bundleLoadOperation.isDone )
                {
                    this._isLoading = false;
                    this._bundleLoadOperation = null;
                    CALTAVIA.Unity.UIPreloader.HideAllCmdid();
                    
                    return new GameStagePreEnterState( this.Content, _enterEvent );
                }
                else
                {
                    // While the load is pending, LoadingHelper gets the operation and this state's
                    // type to decide whether the load is stuck; if so, it is asked to rescue that
                    // operation.
                    if (_loadingTimer.Increase(deltaTime))
                    {
                        if (CALTAVIA.Unity.LoadingHelper.Instance.CheckLoadingStuck(_bundleLoadOperation, GetType())) CALTAVIA.Unity.LoadingHelper.Instance.RescueLoadingStuck(_bundleLoadOperation);
                        _loadingTimer.Reset();
                    }

                }
            }

            return this;
        }

        /// <summary>
        /// Static, so the leak report is printed at most once per process across all battle
        /// entries.
        /// </summary>
        private static bool DEBUG_LeakPrinted = false;
        /// <summary>
        /// Per-type-name allowance: a listed GUI type is reported only when more instances than its
        /// count are alive, so one GUILoadingDynamicTexture passes and two are flagged.
        /// </summary>
        static readonly Dictionary<string, int> DEBUG_FightGUIWhiteList_NAME = new Dictionary<string, int> { { "GUILoadingDynamicTexture", 1 } };
        /// <summary>
        /// Same allowance keyed by the window ID of GUIWindow-derived types; ID 1 may have one live
        /// instance.
        /// </summary>
        static readonly Dictionary<int, int> DEBUG_FightGUIWhiteList_WinID = new Dictionary<int, int> { { 1, 1 } };
        /// <summary>
        /// Returns true when a live GUI type counts as a leak; both the name rule and the window-ID
        /// rule must flag it. For example, an unlisted type has nameResult true, but if it derives
        /// from GUIWindow with ID 1 and one instance, idResult is false and it is not reported.
        /// </summary>
        private bool CannotExistInFight(KeyValuePair<System.Type, LinkedList<InstanceChecker.NodeInfo>> view)
        {
            bool nameResult = !DEBUG_FightGUIWhiteList_NAME.ContainsKey(view.Key.Name) || view.Value.Count > DEBUG_FightGUIWhiteList_NAME[view.Key.Name];
            bool idResult = true;
            if (view.Key.BaseType != null && view.Key.BaseType.Name.Contains("GUIWindow"))
            {
                // The window ID is read from the first tracked instance only, through its weak
                // reference.
                int winId = (int)(view.Value.First.Value.weakRef.Target as CALTAVIA.Unity.GUIWindow).ID;
                idResult = (!DEBUG_FightGUIWhiteList_WinID.ContainsKey(winId) || view.Value.Count > DEBUG_FightGUIWhiteList_WinID[winId]);
            }
            return nameResult&&idResult;
        }
        private void CheckMemoryLeak()
        {
            // Prunes dead entries before reporting so the alive counts used below reflect only
            // live instances.
            InstanceChecker.RemoveUnused();
            InstanceChecker.Report();
            Dictionary<object, ResourceChecker.ResourceReference> leakAssets = ResourceChecker.CheckLeakedResource();

            // Skips the report if it was already printed or LogMan has already crashed, so a leak
            // produces a single crash message.
            if (!DEBUG_LeakPrinted && !LogMan.Crashed)
            {
                // Maps each leaking GUIView type name to its live instance count, keeping only
                // types that CannotExistInFight flags.
                var GUILeak = InstanceChecker.GetAliveTypes("GUIView").Where(CannotExistInFight).ToDictionary((o) => o.Key.Name, (o) => o.Value.Count);

                if ( GUILeak.Count > 0|| leakAssets.Count > 0 )
                {
    
                    DEBUG_LeakPrinted = true;
                    var weakReferenceDump = new MemoryReferenceDump();
                    MemoryReferenceDump.Node[] tree = weakReferenceDump.TakeSample();

                    Dictionary<string, List<string>> reportsGUI = new Dictionary<string, List<string>>();
                    Dictionary<object, List<string>> reportsRes = new Dictionary<object, List<string>>();
                    // Reference paths are collected only when the editor option is on; for each
                    // leaking type or asset, the last matching dump node wins because each
                    // assignment overwrites.
                    if (AppConfig.editor_debug.autoPrintLeakSource)
                    {
                        foreach (var node in tree)
                        {
                            if (GUILeak.ContainsKey(node.type.Name))
                            {
                                reportsGUI[node.type.Name] = node.GetRefPath();
                            }
                            if (leakAssets.ContainsKey(node.weak.Target))
                            {
                                reportsRes[node.weak.Target] = node.GetRefPath();
                            }

                        }
                    }

                    // The GUI message lists each type name with its count, then its reference path
                    // lines, with the lines after the first indented by two tabs. A type without a
                    // path gets a dash or a note that the option is off.
                    if (GUILeak.Count > 0)
                    {
                        StringBuilder msg = new StringBuilder();
                        msg.AppendFormat("请@张明，疑似内存泄漏，战斗时有疑似{0}种UI异常。", GUILeak.Count);
                        foreach (var pair in GUILeak)
                        {
                            msg.AppendFormat("{0}{1}, 来源举例: ", pair.Key, pair.Value);
                            if (!reportsGUI.ContainsKey(pair.Key))
                            {
                                if (AppConfig.editor_debug.autoPrintLeakSource) msg.Append("-\n");
                                else msg.Append("未开启：需要在App下勾选 Auto Print Leak Source\n");
                            }
                            else
                            {
                                for (int i = 0; i < reportsGUI[pair.Key].Count; i++)
                                {
                                    if (i > 0)
                                        msg.Append("\t\t");
                                    msg.AppendLine(reportsGUI[pair.Key][i]);
                                }
                            }

                        }

                        LogMan.Crash(msg.ToString());
                    }
                    // For assets with a sampled path, the description omits the resource reference
                    // and is followed by the path lines. Others use the full reference description
                    // plus a marker, and the loop's continue keeps the two forms from both being
                    // written.
                    if (leakAssets.Count > 0)
                    {
                        StringBuilder msg = new StringBuilder();
                        msg.Append("请@王丽，疑似资源泄漏.");
                        foreach (var pair in leakAssets)
                        {
                            if (reportsRes.ContainsKey(pair.Key))
                            {
                                msg.Append(ResourceChecker.GetDescription(pair.Key, null));
                                msg.Append("来源举例:");
                                for (int i = 0; i < reportsRes[pair.Key].Count; i++)
                                {
                                    if (i > 0)
                                        msg.Append("\t");
                                    string curPath = reportsRes[pair.Key][i];
                   
                                    msg.Append(curPath);
                                  
                                   
                                    msg.AppendLine();
                                }
                                continue;
                            }

                            msg.Append(ResourceChecker.GetDescription(pair.Key, pair.Value));
                            if (!AppConfig.editor_debug.autoPrintLeakSource) msg.AppendLine("(未开启Auto Print Leak Source)");
                            else msg.Append("-\n");
                        }

                        LogMan.Crash(msg.ToString());
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Gathers every battle preload request into one temporary list and returns a single
        /// operation over it; the list is disposed when the using block ends, after that operation
        /// has been requested.
        /// </summary>
        private IBundleLoadOperation _Preload( int stageID, DungeonPlayType playType)
        {
            if ( Client.Stages.StagePreLoader.DisablePreload )
            {
                // With preloading disabled, an empty operation is returned so _DoTick still sees a
                // completed load and advances.
                return BundleLoadOperation.Empty;
            }

            using ( var allResource = TempList< IBundleLoadOperation >.Alloc() )
            {
                // ResourceUsage.CurUsage is set before each group so the loads it starts are
                // tagged with that usage, and it is set to None before the battle UI preload.
                ResourceUsage.CurUsage = ResourceUsage.UsageType.BattleGloabal;
                Client.Stages.BattleGlobalResourcePreloader.Preload(allResource);

                allResource.Add(Bean<EmoticonSymbolMan>.Instance.Preload());
             /*  ================================删除UI后下面的不要修改=======================================  */

                if (!Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.Scene) && !Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.NPC))
                {
                    ResourceUsage.CurUsage = ResourceUsage.UsageType.Stage;
					Client.Stages.StagePreLoader.PreLoadCurrentStage(_enterEvent.stageId, _enterEvent.dungeon.id, allResource, Client.Stages.StagePreLoader.BattlePreloadUnit);
                }

                // Hero assets are skipped when the debug manager excludes Player or HostPlayer
                // objects, mirroring the Scene/NPC check above for the stage.
                if (!Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.Player) && !Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.HostPlayer))
                {
                    ResourceUsage.CurUsage = ResourceUsage.UsageType.Hero;
                    HeroPreloader.PreloadRecommendPlayer(allResource);
                    using (var heroAssets = TempList<IBundleLoadOperation>.Alloc())
                    {
                        ResourceUsage.CurUsage = ResourceUsage.UsageType.Hero;
                        // The second argument is false for peak fights and true otherwise; the
                        // hero requests go into their own list so they can be wrapped as one
                        // operation.
                        HeroPreloader.PreloadFightHeros(heroAssets, !DungeonPlayTypeUtility.IsPeakFight(playType));
                        IBundleLoadOperation heroAssetOpt = ResourceManAsync.Instance.GetBundleLoadOperation(heroAssets);
                        allResource.Add(heroAssetOpt);
                        // Old battle entries in the stage cache are always cleared, and the new
                        // hero bundles are cached only when stage asset caching is enabled.
                        Client.Stages.StagePreLoader.ClearCachedAssets(Client.Stages.StagePreLoader.CachedAssetType.Battle);
                        if (Client.Stages.StagePreLoader.EnableCacheStageAssets)
                        {
                            Client.Stages.StagePreLoader.AddCacheAssets(Client.Stages.StagePreLoader.CachedAssetType.Battle, heroAssetOpt.GetBundles(), 0);
                        }
                    }
                }

                ResourceUsage.CurUsage = ResourceUsage.UsageType.None;
                CALTAVIA.Unity.UIPreloader.PreLoadBattleUI(allResource);

                /*  ================================删除UI后上面的不要修改=======================================  */
                

                return ResourceManAsync.Instance.GetBundleLoadOperation(allResource);
            }
        }
    }
}
