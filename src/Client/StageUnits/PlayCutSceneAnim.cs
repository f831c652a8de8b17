/*
 * Plays a cut-scene animation on the owner plus any listed stage units, marks the stage as in a
 * cut scene and stops scene sound effects until the action ends. With waitAnimEnd off it completes
 * in _OnStart. Otherwise _Tick completes once the animation is missing or finished, and fires the
 * animation-finish tutorial trigger. Completion and interruption both clear the flag and resume
 * scene sound; interruption also finishes the animation.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    public class PlayCutSceneAnim : Unique.ActionBase<PlayCutSceneAnimDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.PlayCutSceneAnim;
            }
        }

        protected override void _OnStart()
        {
            // The temporary list is released at the end of the using block, after PlayAnimation
            // has received it; the owner is always first in it.
            using( var list = TempList<StageUnit>.Alloc() )
            {
                list.Add(_owner);
                var units = _descriptor.other_units;
                if( units != null )
                {
                    for( int i = 0; i < units.Count; ++i )
                    {
                        // Units are looked up by ID in descriptor order, and each lookup result is
                        // added as returned.
                        list.Add(Singleton<StageUnitManager>.Instance.GetStageUnit(units[i]));
                    }
                }

                anim = Singleton<FightAnimationManager>.Instance.PlayAnimation(list, _descriptor.id);
            }
            //播放剧情动画的时候停止关卡音效的播放，结束后恢复
            StageManager.Instance.IsInCutSceneAnim = true;
            Singleton<StageAudioManager>.Instance.StopSceneSFX();
            if (!_descriptor.waitAnimEnd)
                _Complete();
        }

        protected override void _Tick(float deltaTime)
        {
            // A null anim completes on the first tick, so the flag and the sound are restored at
            // once.
            if (anim == null || anim.Finished)
            {
                _Complete();
                Singleton<FightTutorialManager>.Instance.TriggerTutorial(TutorialTrigger.TUTORIAL_TRIGGER_ANIMATION_FINISH, _descriptor.id, 0);
            }
        }

        protected override void _OnInterrupt()
        {
            if (anim != null)
                anim.Finish();
            StageManager.Instance.IsInCutSceneAnim = false;
            Singleton<StageAudioManager>.Instance.PlaySceneSFX();
        }

        protected override void _PrepareRecycle()
        {
            anim = null;
        }

        protected override void _OnCompleted()
        {
            base._OnCompleted();
            StageManager.Instance.IsInCutSceneAnim = false;
            Singleton<StageAudioManager>.Instance.PlaySceneSFX();
        }

        CALTAVIA.IAnimController anim;
    }
}
