/*
 * Renders 3D objects into a UI texture through settings objects shared by name across all
 * instances, with each instance using its own index within the shared settings. The enable-time
 * and per-frame behaviour of UIRenderToTexture is switched off here. Clearing releases only this
 * instance's index, so the shared settings stay in place for other instances.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIRenderToPackedTexture : UIRenderToTexture
    {
        /// <summary>
        /// Static, so one settings object per name serves every instance of this class.
        /// </summary>
        static Dictionary<string, UIRenderToTextureSettings> instances = new Dictionary<string, UIRenderToTextureSettings>();

        protected override void OnEnable()
        {
        }

        protected override void Update()
        {
        }

        protected override void SetupSettingsInstance(string settingsName)
        {
            if (string.IsNullOrEmpty(settingsName))
                return;

            // Takes the shared settings for this name when this instance has none yet. Otherwise
            // it creates one and registers it under the name, or finds the camera inside the
            // existing one.
            if (this.settingsInstance == null && instances.ContainsKey(settingsName))
            {
                this.settingsInstance = instances[settingsName];
            }

            if (this.settingsInstance == null)
            {
                this.CreateSettingsInstance(settingsName);
                instances[settingsName] = this.settingsInstance;
            }
            else
            {
                textureCamera = settingsInstance.GetComponentInChildren<Camera>();
            }
        }

        public override void Set3dObject(GameObject obj, string settingsName, bool cacheImage = false)
        {
            Start();
            // A null obj only hides the texture. Otherwise the object is placed in the shared
            // settings at this instance's index and the texture camera is enabled.
            uiTexture.SetActiveEx(obj != null);
            if (obj == null)
                return;

            SetupSettingsInstance(settingsName);
            SetupCamera(true,false);
            if (settingsInstance != null && textureCamera != null)
            {
                settingsInstance.Set3dObjectInBox(obj, uiTexture, index);
                textureCamera.enabled = true;
            }
        }

        protected override void ClearCamera()
        {
            if (settingsInstance != null)
            {
                settingsInstance.ClearIndex(index);
            }
        }

        protected override void ClearSettings()
        {

        }
    }
}
