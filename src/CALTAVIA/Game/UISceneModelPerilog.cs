/*
 * Keeps a stack of scene-setting snapshots so UI scene models can take over the camera and global
 * lighting for a while and then hand them back. Push checks a config, notifies the display
 * callback, records the current state on the stack, and then applies only the values the config
 * provides. Pop removes the newest snapshot and passes it to Recover, which writes the camera and
 * render settings back. Pushes and pops must pair up in order, because each pop restores the state
 * that existed just before its matching push.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Fight;
using Unique;
using Unique.Cameras;

namespace CALTAVIA.Game
{

    /// <summary>
    /// uiscenemodel 运行时日志，保存历史记录
    /// </summary>
    public class UISceneModelPerilog
    {

        /// <summary>
        /// Invoked with the situation before the snapshot is taken, so anything it changes becomes
        /// part of the state that the pop restores.
        /// </summary>
        public FFAction<UISceneModelSituation> OnUiSceneModelWillDisplay;
        /// <summary>
        /// 堆栈
        /// </summary>
        private Stack<SceneSettingsSnapshot> stack;

        private UIModelAllocator allocator;

        public UISceneModelPerilog()
        {
            stack = new Stack<SceneSettingsSnapshot>();
        }

        /// <summary>
        /// 深度
        /// </summary>
        public int Depth { get { return stack.Count; } }

        /// <summary>
        /// 窥视，使用小心！
        /// </summary>
        public UISceneModelSituation Peek()
        {
            // Throws on an empty stack, so callers check Depth first, as TakeSnapshot() does.
            if (Depth <= 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            return stack.Peek().Pusher;
        }

        /// <summary>
        /// 推送
        /// </summary>
        public bool Push(ConfUiSceneModel conf)
        {
            // A null config or an empty model name returns false without touching the stack or the
            // camera, so a failed push must not be followed by a pop.
            if (conf == null || string.IsNullOrEmpty(conf.model_name))
            {
                return false;
            }

            //显示ui scene model
            if (OnUiSceneModelWillDisplay != null)
            {
                OnUiSceneModelWillDisplay(conf.situation);
            }

            //入栈
            stack.Push(TakeSnapshot(conf.situation));

            SmartCamera.Instance.Stay();

            //fov
            if (conf.fov > 0)
            {
                // A non-positive fov leaves the current value alone. For example, fov 0 skips this
                // block, while fov 40 with auto_adapt_fov set is first adjusted by
                // UISceneModelTool.
                float fov = conf.fov;
                if (conf.auto_adapt_fov)
                {
                    fov = UISceneModelTool.AdjustFieldOfView(fov);
                }
                SmartCamera.Instance.SetFOV(fov, 0);
            }

            //near clip
            if (conf.camera_near_clip != null)
            {
                // Each optional block applies only when the config supplies it. Anything skipped
                // keeps its current value, which the snapshot still covers.
                SmartCamera.Instance.SetNear(conf.camera_near_clip.value, 0);
            }

            //far clip
            if (conf.camera_far_clip != null)
            {
                SmartCamera.Instance.SetFar(conf.camera_far_clip.value, 0);
            }

            //背景色（注意：背景是Camera正方向的背景色，不是bottom up）
            if (conf.camera_bg_color != null)
            {
                SmartCamera.Instance.BackgroundColor = conf.camera_bg_color.value;
            }

            if (conf.ambient_colors != null)
            {
                //ambient light settings
                RenderSettings.ambientSkyColor = conf.ambient_colors.skyColor;
                RenderSettings.ambientEquatorColor = conf.ambient_colors.equatorColor;
                RenderSettings.ambientGroundColor = conf.ambient_colors.groundColor;
            }

            if (conf.fog_settings != null)
            {
                //fog settings
                RenderSettings.fog = conf.fog_settings.useFog;
                RenderSettings.fogColor = conf.fog_settings.fogColor;
                // The numeric config value is cast straight to Unity's FogMode, so it must follow
                // that enum's numbering.
                RenderSettings.fogMode = (FogMode)conf.fog_settings.fogMode;
                RenderSettings.fogDensity = conf.fog_settings.fogDensity;
                RenderSettings.fogStartDistance = conf.fog_settings.fogStartDistance;
                RenderSettings.fogEndDistance = conf.fog_settings.fogEndDistance;
            }

            return true;
        }

        /// <summary>
        /// 弹出
        /// </summary>
        public void Pop()
        {
            // Popping an empty stack does nothing.
            if (stack.Count <= 0)
            {
                return;
            }

            // The pop must come before Recover, because Recover reads stack.Count to tell whether
            // this was the outermost snapshot.
            SceneSettingsSnapshot snapshot = stack.Pop();

            Recover(snapshot);
        }

        /// <summary>
        /// 获得快照
        /// </summary>
        public SceneSettingsSnapshot TakeSnapshot()
        {
            // Captures the present state but labels it with the top entry's situation. Returns
            // null when nothing has been pushed.
            if (Depth <= 0)
            {
                return null;
            }

            return TakeSnapshot(Peek());
        }

        private SceneSettingsSnapshot TakeSnapshot(UISceneModelSituation situation)
        {
            SceneSettingsSnapshot snapshot = new SceneSettingsSnapshot();

            snapshot.Pusher = situation;
            snapshot.Scene = SceneManager.Instance.CurrentScene;
            snapshot.FollowTarget = SmartCamera.Instance.GetFollowTarget();
            snapshot.Fov = SmartCamera.Instance.GetFOV();
            snapshot.NearClip = SmartCamera.Instance.GetNear();
            snapshot.FarClip = SmartCamera.Instance.GetFar();
            snapshot.CameraColor = SmartCamera.Instance.BackgroundColor;
            snapshot.CameraPosition = SmartCamera.Instance.GetPosition();
            snapshot.CameraRotation = SmartCamera.Instance.GetQuaternion();
            snapshot.SkyColor = RenderSettings.ambientSkyColor;
            snapshot.EquatorColor = RenderSettings.ambientEquatorColor;
            snapshot.GroundColor = RenderSettings.ambientGroundColor;
            snapshot.Fog = RenderSettings.fog;
            snapshot.FogColor = RenderSettings.fogColor;
            snapshot.FogMode = RenderSettings.fogMode;
            snapshot.FogDensity = RenderSettings.fogDensity;
            snapshot.FogStartDistance = RenderSettings.fogStartDistance;
            snapshot.FogEndDistance = RenderSettings.fogEndDistance;

            return snapshot;
        }

        /// <summary>
        /// 回复快照
        /// </summary>
        public void Recover(SceneSettingsSnapshot snapshot)
        {
            if (snapshot == null)
                return;

            // Fov, clip planes and background colour are only written back while still in the
            // captured scene; after a scene change, the new scene's values are kept. Lighting and
            // fog below are restored in either case.
            if (SceneManager.Instance.CurrentScene == snapshot.Scene)
            {
                SmartCamera.Instance.SetFOV(snapshot.Fov, 0);
                SmartCamera.Instance.SetNear(snapshot.NearClip, 0);
                SmartCamera.Instance.SetFar(snapshot.FarClip, 0);
                SmartCamera.Instance.BackgroundColor = snapshot.CameraColor;
            }

            // A count of zero means the outermost snapshot was just popped, so the camera resumes
            // following its saved target. Otherwise, for example when popping from depth 2 to 1,
            // or when no target was saved, the camera is detached and set to the saved position
            // and world rotation.
            var index = stack.Count;
            if (index == 0 && snapshot.FollowTarget != null)
            {
                SmartCamera.Instance.FollowTarget(snapshot.FollowTarget, true);
            }
            else
            {
                SmartCamera.Instance.FollowTarget(null, true);
                SmartCamera.Instance.SetPosition(snapshot.CameraPosition);
                SmartCamera.Instance.SetRotation(snapshot.CameraRotation, Space.World);
            }

            RenderSettings.ambientSkyColor = snapshot.SkyColor;
            RenderSettings.ambientEquatorColor = snapshot.EquatorColor;
            RenderSettings.ambientGroundColor = snapshot.GroundColor;
            RenderSettings.fog = snapshot.Fog;
            RenderSettings.fogColor = snapshot.FogColor;
            RenderSettings.fogMode = snapshot.FogMode;
            RenderSettings.fogDensity = snapshot.FogDensity;
            RenderSettings.fogStartDistance = snapshot.FogStartDistance;
            RenderSettings.fogEndDistance = snapshot.FogEndDistance;
        }
    }
}
