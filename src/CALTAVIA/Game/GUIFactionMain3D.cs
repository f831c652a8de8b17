/*
 * Keeps at most one main-faction 3D scene, with its airship model, in static fields. LoadScene
 * creates both under the window's node through UIAppendedModelMan, activates them and snaps the
 * camera to defaultCamera without starting the float motion. MoveToDefaultCamera snaps the camera
 * again, starts the motion and hides the airship's company objects. Destroy stops the motion,
 * shows the company again before deactivating the airship, and clears both static references so a
 * later LoadScene can create them again.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 派系主界面 3D 场景
    /// </summary>
    public class GUIFactionMain3D : GUIFactionBackground3D
    {
        [SerializeField]
        private Transform defaultCamera;

        protected override Transform CameraTransform
        {
            get { return defaultCamera; }
        }

        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            //预加载场景
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(
                UISceneModelSituation.FactionMain, operations
            );
        }

        public static void LoadScene(GUIWindow window)
        {
            // While a scene is loaded, further calls do nothing; Destroy must run before a new
            // scene can be loaded.
            if (instance != null)
                return;

            Singleton<UIAppendedModelMan>.Instance.Instantiate(
                window.GetNode(), UISceneModelSituation.FactionMain, out airshipModel, out instance
            );

            if (instance != null)
            {
                instance.SetActiveEx(true);
                // Only the camera pose is set here; the float motion starts later in
                // MoveToDefaultCamera.
                instance.MoveToDefault();
                airshipModel.SetActiveEx(true);
            }
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                instance.StopMotion();
                instance.SetActiveEx(false);
                instance = null;
            }

            if (airshipModel != null)
            {
                airshipModel.ShowCompany();
                airshipModel.SetActiveEx(false);
                airshipModel = null;
            }
        }

        public static void MoveToDefaultCamera()
        {
            if (instance == null)
                return;

            instance.MoveToDefault();
            // StartMotion ignores the call while a motion is already working, so repeated calls
            // keep the first recorded base position.
            instance.StartMotion();

            if (airshipModel != null)
            {
                airshipModel.HideCompany();
            }
        }

        private void MoveToDefault()
        {
            // Only sends defaultCamera's pose to SmartCamera; the defaultCamera transform itself
            // is not moved here.
            SetCameraTransform(defaultCamera);
        }

        private static GUIFactionMain3D instance;
        private static GUIFactionAirshipModel airshipModel;
    }

}
