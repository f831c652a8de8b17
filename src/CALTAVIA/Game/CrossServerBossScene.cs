/*
 * Shows a boss model inside a UI window's 3D scene. LoadScene instantiates the scene prefab under
 * the window's node through UIAppendedModelMan and stores it in the static Instance. It then
 * points the shared SmartCamera at cameraTrans and creates an empty character view. ShowBoss loads
 * and poses a model in that view, and UnloadScene destroys the view and clears Instance.
 * PreloadBeforeShow queues the bundles for the same situation, and ShowBoss relies on the view
 * that LoadScene creates.
 */
using UnityEngine;
using Unique;
using Unique.Cameras;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Metadata;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    public class CrossServerBossScene : MonoBehaviour
    {
        public Transform bossTrans;
        public Transform cameraTrans;
        /// <summary>
        /// Static handle to the live scene; it is null before LoadScene, after a failed
        /// instantiation and after UnloadScene, so callers check it before calling ShowBoss.
        /// </summary>
        public static CrossServerBossScene Instance;
        /// <summary>
        /// Created once per LoadScene and reused by every ShowBoss call, which loads a new model
        /// into it rather than creating another view.
        /// </summary>
        CharacterView monsterCurrent;

        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.WillCrossServer, operations);
        }

        public static void LoadScene (GUIWindow window)
        {
            Singleton<UIAppendedModelMan>.Instance.Instantiate<CrossServerBossScene>(window.GetNode(), UISceneModelSituation.WillCrossServer, out Instance);
            // Instantiation can leave Instance null, so the method warns and returns before it
            // touches the camera or the view.
            if (Instance == null)
            {
				LogMan.Warning("CrossServerBossScene instance is null");
				return;
			}
            Instance.SwitchCamera(Instance.cameraTrans);
            Instance.monsterCurrent = new CharacterView(ResourceGameObjectTag.UI, "MonsterBoss");
        }

        public static void UnloadScene ()
        {
            if (Instance != null)
            {
                Instance.Clear();
                Instance = null;
            }
        }

        public void ShowBoss (int model_id)
        {
            // An unknown model_id gives no template, and the method returns with the view's
            // current visibility and model unchanged.
            NPCPresentTemplate data = Config.Get<NPCPresentTemplate>(model_id);
            if (data == null) return;
            monsterCurrent.Visible = true;
            monsterCurrent.LoadModel(ModelInfo.GetMainModelInfo(data.ViewID, true, true, PrefabQuality.High));
            ConfCharacterView config = Config.Get<ConfCharacterView>(data.ViewID);
            // When there is no view config, no actions block or an empty stand action, the boss
            // plays "idle" so it is never left without an action; both branches pass the same 1
            // and 0.2f.
            if (config == null || config.actions == null || string.IsNullOrEmpty(config.actions.stand_action))
            {
                monsterCurrent.PlayGFXAction("idle", 1, 0.2f);
            }
            else
            {
                monsterCurrent.PlayGFXAction(config.actions.stand_action, 1, 0.2f);
            }
            // With worldPositionStays false, the model keeps its local transform values and so
            // sits at bossTrans's local origin.
            monsterCurrent.Root.transform.SetParent(bossTrans, false);
        }

        private void SwitchCamera(Transform t)
        {
            // The camera is put into Stay before it takes t's world position and rotation.
            SmartCamera.Instance.Stay();
            SmartCamera.Instance.SetPosition(t.position);
            SmartCamera.Instance.SetRotation(t.rotation);
        }

        private void Clear()
        {
            // The null check lets Clear run more than once, and UnloadScene then drops Instance.
            if (monsterCurrent != null)
            {
                monsterCurrent.Destroy();
                monsterCurrent = null;
            }
        }
    }
}
