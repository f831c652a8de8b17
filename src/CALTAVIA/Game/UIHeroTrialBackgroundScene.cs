/*
 * Background scene for hero trial screens that holds demo models by slot and a set of road
 * objects. PreloadBeforeShow stores the model situation and scale and queues bundle loads.
 * LoadScene then instantiates the scene under the window node into UIBackgroundScene.Instance,
 * places it at the origin, scales it and calls Init. Models are kept by slot index and ticked
 * every frame. Setting a model destroys the old one at that slot, replacing a model hands the old
 * one back, and Destroy removes them all and clears isWorking so later set and replace calls do
 * nothing.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;
using Client.Character;

namespace CALTAVIA.Game
{
    /// <summary>
    /// UI背景场景在游戏中有时会用到，例如角色百科 背景场景。
    /// 如果要使用此背景场景，在配置加载完成后，进入需要使用此背景场景的模块时，先调用
    /// LoadScene，这样背景场景就生成了。
    /// </summary>
    public class UIHeroTrialBackgroundScene : UIBackgroundScene
    {
        private Dictionary<int, DemoModel> roleMapForDemoModel = new Dictionary<int, DemoModel>();

        #region Load And Show

        /// <summary>
        /// Static so that LoadScene, called later, uses the situation and scale from the latest
        /// preload; they default to None and 1.
        /// </summary>
        private static UISceneModelSituation situation = UISceneModelSituation.None;
        private static float sceneScale = 1f;

        #region PreloadBeforeShow
        /// <summary>
        /// 预加载场景和角色等资源
        /// </summary>
        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations, UISceneModelSituation modelSituation, float scale)
        {
            sceneScale = scale;
            situation = modelSituation;
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(situation, operations);
        }

        #endregion


        #region LoadScene

        public static void LoadScene(GUIWindow window)
        {
            Singleton<UIAppendedModelMan>.Instance.Instantiate(window.GetNode(), situation, out UIBackgroundScene.Instance);

            if (UIBackgroundScene.Instance != null)
            {
                UIBackgroundScene.Instance.transform.position = Vector3.zero;
                UIBackgroundScene.Instance.transform.localScale = new Vector3(sceneScale, sceneScale, sceneScale);
                UIBackgroundScene.Instance.Init();
            }
            else
            {
                LogMan.Warning("UIBackgroundScene instance is null");
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 背景场景上的路
        /// </summary>
        public GameObject[] roads;

        public void HideAllRoads()
        {
            for (int i = 0; i < roads.Length; i++)
            {
                roads[i].SetActive(false);
            }
        }

        /// <summary>
        /// Activates only the road whose array index equals roadType; an out-of-range value such as
        /// -1 hides every road.
        /// </summary>
        public void showRoad(int roadType)
        {
            for (int i = 0; i < roads.Length; i++)
            {
                roads[i].SetActive(roadType == i);
            }
        }

        protected override void Update()
        {
            base.Update();

            if (roleMapForDemoModel != null)
            {
                var enumerator = roleMapForDemoModel.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    enumerator.Current.Value.Tick(Time.deltaTime);
                }
            }
        }

        public override void Destroy()
        {
            if (roleMapForDemoModel != null)
            {
                var enumerator = roleMapForDemoModel.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    DemoModel demoModel = enumerator.Current.Value;
                    DestroyDemoModel(demoModel);
                }
            }

            isWorking = false;
        }

        /// <summary>
        /// Returns the previous model without destroying it, so the caller owns it afterwards. An
        /// empty slot stores nothing and returns null, and a null new model leaves the slot empty.
        /// </summary>
        public DemoModel ReplaceDemoModel(int index, DemoModel demoModel)
        {
            DemoModel oldDemoModel = null;

            if (!isWorking)
            {
                return oldDemoModel;
            }

            if (roleMapForDemoModel.ContainsKey(index))
            {
                oldDemoModel = roleMapForDemoModel[index];
                roleMapForDemoModel.Remove(index);
                AfterDemoModelCreated(index, demoModel);
            }

            return oldDemoModel;
        }

        public void SetDemoModel(int index, DemoModel demoModel)
        {
            if (!isWorking)
            {
                return;
            }

            DestroyDemoModelIfExist(index);
            AfterDemoModelCreated(index, demoModel);
        }

        private void DestroyDemoModel(DemoModel demoModel)
        {
            if (demoModel != null)
            {
                demoModel.SetParent(null, false);
                demoModel.Destroy();
            }
        }

        private void DestroyDemoModelIfExist(int index)
        {
            if (roleMapForDemoModel.ContainsKey(index))
            {
                DestroyDemoModel(roleMapForDemoModel[index]);
                roleMapForDemoModel.Remove(index);
            }
        }

        /// <summary>
        /// Parents the model under playersTrans at the same index; Dictionary.Add throws on an
        /// index already present, so callers clear the slot first.
        /// </summary>
        private void AfterDemoModelCreated(int index, DemoModel demoModel)
        {
            if (demoModel == null)
            {
                return;
            }

            demoModel.SetParent(playersTrans[index], true);
            demoModel.ResetLocalPositionAndRotation();
            roleMapForDemoModel.Add(index, demoModel);
        }

    }
}
