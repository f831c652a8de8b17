/*
 * Shows a 3D scene of server markers in a UI window. LoadScene instantiates it under the window's
 * node through UIAppendedModelMan, keeps it in the static Instance and moves SmartCamera to
 * cameraTrans. SetServer then toggles the objects of one marker. UnloadScene only clears Instance
 * and does not destroy the scene itself.
 */
using UnityEngine;
using Unique;
using Unique.Cameras;
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    public class CrossedServerScene : MonoBehaviour
    {
        public CrossedServer3D[] servers;
        public Transform cameraTrans;
        public static CrossedServerScene Instance;

        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.CrossedServer, operations);
        }

        public static void LoadScene(GUIWindow window)
        {
            Singleton<UIAppendedModelMan>.Instance.Instantiate<CrossedServerScene>(window.GetNode(), UISceneModelSituation.CrossedServer, out Instance);
            if (Instance == null)
            {
                LogMan.Warning("CrossedServerScene instance is null" );
                return;
            }
            Instance.SwitchCamera(Instance.cameraTrans);
        }

        public static void UnloadScene()
        {
            Instance = null;
        }

        /// <summary>
        /// A null servers array or an index outside 0..Length-1 is ignored without any message.
        /// lockedGameObject is shown when locked is false, so SetServer(1, true, false, true) shows
        /// marker 1, its locked object and its line.
        /// </summary>
        public void SetServer(int index,bool actived, bool locked , bool lined)
        {
            if(servers!=null)
            {
                if(index>=0 && index < servers.Length )
                {
                    servers[index].SetActiveEx(actived);
                    servers[index].lockedGameObject.SetActiveEx(!locked);
                    servers[index].lineGameObject.SetActiveEx(lined);
                }
            }
        }

        private void SwitchCamera(Transform t)
        {
            SmartCamera.Instance.Stay();
            SmartCamera.Instance.SetPosition(t.position);
            SmartCamera.Instance.SetRotation(t.rotation);
        }
    }
}
