/*
 * Drives a shared 3D model scene behind UI windows: hero, eidolon, box and pet models, camera
 * anchors, quality effects, fade-in and effect sequences. Nearly all access goes through static
 * methods that do nothing while Instance is null. PreloadBeforeShow records ModelSituation_ and
 * queues bundles. LoadScene then instantiates the scene under the window node, collects its
 * materials, overrides bloom and colour correction, and listens for animation-camera visibility
 * changes. UnloadScene reverses these steps and resets the situation to None. Each Show call
 * reparents the freshly built model root under playerParam.placeholder, because building a model
 * replaces its root object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Anim;
using CALTAVIA;
using Client;
using Client.Character;
using CALTAVIA.Unity;
using Unique.Cameras;
using Metadata;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
    public class HeroSceneModel : MonoBehaviour
    {
        #region 成员变量
        /// <summary>
        /// placeholder is the common parent for hero, eidolon and box roots and for the pet; its
        /// position is also where pet effect sequences play.
        /// </summary>
        public PlayerParam playerParam;
        public GUIHeroModel heroModel;
        public GUIEidolonModel eidolonModel;
        public GUIBoxModel boxModel;

        /// <summary>
        /// Camera anchors: SwitchCamera copies an anchor's world position and rotation onto
        /// SmartCamera.
        /// </summary>
        public Transform heroCameraTransform;
        public Transform troopCameraTransform;
        public Transform centerCameraTransform;
        // Showtime
        public Transform eidolonCameraTransform;
        public Transform boxCameraTransform;
        public Transform secondLoginEidolonCameraTransform;

        // Showtime
        public GameObject awardSpecialEffects;
        public static HeroSceneModel Instance;
        /// <summary>
        /// LoadScene applies this with Transform.Translate, which by default moves in the
        /// instance's own local space.
        /// </summary>
        private static readonly Vector3 offset = new Vector3(314.1592f, 271.8281f, 0f);

        /// <summary>
        /// Fade-in state kept static because _DoFadeIn is a static TimeMan update handler.
        /// </summary>
        private static float BeginTime_ = 0f;
        private static float TotalTime_ = 0f;
        private static TweenAlpha TweenAlpha_ = null;

        /// <summary>
        /// Filled in LoadScene from Renderer.material, which gives each renderer its own material
        /// instance, so _Visibility changes do not touch shared assets. Cleared in Destroy.
        /// </summary>
        private static List<Material> Materials_ = new List<Material>();
        /// <summary>
        /// Color32 channels map to 0..1 when converted to Color, e.g. 100 becomes about 0.39.
        /// </summary>
        private static readonly Color ColorCorrection_ = new Color32(100, 100, 100, 162);
        /// <summary>
        /// Applied to SmartCamera while the scene is loaded; the previous bloom is pushed first and
        /// popped on unload.
        /// </summary>
        private static readonly BloomMetadata BloomData_ = new BloomMetadata
        {
            enable = true,
            threshold = 0.411f,
            lowAngle = 2.000f,
            highAngle = 34.2f,
        };

        /// <summary>
        /// Set by PreloadBeforeShow and read by PreloadBoxBeforeShow, LoadScene and the light map
        /// lookup; UnloadScene resets it to None.
        /// </summary>
        private static UISceneModelSituation ModelSituation_;
        /// <summary>
        /// The pet model lives outside Instance; only this component's Update ticks it.
        /// </summary>
        private static DemoModel sGenericModel;

        #region Playing Effect Sequence

        /// <summary>
        /// A single player shared by every scene instance, so a new sequence or a Destroy resets
        /// whatever was playing.
        /// </summary>
        [NoToLua]
        private static EffectPlayer EffectPlayer_ = new EffectPlayer();
        private static EffectPlayer EffectPlayer
        {
            get { return EffectPlayer_; }
        }

        /// <summary>
        /// Reports false whenever no scene is loaded, whatever the player's own state.
        /// </summary>
        public static bool IsEffectSequencePlaying
        {
            get { return Instance != null && EffectPlayer.IsPlaying; }
        }

        public static bool isHeroInTroop
        {
            get
            {
                if (Instance == null)
                {
                    return false;
                }
                return Instance.heroModel.inTroop;
            }
        }

        /// <summary>
        /// Applied after each ShowBox because reparenting resets the box's local transform: a -30°
        /// turn about Y, origin position, tenth scale.
        /// </summary>
        private static Vector3 boxRotation = new Vector3(0, -30, 0);
        private static Vector3 boxPosition = new Vector3(0, 0, 0);
        private static Vector3 boxScale = new Vector3(0.1f, 0.1f, 0.1f);
        #endregion

        public static void SwitchToTroop()
        {
            if (Instance == null)
            {
                return;
            }
            HeroSceneModel.Instance.SwitchCamera(HeroSceneModel.Instance.troopCameraTransform);
        }

        public static void SwitchToHero()
        {
            if (Instance == null)
            {
                return;
            }
            HeroSceneModel.Instance.SwitchCamera(HeroSceneModel.Instance.heroCameraTransform);
        }
        public static void SwitchToEidolon()
        {
            if (Instance == null)
            {
                return;
            }
            Instance.SwitchCamera(Instance.eidolonCameraTransform);
        }

        public static void SwitchToSecondLoginEidolon()
        {
            if (Instance == null)
            {
                return;
            }
            Instance.SwitchCamera(Instance.secondLoginEidolonCameraTransform);
        }

        public static void SwitchToBox()
        {
            if (Instance == null)
            {
                return;
            }
            Instance.SwitchCamera(Instance.boxCameraTransform);
        }

        public static void SwitchToCenter()
        {
            if (Instance == null)
            {
                return;
            }
            Instance.SwitchCamera(Instance.centerCameraTransform);
        }

        /// <summary>
        /// Calls Stay on SmartCamera first, then snaps it to the anchor's world pose and sets field
        /// of view 30 with 0 as the second argument.
        /// </summary>
        void SwitchCamera(Transform t)
        {
            SmartCamera.Instance.Stay();
            SmartCamera.Instance.SetPosition(t.position);
            SmartCamera.Instance.SetRotation(t.rotation, Space.World);
            SmartCamera.Instance.SetFOV(30, 0);
        }
        #endregion

        #region 预加载方法，外界调用

        /// <summary>
        /// Must come before LoadScene, which instantiates with the situation stored here; it
        /// defaults to Hero.
        /// </summary>
        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations, UISceneModelSituation situation = UISceneModelSituation.Hero)
        {
            ModelSituation_ = situation;
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(ModelSituation_, operations);
        }

        /// <summary>
        /// Does not set the situation; it reuses whatever the last PreloadBeforeShow stored, which
        /// is None after an UnloadScene.
        /// </summary>
        public static void PreloadBoxBeforeShow(List<IBundleLoadOperation> operations, string boxBundle)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(ModelSituation_, operations);
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(boxBundle));
        }
        #endregion

        #region 生命周期 OnUpdate
        private void Update()
        {
            UpdateGenericModel();
        }

        /// <summary>
        /// The pet advances only while a HeroSceneModel component is running its Update.
        /// </summary>
        private void UpdateGenericModel()
        {
            if (sGenericModel != null)
            {
                sGenericModel.Tick(Time.deltaTime);
            }
        }
        #endregion

        #region 场景加载与卸载
        /// <summary>
        /// Returns early when disabled from the performance console or when window is null. A
        /// missing preload only logs a warning and still instantiates, with situation None.
        /// </summary>
        public static void LoadScene(GUIWindow window)
        {
            if (ConsolePagePerformance.DisableHeroSceneModel)
            {
                return;
            }

            if (window == null)
            {
                LogMan.Warning("LoadScene: window is null");
                return;
            }

            if (ModelSituation_ == UISceneModelSituation.None)
            {
                LogMan.Warning("LoadScene: 可能没有先调 PreloadBeforeShow 哦(๑•́ ₃ •̀๑)");
            }
            var node = window.GetNode();
            // Instantiate can leave Instance null, and then none of the setup below runs.
            Singleton<UIAppendedModelMan>.Instance.Instantiate<HeroSceneModel>(node, ModelSituation_, out Instance);
            if (Instance == null)
            {
                LogMan.Warning("LoadScene: window = {0}, model situation = {1}, Instance is null", window.GetCmdID(), ModelSituation_);
                return;
            }

            Instance.transform.Translate(offset);

            // A static handler, so the matching -= in UnloadScene removes it exactly.
            AnimManager.Instance.OnAnimCameraVisibilityChange += OnAnimCameraVisibilityChange;

            // May be null; the fade then falls back to 3 seconds with linear alpha.
            TweenAlpha_ = Instance.GetComponent<TweenAlpha>();

            var meshRenderers = Instance.GetComponentsInChildren<MeshRenderer>();
            // A null renderer array counts as zero renderers.
            var size = meshRenderers != null ? meshRenderers.Length : 0;
            for (int i = 0; i < size; ++i)
            {
                Materials_.Add(meshRenderers[i].material);
            }

            // Push before Set so that the Pop in UnloadScene restores the camera's previous bloom
            // and colour correction.
            SmartCamera.Instance.PushBloomData();
            SmartCamera.Instance.SetBloom(BloomData_);

            SmartCamera.Instance.PushColorCorrectionOverlay();
            SmartCamera.Instance.SetColorCorrectionOverlay(ColorCorrection_);
        }

        /// <summary>
        /// Destroy reads Instance.heroModel, so it must run before Instance is nulled.
        /// </summary>
        public static void UnloadScene()
        {            
            if (Instance == null)
            {
                return;
            }
            Instance.Destroy();

            AnimManager.Instance.OnAnimCameraVisibilityChange -= OnAnimCameraVisibilityChange;

            Instance = null;
            ModelSituation_ = UISceneModelSituation.None;

            // The previous settings are restored, then both effects are turned off.
            SmartCamera.Instance.PopBloomData();
            SmartCamera.Instance.EnableBloom(false);

            SmartCamera.Instance.PopColorCorrectionOverlay();
            SmartCamera.Instance.EnableColorCorrection(false);
        }
        #endregion

        #region 拖拽英雄、英灵
        public static void AddDragEvent(Collider c)
        {
            if (Instance == null)
            {
                return;
            }
            // Binds to the heroModel of the instance current at registration time.
            UIEventUtils.OnDrag(c, Instance.heroModel.OnDragModel);
        }

        public static void AddDragEvent(Collider c, Action<GUIEidolonModel, Vector2> callback)
        {
            if (Instance == null)
            {
                return;
            }
            // The lambda reads Instance when the drag fires, so it reaches the eidolon of
            // whichever scene is loaded then.
            UIEventUtils.OnDrag(c, (drag) => callback.Invoke(Instance.eidolonModel, drag));
        }

        public static void DelDragEvent(Collider c)
        {
            // No Instance check, so handlers can be removed after the scene has unloaded.
            UIEventUtils.ResetOnDrag(c);
        }
        #endregion

        #region Hero & Eidolon
        public static void AddClickEvent(Collider c, Action<GUIEidolonModel> callback)
        {
            if (Instance == null)
            {
                return;
            }
            // As with the drag variant, Instance is read when the click fires.
            UIEventUtils.OnClick(c, () => callback.Invoke(Instance.eidolonModel));
        }
        public static void DelClickEvent(Collider c)
        {
            UIEventUtils.ResetOnClick(c);
        }

        public static void ShowHero(DataHero dataHero, /* Showtime */ bool isSecondLogin = false, bool forceRefresh = false)
        {
            if (Instance == null)
            {
                return;
            }
            // Showing may rebuild the model root, so reparenting comes next; the quality effect
            // comes last, after the model exists.
            Instance.heroModel.ShowHero(dataHero, true, true, forceRefresh);
            Instance.ChangeDemoHeroParent();

            /* Showtime */
            if (isSecondLogin)
            {
                Instance.awardSpecialEffects.SetActiveEx(true);
            }


            ShowQualityGfx(dataHero);
        }

        public static void ShowMonster(int model_id)
        {
            if (Instance == null)
            {
                return;
            }
            // An unknown model_id yields null and nothing is shown.
            var monsterStyle = CALTAVIA.Config.Get<NPCPresentTemplate>(model_id, true);
            if (monsterStyle == null)
            {
                return;
            }
            Instance.heroModel.ShowHero(monsterStyle.ViewID, false);
            Instance.ChangeDemoHeroParent();
        }

        public static void ShowHero(CALTAVIA.RemotePlayerDataHero remoteDataHero)
        {
            if (Instance == null)
            {
                return;
            }
            // Uses the cached extended data when present; otherwise the model appears later in the
            // request callback. ShowQualityGfx still runs right away in both cases.
            DataRemotePlayerExtendedTroop extendedPlayer = Bean<RemotePlayerMan>.Instance.GetPlayer(remoteDataHero.OwnerId);
            if (extendedPlayer == null)
            {

                // When the owner's extended data is not cached, it is requested and the hero is
                // shown in the callback, with the remote hero argument.
                Bean<RemotePlayerMan>.Instance.RequestExtendedPlayerData(
                    remoteDataHero.OwnerId, (troopInfo) => ShowHero(troopInfo, remoteDataHero));
            }
            else
            {
                ShowHero(extendedPlayer, remoteDataHero);
            }

            ShowQualityGfx(remoteDataHero);
        }

        private static void ShowHero(DataRemotePlayerExtendedTroop troopInfo)
        {
            // Shows the owner's main hero with no specific hero data.
            ShowHero(troopInfo, null);
        }

        private static void ShowHero(DataRemotePlayerExtendedTroop troopInfo, DataHero dataHero)
        {
            // A failed extraction only logs and shows nothing.
            var playerInfo = RemotePlayerTool.ExtractClientPlayerInfo(troopInfo);
            if (playerInfo == null)
            {
                LogMan.Warning("ShowHero: request player info failed. m>_<o");
                return;
            }
            // Checked after the request because the callback can arrive after UnloadScene.
            if (Instance == null)
            {
                LogMan.Warning("ShowHero: Instance is null in callback, Σ(⊙▽⊙!a ");
                return;
            }
            Instance.heroModel.ShowRemoteMainHero(playerInfo, dataHero);
            Instance.ChangeDemoHeroParent();
        }

        public static void HideHero()
        {
            if (Instance == null)
            {
                return;
            }

            // The quality effects are hidden before heroModel.OnHide.
            HideQualityGfx();
            Instance.heroModel.OnHide();

            /* Showtime */
            if (Instance.awardSpecialEffects.activeSelf)
            {
                Instance.awardSpecialEffects.SetActiveEx(false);
            }
        }

        public static void ShowEidolon(DataEidolon eidolon, /* Showtime */ bool isSecondLogin = false)
        {
            if (Instance == null)
            {
                return;
            }
            // Setup builds a new model root, so it is reparented and only then given its default
            // transform, since reparenting resets the local transform.
            Instance.eidolonModel.Setup(eidolon);
            // 实例化的新模型后需要修改父节点
            Instance.ChangeDemoEidolonParent();
            
            Instance.eidolonModel.SetDefaultTransform();

            /* Showtime */
            if (isSecondLogin)
            {
                Instance.awardSpecialEffects.SetActiveEx(true);
            }
        }

        public static void HideEidolon()
        {
            if (Instance == null)
            {
                return;
            }
            Instance.eidolonModel.Clear();

            /* Showtime */
            if (Instance.awardSpecialEffects.activeSelf)
            {
                Instance.awardSpecialEffects.SetActiveEx(false);
            }
        }
        #endregion

        #region Pet
        public static void ShowPet(int petId, int star)
        {
            // Builds a new DemoModel on each call and parents it under the placeholder; this reads
            // Instance with no null check.
            sGenericModel = new DemoModel("GenericModel");
            sGenericModel.ShowPetModel(petId, star);
            sGenericModel.SetParent(Instance.playerParam.placeholder.transform, false);
            sGenericModel.SetVisible(true);
        }
        public static void PlayAction(string action)
        {
            if (sGenericModel != null)
                sGenericModel.PlayAction(action);
        }

        public static void HidePet()
        {
            if (sGenericModel != null)
                sGenericModel.Destroy();
            // Cleared even when no pet exists, so repeated calls are harmless.
            sGenericModel = null;
        }
        #endregion

        #region Box
        public static void ShowBox(string boxBundle)
        {
            if (Instance == null)
            {
                return;
            }
            // Same order as the eidolon: build, reparent (resets the local transform), then apply
            // the static box rotation, position and scale.
            Instance.boxModel.ShowBox(boxBundle);
            Instance.ChangeDemoBoxParent();
            Instance.boxModel.SetRotation(boxRotation);
            Instance.boxModel.SetPosition(boxPosition);
            Instance.boxModel.SetScale(boxScale);
        }

        public static void HideBox()
        {
            if (Instance == null)
            {
                return;
            }
            Instance.boxModel.Clear();
        }
        #endregion

        public static void SetPlayHeroSelectionSound(bool isPlayHeroSelectionSound)
        {
            if (Instance == null)
            {
                return;
            }
            Instance.heroModel.PlaySelectionSound = isPlayHeroSelectionSound;
        }

        public static void SetPlayHeroSelectionAction(bool isPlayHeroSelectionAction)
        {
            if (Instance == null)
            {
                return;
            }
            Instance.heroModel.PlaySelectionAction = isPlayHeroSelectionAction;
        }

        #region 紫金橙专效
        /// <summary>
        /// Maps quality onto effect types by offset from HeroModelQ5: quality 5 gives Q5, 6 gives
        /// Q6, 7 gives Q7. Quality 4 gives Q5 - 1, which fails the range check and returns with all
        /// quality effects already hidden.
        /// </summary>
        private static void ShowQualityGfx(DataHero hero)
        {
            if (Instance == null)
            {
                return;
            }
            if (hero == null)
            {
                LogMan.Warning("ShowQualityGfx: !!~hero is null~!!，是谁的，快来认领吧~(≧▽≦)~");
                return;
            }
            HideQualityGfx();
            var quality = hero.Quality;
            GfxEffectType type = GfxEffectType.HeroModelQ5 + (quality - 5);
            if (type < GfxEffectType.HeroModelQ5 || type > GfxEffectType.HeroModelQ7)
            { // 黑夜之章目前只有这三种特效
                return;
            }
            Instance.heroModel.ShowGfx(type);
        }

        private static void HideQualityGfx()
        {
            if (Instance == null)
            {
                return;
            }
            // Hides all three quality effects, whichever one is showing, so a single call clears
            // the previous hero's effect.
            var heroModel = Instance.heroModel;
            heroModel.HideGfx(GfxEffectType.HeroModelQ5);
            heroModel.HideGfx(GfxEffectType.HeroModelQ6);
            heroModel.HideGfx(GfxEffectType.HeroModelQ7);
        }
        #endregion

        #region 给 Lua 用的特效
        /// <summary>
        /// Direct pass-throughs to the hero and eidolon models, doing nothing without a loaded
        /// scene.
        /// </summary>
        public static void ShowGfx(GfxEffectType type)
        {
            if (Instance == null)
            {
                return;
            }
            Instance.heroModel.ShowGfx(type);
        }
        public static void HideGfx(GfxEffectType type)
        {
            if (Instance == null)
            {
                return;
            }
            Instance.heroModel.HideGfx(type);
        }
        public static void ShowEidolonGfx(GfxEffectType type)
        {
            if (Instance == null)
            {
                return;
            }
            Instance.eidolonModel.ShowGfx(type);
        }
        public static void HideEidolonGfx(GfxEffectType type)
        {
            if (Instance == null)
            {
                return;
            }
            Instance.eidolonModel.HideGfx(type);
        }
        #endregion

        #region 改变了坐标系需要修改穿戴的父节点
        /// ！！！对于每一个英雄，为保证效果的，所有的绑定点都应在自己模型的下面，都需要修改，不然效果不符合预期
        /// NOTE：当修改了英雄武器的时候需要考虑此处的更改
        private void ChangeDemoHeroParent()
        {
            ChangeDemoObjectParent(heroModel.Root);
        }

        private void ChangeDemoBoxParent()
        {
            ChangeDemoObjectParent(boxModel.Root);
        }

        private void ChangeDemoEidolonParent()
        {
            ChangeDemoObjectParent(eidolonModel.Root);
        }

        /// <summary>
        /// A null root is skipped. Otherwise the root moves under placeholder with its local
        /// position, rotation and scale reset.
        /// </summary>
        private void ChangeDemoObjectParent(GameObject rootObject)
        {
            GameObject parent = playerParam.placeholder;
            if (rootObject != null)
            {
                rootObject.SetParentExAndResetLocal(parent);
            }
        }
        #endregion

        #region [装备光照]
        /// <summary>
        /// When the animation camera becomes hidden, reapplies the prefab light map set in config
        /// for the current situation. A missing config entry or an empty lightmap_data leaves
        /// lighting unchanged.
        /// </summary>
        private static void OnAnimCameraVisibilityChange(bool visible)
        {
            if (visible == false && Instance != null)
            {
                var data = CALTAVIA.Config.Get_E<UISceneModelSituation, ConfUiSceneModel>(ModelSituation_, true);
                string lightMapData = data == null ? null : data.lightmap_data;
                if (string.IsNullOrEmpty(lightMapData))
                {
                    return;
                }
                GlobalLightMap.ApplyPrefabLightmap(lightMapData, Instance.gameObject);
            }
        }
        #endregion

        public static void PlayFadeIn()
        {
            if (Instance == null)
            {
                return;
            }
            // Uses realtimeSinceStartup, so the fade ignores Time.timeScale. Visibility is set to
            // 0 at once, and _DoFadeIn then runs on every TimeMan update.
            BeginTime_ = Time.realtimeSinceStartup;
            TotalTime_ = TweenAlpha_ != null ? TweenAlpha_.duration : 3;

            SetVisibility(0);
            Bean<TimeMan>.Instance.UpdateEvent += _DoFadeIn;
        }

        private static void _DoFadeIn()
        {
            // Example: total 3 s and 1.5 s elapsed gives alpha 0.5, which is then passed through
            // the tween's curve when one exists. Once the elapsed time reaches the total, the
            // handler removes itself.
            float elapseTime = Time.realtimeSinceStartup - BeginTime_;
            if (elapseTime < TotalTime_)
            {
                float alpha = elapseTime / TotalTime_;
                alpha = TweenAlpha_ == null ? alpha : TweenAlpha_.animationCurve.Evaluate(alpha);
                SetVisibility(alpha);
            }
            else
            {
                Bean<TimeMan>.Instance.UpdateEvent -= _DoFadeIn;
            }
        }

        /// <summary>
        /// Writes _Visibility to every collected material; with an empty list (no scene loaded) it
        /// does nothing.
        /// </summary>
        public static void SetVisibility(float alpha)
        {
            int index = 0, size = Materials_.Count;
            while (index < size)
            {
                Material material = Materials_[index++];
                material.SetFloat("_Visibility", alpha);
            }
        }

        /// <summary>
        /// Null arguments are skipped, so either callback can be added or removed on its own;
        /// removal must pass the same delegate instances.
        /// </summary>
        public static void AddEffectPlayerCallback(Action<float, int, int> playing_callback, Action stop_callback = null)
        {
            if (playing_callback != null)
            {
                EffectPlayer.PlayingCallback += playing_callback;
            }
            if (stop_callback != null)
            {
                EffectPlayer.StopCallback += stop_callback;
            }
        }

        public static void DelEffectPlayerCallback(Action<float, int, int> playing_callback, Action stop_callback = null)
        {
            if (playing_callback != null)
            {
                EffectPlayer.PlayingCallback -= playing_callback;
            }
            if (stop_callback != null)
            {
                EffectPlayer.StopCallback -= stop_callback;
            }
        }

        public enum Target
        {
            Hero = 0,
            Eidolon = 1,
            Box = 2,
            Pet = 3,
        }

        /// <summary>
        /// The spawn point depends on the target: the hero root position, the placeholder position
        /// for Pet, and world origin for Eidolon and Box. With no hero root, nothing plays. Reset
        /// stops any running sequence before the new one starts.
        /// </summary>
        public static void PlayEffectSequence(int id, Target target)
        {
            if (Instance == null || Instance.heroModel == null)
            {
                return;
            }
            var position = Vector3.zero;
            switch (target)
            {
                case Target.Hero:
                    {
                        if (Instance.heroModel.Root == null)
                        {
                            return;
                        }
                        position = Instance.heroModel.Root.transform.position;
                    }
                    break;
                case Target.Pet:
                    {
                        position = Instance.playerParam.placeholder.transform.position;
                    }
                    break;
                case Target.Eidolon:
                    break;
                case Target.Box:
                    break;
            }
            EffectPlayer.Reset();
            EffectPlayer.Play(id, position);
        }

        /// <summary>
        /// Serializable so the placeholder can be set on the component in the inspector.
        /// </summary>
        [Serializable]
        public class PlayerParam
        {
            public GameObject placeholder;
        }

        /// <summary>
        /// Clears the static fade, material and effect state shared across loads, so the next
        /// LoadScene starts with an empty material list. It also hides quality effects and destroys
        /// the hero model.
        /// </summary>
        private void Destroy()
        {
            TweenAlpha_ = null;
            HideQualityGfx();
            EffectPlayer.Reset();
            Materials_.Clear();
            Instance.heroModel.Destroy();
        }
    }
}
