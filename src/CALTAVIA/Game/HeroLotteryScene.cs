/*
 * Drives the 3D hero-draw scene: up to ten slots set around the vertical axis through rootPos,
 * each passing from a flying trail to a resting ball to a summoned hero model. LoadScene
 * instantiates it and sets the static Instance. Play starts the book animators and, after a delay,
 * launches the trails, which Update moves along Bezier paths until they become balls and
 * OnAnimationFinished fires. Heroes are then summoned one by one, by the player through SummonHero
 * or by AutoSummonHeroes spinning the camera in LateUpdate, and OnSummonAllHeroes fires once every
 * slot holds a hero. Drag, ReleaseDrag and the LateUpdate spring move the camera between slots;
 * Release clears it all.
 */
using System;
using System.Collections.Generic;
using Client;
using Client.Character;
using CALTAVIA;
using CALTAVIA.Unity;
using LANRAREL.Realm;
using Unique.Cameras;
using UnityEngine;
using Action = System.Action;
using Object = UnityEngine.Object;

namespace CALTAVIA.Game
{
    public class HeroLotteryScene : MonoBehaviour // 一个英雄抽奖的Demo演示场景
    {
        public Animator[] animators;
        public Transform cameraTrans;
        public Transform followLight; //跟随相机的灯光
        public Transform defaultCameraTrans;
        public Transform defaultLight;
        public Transform autoSummonCameraTrans;
        /// <summary>
        /// One anchor per slot. Init reads indexes 0 to 9, so at least MaxLotteryCount entries are
        /// needed. Trails end one unit above each anchor, and balls, heroes and effects are
        /// parented to it.
        /// </summary>
        public Transform[] lotteryTrans;

        /// <summary>
        /// OnAnimationFinished fires once every slot holds a ball or hero, and OnSummonAllHeroes
        /// once every slot holds a hero. OnFocusHero passes the hero id when a summoned hero is
        /// centred, and OnLostHeroFocus fires when the camera starts moving away.
        /// </summary>
        public event Action OnAnimationFinished;
        public event Action OnSummonAllHeroes;
        public event Action<int> OnFocusHero;
        public event Action OnLostHeroFocus; 

        private List<GHero> heroDatas;
        private GameObject modelGameObject;

        /// <summary>
        /// Parallel per-slot state, all indexed by slot number. A slot normally holds a trail, then
        /// a ball, then a hero, and several methods treat a ball or hero being present as the slot
        /// being done.
        /// </summary>
        private readonly DemoHero[] heroes = new DemoHero[MaxLotteryCount];
        private readonly GameObject[] balls = new GameObject[MaxLotteryCount];
        private readonly GameObject[] trails = new GameObject[MaxLotteryCount];
        /// <summary>
        /// Seconds each trail has been flying; reset to zero when the trail starts.
        /// </summary>
        private readonly float[] durations = new float[MaxLotteryCount];
        /// <summary>
        /// Flight paths built once in Init and reused by every later Play.
        /// </summary>
        private readonly BezierCurve[] curves = new BezierCurve[MaxLotteryCount];

        /// <summary>
        /// Sets every per-slot array size and, through singleAngle, the angular spacing of the
        /// slots. Being static, it is initialised before the instance arrays above are built from
        /// it.
        /// </summary>
        private static int MaxLotteryCount = 10;
        private static int AnimationInto = Animator.StringToHash("into");
        private static int AnimationLottery = Animator.StringToHash("lottery");
        private static int AnimationLottery02 = Animator.StringToHash("lottery02");
        private static int AnimationIdle01 = Animator.StringToHash("idle01");
        private static int AnimationIdle02 = Animator.StringToHash("idle02");

        /// <summary>
        /// Lies on the world Y axis, so rotating about Vector3.up around rootPos or around
        /// Vector3.zero turns the camera about the same line.
        /// </summary>
        private static Vector3 rootPos = new Vector3(0f, 500f, 0f);
        /// <summary>
        /// Start point of every trail and origin of every flight curve.
        /// </summary>
        private static Vector3 bookPos = new Vector3(0f, 505.5f, -0.5f);

