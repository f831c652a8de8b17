/*
 * Runs after role login, when the role may still lack a name. A named role goes to the prologue
 * dungeon if it is unfinished, and otherwise back to the main city. An unnamed role has battle
 * effects and the main hero preloaded, and _DoTick starts animation 441 once that load is done. A
 * successful reply through onRoleRenameReturn (subscribed in _OnEnter, removed in _OnExit) resumes
 * the animation, and its delegate then enters the prologue dungeon.
 */
using UnityEngine;
using Anim;
using CALTAVIA.Unity;
using EventType = CALTAVIA.Game.GameEventType;
using FiniteStateMachine = Unique.FSM.FiniteStateMachine<CALTAVIA.Game.Game>;
using ResourceUsageType = CALTAVIA.Unity.ResourceUsage.UsageType;


namespace CALTAVIA.Game
{
    public class GameRoleRenameState : GameFSMState
    {
        /// <summary>
        /// Controller handed over by the animation's last callback; null until playback has begun.
        /// </summary>
        AnimController animCtr;
        /// <summary>
        /// Pending preload that _DoTick polls; it is nulled after the animation starts, so the
        /// animation starts only once.
        /// </summary>
        IBundleLoadOperation bundleLoadOperation;

        public GameRoleRenameState(Game content)
            : base(content, GameFSMStateType.RoleRename)
        {
        }

        protected override void _OnEnter(Unique.FSM.Event e, FiniteStateMachine.State lastState)
        {
            if (Bean<RoleMan>.Instance.HasRoleName())
            {
                if (!Bean<DungeonMan>.Instance.IsFinished(Config.rolecreateprocess.prologue_dungeon_id_01))
                {
                    _StartPrologueDungeon();
                }
                else
                {
                    Singleton<Game>.Instance.BackToMainCity();
                }
            }
            else
            {
                UserMan userMan = Bean<UserMan>.Instance;
                userMan.onRoleRenameReturn += OnRoleRenameSuccess;

                // The preload starts before the switch to the fight UI occasion, and its operation
                // is passed to Game to drive the loading progress display.
                IBundleLoadOperation bundle = _Preload();

                UIMan.Instance.architectureMan.SwitchUIOccasionAndUnload(CALTAVIA.ConfWindow.Occasion.OCCASION_FIGHT);

                Content.SetLoadingProgress(bundle);

                bundleLoadOperation = bundle;
            }
        }

        void _StartRenameAnim()
        {
            AnimPreloader.PreloadAndPlay(441, null
                , delegate ()
                {
                    _StartPrologueDungeon();
                }
                , 0f
                , null
                , null
                , OnAnimSkipped
                , delegate (AnimController ctrl)
                {
                    animCtr = ctrl;
                });
        }

        AnimReaction OnAnimSkipped(AnimController controller)
        {
            // A skip after the "renamed" label stops the animation. Earlier, it jumps back to
            // "beforerename", passes null to SetSkipEnable and keeps playing, so the rename part
            // cannot be skipped past.
            if (controller.IsInLabel("renamed"))
                return AnimReaction.Stop;

            controller.GotoLabel("beforerename");

            UIMan.Instance.UpdateCmd<GUIAnim.Cmd>(CmdID.CmdAnim, cmd => cmd.SetSkipEnable(null));

            return AnimReaction.None;
        }

        protected override void _OnExit(Unique.FSM.Event e, FiniteStateMachine.State nextState)
        {
            UserMan userMan = Bean<UserMan>.Instance;
            userMan.onRoleRenameReturn -= OnRoleRenameSuccess;

            // Runs on every exit, whichever branch _OnEnter took.
            Singleton<GfxEffectMan>.Instance.DestroyGfx();
        }

        void _StartPrologueDungeon()
        {
            // Enters the prologue dungeon with the Standard play type and both trailing arguments
            // set to 0.
            Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.Standard
                , Config.rolecreateprocess.prologue_dungeon_id_01
                , 0, 0);
        }

        protected override FiniteStateMachine.State _DoEvent(Unique.FSM.Event e)
        {
            switch ((EventType)e.ID)
            {
                case EventType.EnterBattle:
                    return new GameBattleLoadingState(Content);
                case EventType.BackToMainCity:
                    return new GameMainCityLoadingState(Content);
                case EventType.UserLogout:
                    {
                        return new GameUserLoginState(Content);
                    }
            }

            // Any event not listed above goes to the base handler.
            return base._DoEvent(e);
        }

        protected override FiniteStateMachine.State _DoTick(float deltaTime)
        {
            // Polled each tick; clearing the field after the first success keeps _StartRenameAnim
            // from running twice.
            if (bundleLoadOperation != null && bundleLoadOperation.isDone)
            {
                _StartRenameAnim();

                bundleLoadOperation = null;
            }

            return this;
        }

        void OnRoleRenameSuccess(bool success, string new_name)
        {
            // A failed rename reply is ignored, and the animation and name window stay as they
            // are.
            if (success)
            {
                if (animCtr != null)
                    animCtr.Resume();

                UIMan.Instance.NavigateHide(CmdID.CmdCreateRoleName, null);

                // Re-enables skipping with the controller's Skip method, undoing the null set in
                // OnAnimSkipped.
                UIMan.Instance.UpdateCmd<GUIAnim.Cmd>(CmdID.CmdAnim, cmd => cmd.SetSkipEnable(animCtr.Skip));
            }
        }

        IBundleLoadOperation _Preload()
        {
            // The temporary list is disposed when the using block ends, after
            // GetBundleLoadOperation has built one combined operation from the collected loads.
            using (TempList<IBundleLoadOperation> bundles = TempList<IBundleLoadOperation>.Alloc())
            {
                // 战斗特效
                Singleton<GfxEffectMan>.Instance.LoadBattleGfx(bundles);

                // 战斗主英雄
                ResourceUsage.CurUsage = ResourceUsageType.Hero;
                // CurUsage is Hero only around the hero preload and is set back to None right
                // after, so only those loads carry the Hero usage.
                global::Client.Character.HeroPreloader.PreloadMainCityMainHero(bundles);
                ResourceUsage.CurUsage = ResourceUsageType.None;

                return ResourceManAsync.Instance.GetBundleLoadOperation(bundles);
            }
        }
    }
}
