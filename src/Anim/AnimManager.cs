/*
 * Keeps a single shared registry of playing animation controllers, loads timeline resources
 * through an injected factory, and forwards play, finish and skip notices to an optional
 * statistics object and listener. SetFactory must run before any call that uses the API or
 * factory, such as Load or CanPlayAnim. Only one controller with a camera is in the playing list
 * at a time; others are queued and started in order as each camera controller is removed.
 * Resources kept alive after an animation are held until ClearKeptAliveResources or KillAllAnims
 * destroys them.
 */
using System;
using System.Collections.Generic;
using Anim.Config;

namespace Anim
{
    public class AnimManager
    {
        #region 公开接口
        /// <summary>
        /// Created on first access and never replaced.
        /// </summary>
        public static AnimManager Instance { get { return instance ?? (instance = new AnimManager()); } }

        /// <summary>
        /// Null until SetFactory supplies a factory, whereas GameCamera reads the factory directly.
        /// </summary>
        public IAnimAPI API { get { return factory != null?factory.API:null; } }
        public Action<Boolean> OnAnimCameraVisibilityChange { get; set; }
        public IAnimGameCamera GameCamera { get { return factory.GameCamera; } }
        public bool IsRuntime { get { return runtime; } }


        public bool CanPlayAnim(int id)
        {
            AnimOverrideConfig overrider;
            // When an override config exists, its play_once decides instead of the template's. For
            // example, a template with true and an override with false makes API.CanPlayAnim
            // receive false. Without a template the result is false.
            var template = API.GetAnimTemplateWithId(id, out overrider);
            return template != null && API.CanPlayAnim(id,overrider != null ? overrider.play_once : template.play_once);
        }
        #endregion

        #region 内部实现
        public void SetFactory(IAnimResourceFactory factory,bool runtime)
        {
            this.factory = factory;
            this.runtime = runtime;
        }

        public void SetStatisticMan(IAnimStatisticMan statisticMan)
        {
            this.statisticMan = statisticMan;
        }
        
