/*
 * Applies a language switch by reloading resources. When entered from user login, it queues a work
 * sequence that unloads all resources, rebuilds bundle paths and dependencies, then loads and
 * checks the global font. _DoTick starts and updates that work through GameLauncher and hands over
 * to GameBootState once the work is done. It also hands over right away if no work is queued.
 */
using UnityEngine;
using System;
using Unique;
using CALTAVIA.Unity;
using CALTAVIA;

namespace CALTAVIA.Game
{
    public class GameSelectLangState : GameFSMState
    {
        /// <summary>
        /// Used only to log a stall; built with a limit of 20.0.
        /// </summary>
        Counter _loadingTimer = new Counter(20.0f);

        readonly string newLocale;

        public GameSelectLangState(Game content, string locale)
            : base(content, GameFSMStateType.SelectLang)
        {
            newLocale = locale;
        }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Game>.State lastState)
        {
            if (lastState is GameUserLoginState)
            {
                GameLauncher.SetWork(
                    new SequenceWork(null
                        , new AtomWork(GameLauncher.ResourceManager.UnloadAllResourcesAndGoBack, "UnloadAllResourcesAndGoBack")
                        , new AtomWork(GameLauncher.ResourceManager.InitBundlePathManForInitLoading, "InitBundlePathManForInitLoading")
                        , new AtomWork(GameLauncher.ResourceManager.ClearBundleDependency, "ClearBundleDependency")
                        , new AtomWork(GameLauncher.ResourceManager.InitBundleDependency, "InitBundleDependency")
                        , new SequenceWork(null
                            , new WaitWork(GameLauncher.Resources.InitLoadGlobalFont, "InitLoadGlobalFont")
                            , new WaitWork(GameLauncher.Resources.InitCheckLoadGlobalFont, "InitCheckLoadGlobalBundles")
                            )
                        )
                    );
            }
        }

        protected override Unique.FSM.FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            // If nothing is queued, for example after entering from a state other than
            // GameUserLoginState with no other work set, boot follows at once.
            if (GameLauncher.Currentwork == null)
                return new GameBootState(Content);

            if (!GameLauncher.IsStarted())
                GameLauncher.StartWork();

            GameLauncher.Update(deltaTime);

            // Checked after Update, so work that finishes within this tick leaves to boot in the
            // same tick.
            if (GameLauncher.IsDone())
                return new GameBootState(Content);

            TickTimeout(deltaTime);

            return this;
        }

        private void TickTimeout(float deltaTime)
        {
            // Each time the counter fills, a stall is logged and the counter is reset; the state
            // itself keeps waiting, so the log repeats once per full period.
            if (_loadingTimer.Increase(deltaTime))
            {
                LogMan.DebugLog("Stucked in GameSelectLangState[{0}]", DateTime.Now);
                _loadingTimer.Reset();
            }
        }
    }
}
