/*
 * Shows a single hero model with a quality-based effect in a UI-attached scene, all through static
 * state shared by the static API and the one live instance. PreloadBeforeShow queues bundles,
 * LoadScene instantiates the scene once under a window node and hides its MeshFade, and
 * UnloadScene tears it down and clears the statics. ShowHero may run before or after LoadScene: it
 * stores the hero in currentHero, and either the live instance rebuilds at once or Start does it
 * on first frame. Each frame the hero is ticked and the mesh fades in over seconds two to four of
 * the instance's life.
 */
using Client;
using Client.Character;
using CALTAVIA.Unity;
using Metadata;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class GetHeroSceneModel : MonoBehaviour
    {
        [SerializeField]
        private Camera sceneCamera;
        [SerializeField]
        private Transform effectContainer;
        [SerializeField]
        private Transform characterContainer;

        /// <summary>
        /// Instance, modelObject and meshFade are set together in LoadScene and cleared together in
        /// UnloadScene; a non-null Instance blocks a second LoadScene.
        /// </summary>
        public static GetHeroSceneModel Instance;
        public static GameObject modelObject;
        private static MeshFade meshFade = null;

        private bool isLoadHeroPrevented;
        private float timer = 0;

        /// <summary>
        /// Static so ShowHero can store the hero before any instance exists; the instance's Destroy
        /// clears it.
        /// </summary>
        private static DataHero currentHero;

        private DemoHero demoHero;
        private GameObject effect;

        private MeshRenderer bgBlack;

        /// <summary>
        /// 外部执行该方法，来预加载该场景所需的资源
        /// </summary>
        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.GetHero, operations);

            // 招募英雄时，播放抽卡特效非常卡顿，而且会突然出现，故此处加载这5个特效，在加载界面将其加入内存
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_touch_green"));
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_touch_blue"));
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_touch_purple"));
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_touch_orange"));
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_touch_red"));
        }

        /// <summary>
        /// 外部执行该方法，以加载场景
        /// </summary>
        public static void LoadScene(GUIWindow window)
        {
            if (Instance != null)
            {
                return;
            }

            Singleton<UIAppendedModelMan>.Instance.Instantiate<GetHeroSceneModel>(
                window.GetNode(), UISceneModelSituation.GetHero, out modelObject, out Instance);

            // The scene starts fully hidden (visibility 0); UpdateTween raises it later.
            meshFade = modelObject.GetComponent<MeshFade>();
            meshFade.SetVisible(0);
            
            if (meshFade == null)
            {
                LogMan.Error(string.Format("{0} 上丢失脚本 MeshFade! ", modelObject.name));
            }
        }

        /// <summary>
        /// 外部执行该方法，以卸载场景
        /// </summary>
        public static void UnloadScene()
        {
            if (Instance == null)
            {
                return;
            }
            Instance.Destroy();
            modelObject = null;
            Instance = null;
            meshFade = null;
        }

        /// <summary>
        /// With no instance yet, the hero is only remembered, and Start later picks it up.
        /// </summary>
        public static void ShowHero(DataHero dataHero)
        {
            currentHero = dataHero;
            if (Instance != null)
            {
                Instance.Refresh();
            }
        }

        private void Start()
        {
            this.InitShader();
            if (currentHero != null)
            {
                this.Refresh();
            }
        }

        private void InitShader()
        {
        }

        /// <summary>
        /// Rebuilds from scratch on each call: the old DemoHero and effect are destroyed first, so
        /// repeated ShowHero calls do not stack models. The main hero is built from the host
        /// player's info, any other hero from its config.
        /// </summary>
        private void Refresh()
        {
            if (this.demoHero != null)
            {
                this.demoHero.Destroy();
                this.demoHero = null;
            }
            if (currentHero.IsMainHero)
            {
                PlayerInfo hostPlayerInfo = PlayerInfoManager.Instance.GetHostPlayerInfo();
                this.demoHero = new DemoHero(hostPlayerInfo, LayerConstants.UIModelLayer, true, false, true);
            }
            else
            {
                this.demoHero = new DemoHero(currentHero.Conf, LayerConstants.UIModelLayer, false, false, true);
            }
            // Parents the new model under characterContainer with a reset local transform, then
            // plays the selection action.
            this.demoHero.View.Root.SetParentExAndResetLocal(characterContainer);
            this.demoHero.PlayAction(CharacterActionType.ACTION_SELECTION);

            if (this.effect != null)
            {
                UnityEngine.Object.Destroy(this.effect);
                this.effect = null;
            }
            // The effect is picked by the hero's InitQuality in HeroShift3D.HeroEffectDic; a
            // quality with no entry leaves the scene with no effect.
            ConfHero confHero = CALTAVIA.Config.Get<ConfHero>(currentHero.cfgId, true);
            int initQuality = confHero.InitQuality;
            string effect;
            if (HeroShift3D.HeroEffectDic.TryGetValue(initQuality, out effect))
            {
                this.effect = Singleton<CALTAVIA.Unity.ResourceManAsync>.Instance.CloneLoadedWithReference(effect);
                // The localPosition and localRotation reset below places the clone at the
                // container's origin.
                this.effect.transform.parent = this.effectContainer;
                this.effect.transform.localPosition = Vector3.zero;
                this.effect.transform.localRotation = Quaternion.identity;

                testEffect();
            }
        }

        private void Update()
        {
            this.UpdateTween();
            if (this.demoHero != null)
            {
                this.demoHero.Tick(Time.deltaTime);
            }
        }

        /// <summary>
        /// Moves the effect and all of its child objects onto the "UIModel" layer, since a clone
        /// keeps its prefab layers.
        /// </summary>
        private void testEffect()
        {
            if (this.effect == null)
            {
                return;
            }
            Transform[] componentsInChildren = this.effect.GetComponentsInChildren<Transform>();
            for (int i = 0; i < componentsInChildren.Length; i++)
            {
                int layer = LayerMask.NameToLayer("UIModel");
                componentsInChildren[i].gameObject.layer = layer;
            }
        }

        /// <summary>
        /// timer is per instance and never reset, so the fade runs once per loaded scene. Up to 2 s
        /// nothing happens; from 2 s to 4 s visibility follows a square curve, e.g. timer 3 gives
        /// progress 0.5 and visibility 0.25. After 4 s no further value is written.
        /// </summary>
        private void UpdateTween()
        {
            this.timer += Time.deltaTime;
            if (this.timer <= 2f)
            {
                return;
            }
            if (this.timer <= 4f)
            {
                float fadeTime = this.timer - 2f;
                float progress = fadeTime / 2f;
               meshFade.SetVisible(progress * progress);
            }
        }

        /// <summary>
        /// Releases the hero model and effect and clears currentHero, so a later LoadScene does not
        /// show the previous hero.
        /// </summary>
        private void Destroy()
        {
            if (this.demoHero != null)
            {
                this.demoHero.Destroy();
                this.demoHero = null;
            }
            if (this.effect != null)
            {
                UnityEngine.Object.Destroy(this.effect);
                this.effect = null;
            }
            currentHero = null;
        }
    }
}
