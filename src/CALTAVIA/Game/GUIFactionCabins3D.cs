/*
 * Keeps at most one cabins background scene in static fields and lets callers point the float
 * camera at one of several serialized camera transforms. LoadScene creates the scene and its model
 * object under the window's node through UIAppendedModelMan and activates them. MoveToCameraIndex
 * stops the motion, snaps to the chosen transform and starts the motion again from that pose.
 * Destroy stops the motion, deactivates both objects and clears the static references so a later
 * LoadScene can create them again.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 派系舱室 3D 场景
    /// </summary>
    public class GUIFactionCabins3D : GUIFactionBackground3D
    {
        [SerializeField]
        private Transform[] cameraTransforms;

        /// <summary>
        /// Null until MoveToIndex runs; until then the inherited Update moves nothing.
        /// </summary>
        private Transform currentCameraTransform;

        protected override Transform CameraTransform
        {
            get { return currentCameraTransform; }
        }

        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            //预加载场景
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(
                UISceneModelSituation.FactionCabins, operations
            );
        }

        public static void LoadScene(GUIWindow window)
        {
            // While a scene is loaded, further calls do nothing, so Destroy must run before a
            // fresh load.
            if (instance != null)
                return;

            Singleton<UIAppendedModelMan>.Instance.Instantiate(
                window.GetNode(), UISceneModelSituation.FactionCabins, out modelObject, out instance
            );

            if (instance != null)
                instance.SetActiveEx(true);

            if (modelObject != null)
                modelObject.SetActiveEx(true);
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                instance.StopMotion();
                instance.SetActiveEx(false);
                instance = null;
            }

            if (modelObject != null)
            {
                modelObject.SetActiveEx(false);
                modelObject = null;
            }
        }

        public static void MoveToCameraIndex(int index)
        {
            if (instance == null)
                return;

            instance.MoveToIndex(index);
        }

        private void MoveToIndex(int index)
        {
            // Stopping first puts the old camera back at its recorded position; StartMotion
            // afterwards records the new camera's pose as the base of the float.
            StopMotion();

            currentCameraTransform = cameraTransforms.GetItemEx(index);
            SetCameraTransform(currentCameraTransform);

            StartMotion();
        }

        /// <summary>
        /// Static, so all callers share the single loaded scene; MoveToCameraIndex and Destroy act
        /// on whatever LoadScene stored here.
        /// </summary>
        private static GUIFactionCabins3D instance;
        private static GameObject modelObject;
    
    }
}