        /// <summary>
        /// Slot the camera is facing; -1 after Play means no slot yet.
        /// </summary>
        private int currentIndex;
        /// <summary>
        /// Yaw in degrees that the spring in LateUpdate eases the camera towards.
        /// </summary>
        private float targetAngle;
        private bool autoRotate;
        private bool autoSpring;
        /// <summary>
        /// Degrees of auto rotation left. LateUpdate subtracts from it and compares it with
        /// per-slot thresholds to decide when to summon.
        /// </summary>
        private float autoRotateAngles;
        /// <summary>
        /// Camera pose copied to SmartCamera in each LateUpdate; it also encodes the current mode.
        /// </summary>
        private Transform tempCameraTrans;
        /// <summary>
        /// Extra degrees turned before the first auto summon.
        /// </summary>
        private static float rotateDeltaAngle = 25f;
        private float singleAngle;
        private float angleSpeed;
        /// <summary>
        /// Set while a new-hero dialog is pending; it freezes LateUpdate and defers
        /// CheckSummonFinished.
        /// </summary>
        private bool pauseRotate;
        /// <summary>
        /// Next slot the auto summon will open.
        /// </summary>
        private int tempIndex;
        private enum OperationMode
        {
            Error,
            Fixed,
            Manual
        }

        /// <summary>
        /// The mode is not stored separately: it is read back from which transform tempCameraTrans
        /// refers to. Setting it swaps that transform and toggles the two lights so that one is on
        /// and the other off.
        /// </summary>
        private OperationMode currentMode
        {
            get
            {
                if (tempCameraTrans == defaultCameraTrans)
                {
                    return OperationMode.Fixed;
                }

                if (tempCameraTrans == cameraTrans)
                {
                    return OperationMode.Manual;
                }

                // Reached while tempCameraTrans is neither transform, such as before Init first
                // sets a mode.
                return OperationMode.Error;
            }

            set
            {
                switch (value)
                {
                    case OperationMode.Fixed:
                        tempCameraTrans = defaultCameraTrans;
                        defaultLight.SetActiveEx(true);
                        followLight.SetActiveEx(false);
                        break;

                    case OperationMode.Manual:
                        tempCameraTrans = cameraTrans;
                        defaultLight.SetActiveEx(false);
                        followLight.SetActiveEx(true);
                        break;

                    default:
                        // Error can be read but not set.
                        throw new ArgumentOutOfRangeException("value", value, null);
                }
            }
        }