        public void SetListener(IAnimListener listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// Camera controllers are exclusive: if one is already playing, the new one is queued and
        /// the false result tells the caller not to start it. Controllers without a camera are
        /// always accepted.
        /// </summary>
        public bool AddControllerAndCheckPlayable(AnimController controller)
        {
            if (controller.HasCamera)
            {
                if (cameraAnimPlaying)
                {
                    controllerWaitList.Add(controller);
                    return false;
                }
                else
                {
                    controllers.Add(controller);
                    cameraAnimPlaying = true;
                }
            }
            else
            {
                controllers.Add(controller);                
            }

            return true;
        }

        public void RemoveController(AnimController controller)
        {
            controllers.Remove(controller);
            // Removing a camera controller frees the camera slot. The first waiting controller,
            // which is always a camera controller, is then accepted because the flag was just
            // cleared, and is started with InitializeAndPlay.
            if (controller.HasCamera)
            {
                cameraAnimPlaying = false;
                if (controllerWaitList.Count > 0)
                {
                    var wait = controllerWaitList[0];
                    controllerWaitList.RemoveAt(0);

                    if (AddControllerAndCheckPlayable(wait))
                        wait.InitializeAndPlay();
                }
            }
        }

        /// <summary>
        /// An id of 0 matches every controller; finished controllers are left out in either case.
        /// </summary>
        public List<AnimController> GetPlayingControllers(int id)
        {
            List<AnimController> res = new List<AnimController>();
            for (int i = 0; i < controllers.Count; i++)
            {
                AnimController c = controllers[i];
                if (c != null && !c.Finished && (c.ID == id || id == 0))
                    res.Add(c);
            }
            return res;
        }

        /// <summary>
        /// Which playing controllers GetPlayingControllers(FilterMode) lists.
        /// </summary>
        public enum FilterMode
        {
            All,
        }

        /// <summary>
        /// The controllers of that status: Finished lists those that have finished but are still held.
        /// </summary>
        public List<AnimController> GetPlayingControllers(FrameSkippingSystem.ControllerFlag.Status status)
        {
            List<AnimController> res = new List<AnimController>();
            for (int i = 0; i < controllers.Count; i++)
            {
                AnimController c = controllers[i];
                // Status Finished selects finished controllers still in the list; any other status
                // selects the unfinished ones.
                if (c != null && c.Finished == (status == FrameSkippingSystem.ControllerFlag.Status.Finished))
                    res.Add(c);
            }
            return res;
        }

        public List<AnimController> GetPlayingControllers(FilterMode mode)
        {
            // FilterMode.All is the only mode, so every unfinished controller is returned.
            return GetPlayingControllers(0);
        }

        public bool HasAnimPlayingWithCamera()
        {
            for (int i = 0; i < controllers.Count; i++)
            {
                AnimController c = controllers[i];
                if (c != null && !c.Finished && c.HasCamera)
                   return true;
            }
            return false;
        }

        /// <summary>
        /// Dispatches to the factory loader for the unit type; the camera loader gets no unit. Base
        /// points are created here, lights use unit.id as the Unity LightType, and unknown types
        /// still invoke onLoaded with null, so callers get a callback either way.
        /// </summary>
        public void Load(StoryBoard storyBoard, AnimUnit unit, Action<AnimResource> onLoaded)
        {
            switch (unit.type)
            {
                case AnimUnitType.AnimUnitStage:            // 场景
                    factory.LoadStage(storyBoard,unit,onLoaded);
                    break;

                case AnimUnitType.AnimUnitCamera:           // 相机
                    factory.LoadCamera(storyBoard, onLoaded);
                    break;

                case AnimUnitType.AnimUnitHero:             // 伙伴
                    factory.LoadHero(storyBoard,unit,onLoaded);
                    break;

                case AnimUnitType.AnimUnitExternalResource:    // 外部资源
                    factory.LoadExternalResource(storyBoard, unit, onLoaded);
                    break;

                case AnimUnitType.AnimUnitGadget:   // 机关
                    factory.LoadGadget(storyBoard, unit, onLoaded);
                    break;

                case AnimUnitType.AnimUnitMonster: // 怪物
                    factory.LoadMonster(storyBoard, unit, onLoaded);
                    break;

                case AnimUnitType.AnimUnitNPC: // NPC
                    factory.LoadNPC(storyBoard, unit, onLoaded);
                    break;
                case AnimUnitType.AnimUnitScene:    // Scene
                    factory.LoadScene(storyBoard,unit,onLoaded);
                    break;
                case AnimUnitType.AnimUnitBasePoint:
                    if(onLoaded!=null)
                        onLoaded(new AnimBasePoint());
                    break;
                case AnimUnitType.AnimUnitLight:
                    factory.LoadLight(storyBoard,(UnityEngine.LightType)unit.id,onLoaded);
                    break;
                default:
                    if (onLoaded != null)
                        onLoaded(null);
                    break;
            }
        }

        public void LoadDeadHero(StoryBoard storyBoard, int index, bool initialOrder, Action<AnimResource> onLoaded)
        {
            factory.LoadHeroAtIndex(storyBoard, index, initialOrder, onLoaded);
        }

        public void AddKeptAliveResource(AnimResource r)
        {
            keptAliveResources.Add(r);
        }

        public void ClearKeptAliveResources()
        {
            for(int i=0;i<keptAliveResources.Count;++i)
            {
                var r = keptAliveResources[i];
                // Only resources whose GameObject still exists are destroyed, but the list is
                // emptied for all of them.
                if (r != null && r.UnityGameObject != null)
                {
                    r.Destroy();
                }    
            }
            keptAliveResources.Clear();
        }

        public void AnimCameraVisibilityChanged(bool visible)
        {
            if (OnAnimCameraVisibilityChange != null)
                OnAnimCameraVisibilityChange(visible);
        }

        public void OnAnimPlay(AnimController controller,AnimTemplate template)
        {
            // Statistics are notified before the listener, and both are skipped when template is
            // null; finish and skip follow the same order.
            if (statisticMan != null && template != null)
                statisticMan.OnAnimPlay(controller, template);
            if (listener != null && template != null)
                listener.OnPlay(controller, template);
        }

        public void OnAnimFinishPlay(AnimController controller, AnimTemplate template)
        {
            if (statisticMan != null && template != null)
                statisticMan.OnAnimFinishPlay(controller, template);
            if (listener != null && template != null)
				listener.OnFinish(controller, template);
        }

        public void OnAnimSkipPlay(AnimController controller, AnimTemplate template)
        {
            if (statisticMan != null && template != null)
                statisticMan.OnAnimSkipPlay(controller, template);
            if (listener != null && template != null)
				listener.OnSkip(controller, template);
        }

        public void KillAllAnims()
        {
            // Kill runs over the separate list returned by GetPlayingControllers, so changes to
            // controllers during Kill don't disturb the loop. Clearing the wait list afterwards
            // means queued camera controllers never start.
            var playing = GetPlayingControllers(0);
            foreach (var controller in playing)
            {
                controller.Kill();
            }
            ClearKeptAliveResources();
            controllerWaitList.Clear();
        }
        #endregion

        #region 成员变量
        private static AnimManager instance;



        private readonly List<AnimController> controllers = new List<AnimController>();
        private readonly List<AnimController> controllerWaitList = new List<AnimController>();

        private readonly List<AnimResource>   keptAliveResources = new List<AnimResource>();

        private IAnimListener listener;
        private IAnimResourceFactory factory;
        private IAnimStatisticMan statisticMan;

        /// <summary>
        /// True while a camera controller holds the slot. It is set in
        /// AddControllerAndCheckPlayable and cleared in RemoveController.
        /// </summary>
        private bool cameraAnimPlaying;
        private bool runtime;
        #endregion
    }
}
