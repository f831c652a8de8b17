/*
 * Implements the fight animation interface on top of AnimController, AnimManager and the UIMan
 * movie player. It also adds static helpers that play the current stage's start and victory movies
 * and cut scenes. AnimControllerWrapper adapts AnimController to IAnimController so fight code
 * only sees the interface; the play and lookup methods wrap any controller they get and return
 * null when there is none. The static helpers read StageManager.Instance.CurrentStage, and a false
 * result means onFinish was not called or scheduled, so the caller must continue on its own.
 * Animation 608 gets special skip and message handling in PlayAnimation.
 */
using Anim;
using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using Unique;
using Unique.StageUnits;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// 动作播放实现。
    /// FF库只提供动作播放的接口，但需要在第三方中实现的接口在此集中写在一个文件中
    /// </summary>
    public class AnimControllerWrapper : IAnimController
    {
        /// <summary>
        /// The constructor asserts this is non-null, and every member forwards to it without a
        /// further check.
        /// </summary>
        private readonly AnimController controller;
        
        public AnimControllerWrapper(AnimController controller)
        {
            Global.Assert(controller != null);
            this.controller = controller;
        }
        
        public void Finish()
        {
            controller.Finish();
        }

        public bool Finished
        {
            get { return controller.Finished; }
        }

        public void Kill()
        {
            controller.Kill();
        }

        public void GotoLabelWhenNotIn(string animLabel)
        {
            controller.GotoLabelWhenNotIn(animLabel);
        }
    }

    /// <summary>
    /// 动作系统封装的实际实现（NGUI版）
    /// </summary>
    public class UnityFightAnimationSystem : Singleton<UnityFightAnimationSystem>, IFightAnimationSystem
    {
        /// <summary>
        /// 播放初始动作
        /// </summary>
        public static bool PlayStageStartVideo(System.Action onFinish = null)
        {       
            var file = StageManager.Instance.CurrentStage.template.moviePathAtStart;       
            // A null or empty moviePathAtStart means no start video: false is returned and
            // onFinish is not called.
            if (file.IsNullOrEmpty())
                return false;
            PlayVideo(file, onFinish);
            return true;
        }

        public static void PlayVideo(string file, System.Action onFinish)
        {
            Global.Assert(!file.IsNullOrEmpty());
            // With no file or no UIMan, onFinish runs at once so a caller waiting on it still
            // continues.
            if (file.IsNullOrEmpty() || Bean<UIMan>.Instance == null)
            {
                if (onFinish != null)
                    onFinish();
                return;
            }
            var ui = Bean<UIMan>.Instance;
            // Skippable and without subtitles, following PlayMovie's argument order, where the
            // second argument is the subtitle file and the fourth is canSkip.
            var cmd = new GUIMoviePlayer.Cmd(AppConfig.path.GetVideoFile(file), null, null, true);
            var l = new UINodeEventListener();
            // The listener's finish event runs onFinish once the movie node ends; the event
            // argument is ignored.
            l.onNodeFinish = (e) => {
                if (onFinish != null)
                    onFinish();
            };
            ui.NavigateShow(cmd, l);
        }

        /// <summary>
        /// 播放胜利之后的视频和动作
        /// </summary>
        public static bool PlayMovieAfterSuccess(System.Action onFinish = null)
        {
            if (StageManager.Instance.CurrentStage == null)
                return false;

            if (!StageManager.Instance.CurrentStage.template.moviePathAfterSuccess.IsNullOrEmpty())
            {
                // Without UIMan the method falls through to false and onFinish is never invoked,
                // unlike PlayVideo, which calls it immediately.
                if (Bean<UIMan>.Instance != null)
                {
                    var ui = Bean<UIMan>.Instance;
                    var cmd = new GUIMoviePlayer.Cmd(AppConfig.path.GetVideoFile(StageManager.Instance.CurrentStage.template.moviePathAfterSuccess), null, null, true);
                    var l = new UINodeEventListener();
                    l.onNodeFinish = (e) => {
                        if (onFinish != null)
                            onFinish();
                    };
                    ui.NavigateShow(cmd, l);
                    return true;
                }   
            }
            return false;
        }

        public static bool PlayAnimAfterSuccess(System.Action onFinish = null)
        {
            if (StageManager.Instance.CurrentStage == null)
                return false;

            // Only positive IDs count as configured; 0 or below means no cut scene and a false
            // result.
            if (StageManager.Instance.CurrentStage.template.cutSceneAnimIDAfterSuccess > 0)
            {
                AnimController.Play(StageManager.Instance.CurrentStage.template.cutSceneAnimIDAfterSuccess,
                    null, 0, null, onFinish);
                return true;
            }
            return false;
        }

        public static bool PlayAnimAtStart(System.Action onFinish = null)
        {
            if (StageManager.Instance.CurrentStage == null)
                return false;

            // anim tracks only the cut scene, so weather animations alone never make the result
            // true.
            bool anim = false;
            if (StageManager.Instance.CurrentStage.template.cutSceneAnimIDAtStart > 0)
            {
                AnimController.Play(StageManager.Instance.CurrentStage.template.cutSceneAnimIDAtStart,
                    null, 0, null, onFinish);
                anim = true;
            }

            // Weather animations play with no finish callback whether or not a cut scene started;
            // a null weather or a null animIds list plays none.
            Metadata.WeatherMetadata w = StageManager.Instance.CurrentStage.weather;
            if (w != null && w.animIds != null)
            {
                for (int i = 0; i < w.animIds.Length; i++)
                {
                    AnimController.Play(w.animIds[i], null, 0);
                }
            }

            return anim;
        }
        
        /// <summary>
        /// No listener is attached, and without UIMan nothing plays. With subtitles enabled, the
        /// subtitle path is derived from the same moviePath.
        /// </summary>
        public void PlayMovie(string moviePath, bool enableSubtitle)
        {
            if (Bean<UIMan>.Instance != null)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIMoviePlayer.Cmd(
                    AppConfig.path.GetVideoFile(moviePath),
                    enableSubtitle ? AppConfig.path.GetSubtitleFile(moviePath) : null,
                    null,
                    canSkip: true));
            }
        }

        public IAnimController PlayAnimation(TempList<StageUnit> caller, int templateid)
        {
            var context = new FFAnimRuntimeContext();
            // The first unit is named animcaller and each later unit gets its index appended, so
            // three units give animcaller, animcaller1 and animcaller2; a null or empty list adds
            // none.
            if (caller != null && caller.Count > 0)
            {
                context.AddInputResource("animcaller", caller[0]);
                for (int i = 1; i < caller.Count; i++)
                    context.AddInputResource("animcaller" + i, caller[i]);
            }
            
            // OnReceivingAnimMsg and OnSkipAnimation are registered here, so animation 608 gets
            // its special handling only when started through this method.
            var controller = AnimController.Play(templateid, context, 0, null, null, OnReceivingAnimMsg, 
                null, OnSkipAnimation);

            return controller != null ? new AnimControllerWrapper(controller) : null;
        }

        public IAnimController GetPlayingAnimationController(int id)
        {
            // Only the first of possibly several controllers for this id is wrapped; with none,
            // null is returned.
            var ps = AnimManager.Instance.GetPlayingControllers(id);
            if (ps.Count > 0)
            {
                return new AnimControllerWrapper(ps[0]);
            }
            return null;
        }

        /// <summary>
        /// For animation 608 the first skip jumps to label xiufu and playback continues. A skip
        /// while already in xiufu, or on any other animation, stops it.
        /// </summary>
        private AnimReaction OnSkipAnimation(AnimController controller)
        {
            if (controller.ID == 608 && !controller.IsInLabel("xiufu"))
            {
                controller.GotoLabel("xiufu");
                return AnimReaction.None;
            }
            return AnimReaction.Stop;
        }

        /// <summary>
        /// The disableskip message from animation 608 updates the CmdAnim command with
        /// SetSkipEnable(null); every message returns AnimReaction.None.
        /// </summary>
        private AnimReaction OnReceivingAnimMsg(AnimController controller, string message)
        {
            if (controller.ID == 608 && message == "disableskip")
            {
                Bean<UIMan>.Instance.UpdateCmd<GUIAnim.Cmd>(CmdID.CmdAnim, cmd => cmd.SetSkipEnable(null));
            }
            return AnimReaction.None;
        }

        public void PlaySkillCameraAnimation(ISkillCaster caster, int skillId, int animationId, FFRotation1 rotation, FFVector3 position)
        {
            // The skill id becomes callerId, and the caster is added as the caster resource only
            // when it is a Character; other ISkillCaster types add nothing.
            var context = new FFAnimRuntimeContext
            {
                Rotation = rotation.ToQuaternion(),
                Position = position,
                callerId = skillId
            };
            if (caster is Client.Character.Character)
            {
                Client.Character.Character c = caster as Client.Character.Character;
                context.AddInputResource("caster", c.stageUnit);
            }

            AnimController.Play(animationId, context, 0, null, null, null, null, (controller) =>
            {
                // On skip, CutAnimationEnabled is cleared if SetCutAnimationOn is false; the skip
                // always stops the animation.
                if (!Bean<SettingsMan>.Instance.SetCutAnimationOn)
                {
                    Bean<SettingsMan>.Instance.CutAnimationEnabled = false;
                }
                return AnimReaction.Stop;
            });

            // The skill is recorded as cast right after the animation starts, and only when
            // SettingsMan exists.
            if (Bean<SettingsMan>.Instance != null) Bean<SettingsMan>.Instance.SetSkillCasted(skillId);
        }

        /// <summary>
        /// 停止播放指定ID的动作
        /// </summary>
        /// <param name="id"></param>
        public void StopAnimation(int id)
        {
            var list = AnimManager.Instance.GetPlayingControllers(id);
            // Each playing controller with this id is asked to Finish, and a null list or null
            // entries are skipped; StopAllAnimations instead kills every animation through the
            // manager.
            if (list != null)
                for (int i = 0; i < list.Count; ++i)
                    if (list[i] != null) list[i].Finish();
        }

        /// <summary>
        /// 停止所有动作播放
        /// </summary>
        public void StopAllAnimations()
        {
            AnimManager.Instance.KillAllAnims();
        }

        public IAnimController PreloadAndPlayAnimation(int id, FFVector3 pos, FFVector3 rot, System.Action<string> onMessage)
        {
            var context = new FFAnimRuntimeContext
            {
                Position = pos,
                Rotation = FFQuaternion.Eular(rot)
            };

            // onMessage is called for every message without a null check, so it must be non-null;
            // the reaction is always None.
            AnimController s = AnimController.Play(id, context, 0, onMessage: (controller, message) =>
            {
                onMessage(message);
                return AnimReaction.None;
            });
            return s != null ? new AnimControllerWrapper(s) : null;
        }

        public bool HasAnimPlayingWithCamera()
        {
            return AnimManager.Instance.HasAnimPlayingWithCamera();
        }
    }
}