        public static HeroLotteryScene Instance {get; private set;}
        /// <summary>
        /// Adds the scene bundles and the trail, ball and quality-effect assets to the caller's
        /// load list. The clone calls elsewhere in this class rely on these being loaded first and
        /// check their results for null.
        /// </summary>
        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.HeroLottery,operations);
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_boll_fly"));
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_boll"));
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_touch_green"));
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_touch_blue"));
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_touch_purple"));
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_touch_orange"));
            operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend("p_ui_herolottery_touch_red"));
        }
        /// <summary>
        /// Instantiates the scene under the window's node, moves both the scene object and the
        /// model to rootPos, and runs Init. Instance is assigned even when the scene comes back
        /// null, so a failed load leaves Instance null.
        /// </summary>
        public static void LoadScene(GUIWindow window)
        {
            GameObject go;
            HeroLotteryScene scene;
            Singleton<UIAppendedModelMan>.Instance.Instantiate<HeroLotteryScene>(window.GetNode(), UISceneModelSituation.HeroLottery, out go,
                out scene);
            Instance = scene;
            if (Instance != null)
            {
                Instance.modelGameObject = go;
                Instance.gameObject.transform.position = rootPos;
                Instance.modelGameObject.transform.position = rootPos;
                Instance.Init();
            }
            else
            {
                LogMan.Warning("HeroLotteryScene instance is null");
            }
        }

        /// <summary>
        /// Enters fixed camera mode, freezes the animators until ShowLottery, and builds one random
        /// three-point Bezier path per slot.
        /// </summary>
        private void Init()
        {
            currentMode = OperationMode.Fixed;

            foreach (Animator animator in animators)
            {
                // Speed 0 holds the animators on their current frame until ShowLottery sets the
                // speed back to 1.
                animator.speed = 0f;
            }
            // With ten slots, each one spans 36 degrees.
            singleAngle = 360f / MaxLotteryCount;
            // Degrees per second for auto rotation, so one slot passes every auto_summon_interval
            // seconds; an interval of 2, for example, gives 18 degrees per second. A zero or
            // negative interval falls back to one slot per second.
            angleSpeed = Config.herolotteryconst.auto_summon_interval > 0 ? singleAngle / Config.herolotteryconst.auto_summon_interval : singleAngle/1f;
            #region 创建飞行路径
            
            // Each path starts at a jittered point near the book. It bends through a point 30
            // percent of the way to the slot, pushed randomly up by 5 to 15 units and sideways by
            // up to 8, and ends one unit above the slot.
            for (int i = 0; i < MaxLotteryCount; i++)
            {
                var curve = new BezierCurve();
                curve.AddControlPoint(bookPos + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(0f, 1f),
                    0f));
                curve.AddControlPoint(Vector3.Lerp(bookPos, lotteryTrans[i].position + Vector3.up, 0.3f) +
                                      new Vector3(UnityEngine.Random.Range(-8f, 8f), UnityEngine.Random.Range(5f, 15f),
                                          UnityEngine.Random.Range(-8f, 8f)));
                curve.AddControlPoint((lotteryTrans[i].position + Vector3.up));
                curves[i] = curve;
            }
            #endregion
        }
        /// <summary>
        /// 显示英雄抽奖场景
        /// </summary>
        public void ShowLottery()
        {
            currentMode = OperationMode.Fixed;

            foreach (Animator animator in animators)
            {
                animator.speed = 1f;
                // Restarts the intro clip from its first frame on layer 0 at normal speed.
                animator.Play(AnimationInto, 0, 0);
            }
            
        }

        /// <summary>
        /// With no data, Update stops and the guarded methods return early.
        /// </summary>
        public void ClearData()
        {
            heroDatas = null;
        }
        /// <summary>
        /// 开始英雄匹配的动画
        /// </summary>
        /// <param name="heroIds">需要匹配的英雄列表</param>
        public void Play(List<GHero> heroIds)
        {
            // Takes up to ten drawn heroes, resets the camera and auto-summon state, clears models
            // left from any earlier draw and starts the draw clip; the trails are launched later
            // by GenerateTrails on a 5-second timer. A single hero plays the same clip on every
            // animator, while a multi-hero draw gives the first animator its own clip.
            Global.Assert(heroIds != null && heroIds.Count <= MaxLotteryCount);

            heroDatas = heroIds;
            currentIndex = -1;
            autoSpring = false;
            autoRotate = false;
            autoRotateAngles = 0f;

            currentMode = OperationMode.Fixed;
            // Releases all ten slots, not just the new count, so a smaller draw after a larger one
            // leaves no stale balls or heroes.
            ReleaseModels();

            if (heroDatas.Count == 1)
            {
                foreach (Animator animator in animators)
                {
                    animator.Play(AnimationLottery, 0, 0);
                }
                
            }
            else
            {
                animators[0].Play(AnimationLottery02,0,0);
                for (int i = 1; i < animators.Length; i++)
                {
                    animators[i].Play(AnimationLottery,0,0);
                }
            }
            //生成粒子
            Bean<TimeMan>.Instance.AddWaitTimeAction(Time.realtimeSinceStartup, 5.0F, GenerateTrails, false);
        }

        public bool CanSkip()
        {
            // True for one to ten heroes.
            return heroDatas != null && heroDatas.Count > 0 && heroDatas.Count <= MaxLotteryCount;
        }

        /// <summary>
        /// Jumps straight to browsing: balls appear at once on every slot with neither ball nor
        /// hero, any trail still flying is destroyed, and OnAnimationFinished fires immediately.
        /// </summary>
        public void Skip()
        {
            SwitchToHeroesBrowser();
            GenerateBalls();
        }

        /// <summary>
        /// Puts all animators on idle01, the state CanDrag requires, returns to the fixed camera
        /// and targets slot 0. The focus event only fires if slot 0 already holds a hero.
        /// </summary>
        public void SwitchToHeroesBrowser()
        {
            currentMode = OperationMode.Fixed;

            foreach (Animator animator in animators)
            {
                animator.Play(AnimationIdle01, 0, 0);
            }
            
            currentIndex = 0;
            FocusHero();
        }

        /// <summary>
        /// Summons every hero without player input. A single hero is summoned after 0.3 seconds and
        /// the scene then switches to browsing. For several heroes, the camera is placed at the
        /// first empty slot and the auto rotation in LateUpdate summons the rest.
        /// </summary>
        public void AutoSummonHeroes()
        {
            if (heroDatas == null || heroDatas.Count <= 0 || heroDatas.Count > MaxLotteryCount)
            {
                return;
            }

            autoSpring = false;
            if (OnLostHeroFocus != null) OnLostHeroFocus();
            if (heroDatas.Count == 1)
            {
                // Read before the delay so the closure uses this draw's data.
                ConfHero heroConf = Config.Get<ConfHero>(heroDatas[0].heroid, true);
                 bool isfragment = heroDatas[0].is_fragment;
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.3f, () =>
                {
                    // The scene may have been released during the 0.3-second wait.
                    if (Instance!=null)
                    {
                        SummonHero(0);
                        // The new-hero dialog is shown only for heroes with a get animation, and
                        // then only for the first summon or for a quality above auto_skip_quality.
                        if (heroConf != null && heroConf.HasGetAnimation && (IsFirst || heroConf.InitQuality > Config.herolotteryconst.auto_skip_quality))
                        {
                            GUIGetHeroNew.ShowGetNewHero(heroConf, isfragment, null);
                        }

                        IsFirst = false;
                        SwitchToHeroesBrowser();
                    }
                   
                    
                }, true);
            }
            else
            {
                // Animator 0 leaves idle01 here, so CanDrag is false and drags or SummonHero
                // rotation are ignored while auto summoning.
                animators[0].Play(AnimationIdle02,0,0);
                for (int i = 1; i < animators.Length; i++)
                {
                    animators[i].Play(AnimationIdle01,0,0);
                }

                currentIndex = -1;
                // Stops at the first slot without a hero; if all are summoned, tempIndex ends at
                // the hero count.
                for (tempIndex = 0; tempIndex < heroDatas.Count; tempIndex++)
                {
                    if (heroes[tempIndex] == null)
                    {
                        break;
                    }
                }
                currentMode = OperationMode.Manual;

                cameraTrans.position = autoSummonCameraTrans.position;
                cameraTrans.rotation = autoSummonCameraTrans.rotation;
                // Turns the camera back by one slot width for each slot already summoned, e.g. -72
                // degrees when slots 0 and 1 are done, so the sweep starts at the first empty
                // slot.
                cameraTrans.RotateAround(Vector3.zero,Vector3.up,-singleAngle * tempIndex);
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.3f, () =>
                {
                    // Budget for the sweep: 360 plus 25 degrees, minus the slots already done.
                    // With tempIndex 0 it starts at 385, and slot 0 is summoned when it drops
                    // below 360, after 25 degrees; each later slot follows 36 degrees after the
                    // last.
                    autoRotateAngles = 360 + rotateDeltaAngle - singleAngle * tempIndex;
                    autoRotate = true;
                    pauseRotate = false;
                }, true);
            }
        }

        /// <summary>
        /// Called from the auto sweep. It only acts on a slot that has a ball and no hero, so a
        /// slot whose trail is still flying is passed over. For a hero that needs the dialog, it
        /// pauses the sweep after 0.1 seconds and opens the dialog after 1 second, resuming through
        /// ContinueRotating.
        /// </summary>
        private void AutoSummonHero(int index)
        {
            if(heroDatas == null || index < 0 || index >= heroDatas.Count)return;
            if (balls[index] != null && heroes[index] == null)
            {
                ConfHero heroConf = Config.Get<ConfHero>(heroDatas[index].heroid, true);
                if (heroConf != null && heroConf.HasGetAnimation && (IsFirst || heroConf.InitQuality > Config.herolotteryconst.auto_skip_quality))
                {
                    bool isFragment = heroDatas[index].is_fragment;
                    Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () => pauseRotate = true, true);
                    Bean<TimeMan>.Instance.AddWaitTimeAction(1f, () => GUIGetHeroNew.ShowGetNewHero(heroConf, isFragment, ContinueRotating), true);
                }
                // Only the first summon is forced to show the dialog.
                IsFirst = false;
                SummonHero(index);
            }
        }

        /// <summary>
        /// Resumes the sweep and re-runs the completion check that was skipped while paused.
        /// </summary>
        private void ContinueRotating()
        {
            pauseRotate = false;
            CheckSummonFinished();
        }

        /// <summary>
        /// Starts a trail for each slot that has neither ball nor hero, staggered by 0.1 seconds:
        /// three empty slots launch at 0, 0.1 and 0.2 seconds. The this == null test uses Unity's
        /// destroyed-object check, since the timer may fire after the scene is gone.
        /// </summary>
        private void GenerateTrails()
        {
            if (this == null || heroDatas == null) return;
            float delta = 0f;
            for (int i = 0; i < heroDatas.Count; i++)
            {
                if (balls[i] == null && heroes[i] == null)
                {
                    // The copy is needed because a for loop shares one variable across iterations;
                    // without it, every closure would see the final count.
                    var i1 = i;
                    Bean<TimeMan>.Instance.AddWaitTimeAction(delta, () => GenerateTrail(i1), true);
                    delta += 0.1f;
                }
            }
        }

        private void GenerateTrail(int index)
        {
            // A released scene ignores timers that are still pending.
            if (Instance == null) return;

            Global.Assert(index >= 0 && index < MaxLotteryCount && heroDatas != null && index < heroDatas.Count);
            if (balls[index] != null || heroes[index] != null)
            {
                return;
            }

            // Restarts the flight clock that UpdateTrails positions the trail from.
            durations[index] = 0;
            curves[index].Start(0f, 1f);
            if (trails[index] != null)
            {
                GameObjectUtil.Destroy(trails[index]);
            }

            // If the effect failed to load, no trail is stored and UpdateTrails never turns this
            // slot into a ball.
            GameObject go = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference("p_ui_herolottery_boll_fly");
            if (go != null)
            {
                go.transform.position = bookPos;
                trails[index] = go;
            }
        }
        /// <summary>
        /// 生成所有的意识之球
        /// </summary>
        public void GenerateBalls()
        {
            // Relies on heroDatas being set; Skip calls it right after browsing starts.
            for (int i = 0; i < heroDatas.Count; i++)
            {
                GenerateBall(i);
            }
            // Unlike CheckAnimationFinished, this fires at once, even for a single hero.
            currentIndex = 0;
            if (OnAnimationFinished != null)
            {
                OnAnimationFinished();
            }
            
        }
        /// <summary>
        /// 生成某个index的意识之球
        /// </summary>
        /// <param name="index">意识球的序号</param>
        private void GenerateBall(int index)
        {
            Global.Assert(index >= 0 && index < MaxLotteryCount && heroDatas != null && index < heroDatas.Count);
            if (balls[index] != null || heroes[index] != null)
            {
                return;
            }
            // The trail has arrived, so it is destroyed and replaced by a ball parented at the
            // slot's origin.
            if (trails[index] != null)
            {
                GameObjectUtil.Destroy(trails[index]);
                trails[index] = null;
            }
            GameObject ball = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference("p_ui_herolottery_boll");
            if (ball != null)
            {
                ball.transform.parent = lotteryTrans[index];
                ball.transform.localPosition = Vector3.zero;
                ball.transform.localRotation = Quaternion.identity;
                balls[index] = ball;
            }
        }
        /// <summary>
        /// 检查动画是否结束
        /// </summary>
        private void CheckAnimationFinished()
        {
            // Returns while any slot still has neither ball nor hero. UpdateTrails calls this each
            // time a trail lands, so only the last arrival gets through.
            for (int i = 0; i < heroDatas.Count; i++)
            {
                if (balls[i] == null && heroes[i] == null)
                {
                    return;
                }
            }
            currentIndex = 0;
            if (OnAnimationFinished != null)
            {
                if (heroDatas.Count == 1)
                {
                    // A single-hero draw waits one more second before reporting.
                    Bean<TimeMan>.Instance.AddWaitTimeAction(1f, OnAnimationFinished, true);
                }
                else
                {
                    OnAnimationFinished();
                }
            }
        }
        /// <summary>
        /// 召唤某个英雄显示出来
        /// </summary>
        public void SummonHero()
        {
            // Player tap on the current slot: an unopened ball is summoned and focused. An already
            // summoned hero instead rotates the camera on to the next slot, unless a dialog has
            // paused rotation.
            if (currentIndex < 0 || currentIndex >= heroDatas.Count)
            {
                return;
            }
            
            if (balls[currentIndex] != null && heroes[currentIndex] == null)
            {
                SummonHero(currentIndex);
                FocusHero();
            }
            else if (heroes[currentIndex] != null)
            {
                if (!pauseRotate)AutoRotateToIndex(currentIndex + 1);
            }
        }
        /// <summary>
        /// 召唤某个英雄
        /// </summary>
        /// <param name="index">英雄在匹配列表中的序号</param>
        private void SummonHero(int index)
        {
            // Destroys the ball before the early returns, so a slot that already has a hero still
            // loses its ball. Builds the hero model under the slot, plays a quality effect for
            // initial quality 2 to 6 (other qualities get none), and vibrates when the lottery
            // config marks the hero. After 0.1 seconds it shows the model and checks whether all
            // heroes are out.
            Global.Assert(index >= 0 && index < MaxLotteryCount);

            if (balls[index] != null)
            {
                GameObjectUtil.Destroy(balls[index]);
                balls[index] = null;
            }

            if (heroes[index] != null)
            {
                return;
            }

            if (heroDatas == null || heroDatas.Count <= index)
            {
                return;
            }
            
            ConfHero heroConf = Config.Get<ConfHero>(heroDatas[index].heroid,true);
            heroes[index] = new DemoHero(heroConf, LayerConstants.HeroLayer, false, false, true);
            heroes[index].SetParent(lotteryTrans[index]);

            GameObject effect = null;
            if (heroConf != null)
            {
                switch (heroConf.InitQuality)
                {
                    case 2://绿色
                        effect =
                            Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(
                                "p_ui_herolottery_touch_green");
                        break;
                    case 3://蓝色
                        effect =
                            Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(
                                "p_ui_herolottery_touch_blue");
                        break;
                    case 4://紫色
                        effect =
                            Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(
                                "p_ui_herolottery_touch_purple");
                        break;
                    case 5://橙色
                        effect =
                            Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(
                                "p_ui_herolottery_touch_orange");
                        break;
                    case 6://红色
                        effect =
                            Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(
                                "p_ui_herolottery_touch_red");
                        break;
                }
                // Searches the whole ConfHeroLottery table for an entry with this hero id.
                var cfg = Config.ReadFullDict<ConfHeroLottery>().GetElem(o =>
                { 
                    var e = o as ConfHeroLottery;
                    return e != null && e.hero_id == heroConf.id;
                }) as ConfHeroLottery;
                if (cfg != null && cfg.vibrate_in_lottery)
                {
                    Os.Vibrate();
                }
            }
            if (effect != null)
            {
                effect.transform.parent = lotteryTrans[index];
                effect.transform.localPosition = Vector3.zero;
                effect.transform.localRotation = Quaternion.identity;
                // The effect object is destroyed after 4 seconds.
                Bean<TimeMan>.Instance.AddWaitTimeAction(4, () => GameObjectUtil.Destroy(effect), true);
            }
            // Captured in a local so the delayed action works on this hero object even if the slot
            // changes.
            var newHero = heroes[index];
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                newHero.View.Root.SetActiveEx(true);
                newHero.PlayAction(CharacterActionType.ACTION_SELECTION);
                CheckSummonFinished();
            }, true);
        }

        public void ShowHeroInfo()
        {
            // Only needs a valid slot; the hero does not have to be summoned yet.
            if (currentIndex >= 0 && currentIndex < heroDatas.Count)
            {
                HeroTool.OpenHeroInfoDialog(heroDatas[currentIndex].heroid, 1,0);
            }
        }

        /// <summary>
        /// Fires OnSummonAllHeroes 0.8 seconds after every slot up to the hero count holds a hero,
        /// stopping auto rotation and the spring first. Returns while paused; ContinueRotating
        /// calls it again.
        /// </summary>
        private void CheckSummonFinished()
        {
            if (heroDatas == null || pauseRotate)
            {
                return;
            }

            for (int i = 0; i < heroDatas.Count; i++)
            {
                if (heroes[i] == null)
                {
                    return;
                }
            }

            autoRotate = false;
            autoSpring = false;
            autoRotateAngles = 0f;
            Bean<TimeMan>.Instance.AddWaitTimeAction(Time.realtimeSinceStartup, 0.8f, OnSummonFinished, true);
        }

        private void OnSummonFinished()
        {
            if (OnSummonAllHeroes != null)
            {
                OnSummonAllHeroes();
            }
        }

        /// <summary>
        /// Dragging is only allowed for multi-hero draws while animator 0 is in idle01.
        /// </summary>
        private bool CanDrag()
        {
            if (heroDatas == null || heroDatas.Count == 1)
                return false;
            return animators[0].GetCurrentAnimatorStateInfo(0).shortNameHash == AnimationIdle01;
        }

        public void Drag(float angle)
        {
            if (CanDrag())
            {
                // When going from fixed to manual, the manual camera is first moved to the fixed
                // pose so the view does not jump.
                if (currentMode == OperationMode.Fixed)
                {
                    cameraTrans.position = defaultCameraTrans.position;
                    cameraTrans.rotation = defaultCameraTrans.rotation;
                    currentMode = OperationMode.Manual;
                }

                autoSpring = false;

                // Input is scaled by 0.1, so a drag of 50 turns the camera 5 degrees about the
                // vertical axis.
                cameraTrans.RotateAround(Vector3.zero,Vector3.up,angle * 0.1f);
                if (OnLostHeroFocus != null) OnLostHeroFocus();
            }
        }

        /// <summary>
        /// 摇杆释放
        /// </summary>
        public void ReleaseDrag()
        {
            if (CanDrag())
            {
                if (currentMode == OperationMode.Fixed)
                {
                    cameraTrans.position = defaultCameraTrans.position;
                    cameraTrans.rotation = defaultCameraTrans.rotation;
                    currentMode = OperationMode.Manual;
                }

                // Snaps to the nearest slot. A yaw of 100 degrees gives 100/36, about 2.78,
                // rounded to 3, so the target is 108 degrees and currentIndex is (10 - 3) % 10 =
                // 7; a yaw of 350 rounds to 10, giving a target of 360 and currentIndex 0.
                float euler = cameraTrans.eulerAngles.y;
                if (euler < 0) euler += 360f;
                int index = Mathf.RoundToInt(euler/ singleAngle);
                euler = index * singleAngle;
                currentIndex = (MaxLotteryCount - index) % MaxLotteryCount;
                targetAngle = euler;
                autoSpring = true;

            }
        }

        private void AutoRotateToIndex(int index)
        {
            if (CanDrag())
            {
                if (currentMode == OperationMode.Fixed)
                {
                    cameraTrans.position = defaultCameraTrans.position;
                    cameraTrans.rotation = defaultCameraTrans.rotation;
                    currentMode = OperationMode.Manual;
                }

                // Same slot-to-yaw mapping as ReleaseDrag, fixed to ten slots: index 1 gives 324
                // degrees, and index 10, reached after slot 9, wraps to 0.
                targetAngle = ((10 - index)%10) * singleAngle;

                autoSpring = true;
                if (OnLostHeroFocus != null) OnLostHeroFocus();
            }
        }

        /// <summary>
        /// Called by LateUpdate once the spring is within half a degree. It works out the slot from
        /// the final yaw with the ReleaseDrag formula and focuses it.
        /// </summary>
        private void OnSpringFinished()
        {
            autoSpring = false;
            float euler = cameraTrans.eulerAngles.y;
            if (euler < 0) euler += 360f;
            int index = Mathf.RoundToInt(euler/ singleAngle);
            currentIndex = (MaxLotteryCount - index) % MaxLotteryCount;
            FocusHero();
        }

        private void FocusHero()
        {
            if (OnFocusHero != null)
            {
                // The event fires only for a summoned hero in a valid slot, so browsing an
                // unopened ball reports nothing.
                if (heroDatas != null && currentIndex >= 0 && currentIndex < heroDatas.Count && heroes[currentIndex] != null)
                {
                    OnFocusHero(heroDatas[currentIndex].heroid);
                }
            }
        }

        /// <summary>
        /// 释放所有需要释放的东西
        /// </summary>
        public void Release()
        {
            // After this, Update stops on the null data, LateUpdate skips because Instance no
            // longer matches, and pending timers that check Instance do nothing.
            ClearData();
            ReleaseModels();
            Destroy();
        }

        /// <summary>
        /// 销毁
        /// </summary>
        private void Destroy()
        {
            // Only clears the static reference; the GameObject itself is not destroyed here.
            Instance = null;
        }

        private void Update()
        {
            if (heroDatas == null)
            {
                return;
            }
            UpdateTrails();
            UpdateModels();
            
        }

        /// <summary>
        /// Forces the new-hero dialog for the first summon regardless of quality; it is set from
        /// outside and cleared after each auto summon.
        /// </summary>
        public bool IsFirst { get; set; }

        /// <summary>
        /// Only the current Instance drives the camera, and a pending dialog freezes everything,
        /// including the camera copy. Auto rotation takes priority over the spring.
        /// </summary>
        private void LateUpdate()
        {
            
            if (Instance == this && !pauseRotate)
            {
                if (autoRotate)
                {
                    autoRotateAngles -= Time.deltaTime * angleSpeed;
                    cameraTrans.RotateAround(rootPos,Vector3.up,-Time.deltaTime * angleSpeed);
                    // Summons tempIndex once the remaining budget falls below that slot's
                    // threshold, then advances (see AutoSummonHeroes for the worked numbers). At
                    // most one slot is summoned per frame.
                    if (autoRotateAngles - (MaxLotteryCount - tempIndex) * singleAngle < 0)
                    {
                        AutoSummonHero(tempIndex++);
                    }
                }
                else if (autoSpring)
                {
                    if (Mathf.Abs(cameraTrans.eulerAngles.y - targetAngle) > 0.5f)
                    {
                        // Eases towards the target by a factor of deltaTime times 5, about 8
                        // percent of the remaining gap per frame at 60 fps; LerpAngle takes the
                        // shorter way round.
                        float angle = Mathf.LerpAngle(cameraTrans.eulerAngles.y, targetAngle,
                            Time.deltaTime * 5f);
                        cameraTrans.RotateAround(rootPos, Vector3.up, angle - cameraTrans.eulerAngles.y);
                    }
                    else
                    {
                        OnSpringFinished();
                    }
                }

                // The chosen pose is pushed to SmartCamera every frame: defaultCameraTrans in
                // fixed mode, cameraTrans in manual mode.
                SmartCamera.Instance.SetPosition(tempCameraTrans.position);
                SmartCamera.Instance.SetRotation(tempCameraTrans.rotation, Space.World);
            }
        }

        #region 更新粒子和英雄模型

        /// <summary>
        /// 更新路径
        /// </summary>
        private void UpdateTrails()
        {
            for (int i = 0; i < heroDatas.Count; i++)
            {
                if (trails[i] != null)
                {
                    // Curve time is elapsed seconds over 1.2, so each flight takes 1.2 seconds;
                    // once past that, the trail is swapped for a ball and completion is checked.
                    trails[i].transform.position = curves[i].InterpolatePosition(durations[i] / 1.2f);
                    if (durations[i] > 1.2f)
                    {
                        GenerateBall(i);
                        CheckAnimationFinished();
                    }
                    durations[i] += Time.deltaTime;
                }
            }
        }

        /// <summary>
        /// 更新已经显示出来的模型
        /// </summary>
        private void UpdateModels()
        {
            for (int i = 0; i < heroDatas.Count; i++)
            {
                // Only summoned heroes are ticked.
                heroes[i]?.Tick(Time.deltaTime);
            }
        }
        #endregion
        
        /// <summary>
        /// Clears all ten slots of trails, balls and hero models, regardless of the current hero
        /// count.
        /// </summary>
        private void ReleaseModels()
        {
            //释放英雄模型
            for (int i = 0; i < trails.Length; i++)
            {
                if (trails[i] != null)
                {
                    GameObjectUtil.Destroy(trails[i]);
                    trails[i] = null;
                }
            }
            for (int i = 0; i < balls.Length; i++)
            {
                if (balls[i] != null)
                {
                    GameObjectUtil.Destroy(balls[i]);
                    balls[i] = null;
                }
            }
            for (var i = 0; i < heroes.Length; i++)
            {
                if (heroes[i] != null)
                {
                    heroes[i].Destroy();
                    heroes[i] = null;
                }
            }
        }
    }
}
