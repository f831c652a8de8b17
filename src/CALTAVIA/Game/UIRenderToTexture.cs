using System.Collections;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Shows a 3D object (a hero, a pet, a die …) in the UITexture on its own object: the object
    /// is put under a render setup named by the caller ("hero_portrait" …, a prefab of
    /// BundleName) whose camera draws into a render texture the UITexture shows. With
    /// cacheImage the camera draws once and stops.
    /// </summary>
    public class UIRenderToTexture : MonoBehaviour
    {
        public const string BundleName = "ui_render_to_texture";

        /// <summary>
        /// This instance's box in a packed texture (UIRenderToPackedTexture).
        /// </summary>
        public int index;

        protected UITexture uiTexture;
        protected UIRenderToTextureSettings settingsInstance;
        protected Camera textureCamera;
        private bool started;
        private GameObject objectsGroup;

        /// <summary>
        /// When on, the 3D setup (camera, render texture, settings) is let go as soon as the
        /// component is disabled, not only when it is destroyed.
        /// </summary>
        public bool AllowAutoRelease { get; set; }

        public UITexture Texture { get { Start(); return uiTexture; } }

        protected void Start()
        {
            if (started)
                return;
            started = true;
            uiTexture = GetComponent<UITexture>();
            if (uiTexture == null)
                uiTexture = gameObject.AddComponent<UITexture>();
        }

        protected virtual void OnEnable()
        {
            if (textureCamera != null && settingsInstance != null && settingsInstance.HasObject(index))
                textureCamera.enabled = true;
        }

        protected virtual void Update()
        {
        }

        protected virtual void OnDisable()
        {
            if (!AllowAutoRelease)
                return;
            ClearCamera();
            ClearSettings();
        }

        protected virtual void OnDestroy()
        {
            ClearCamera();
            ClearSettings();
            if (objectsGroup != null)
            {
                // The gathered objects stay their owners' to destroy; only the group goes.
                for (int i = objectsGroup.transform.childCount - 1; i >= 0; i--)
                    objectsGroup.transform.GetChild(i).SetParent(null, false);
                Destroy(objectsGroup);
            }
        }

        public virtual void Set3dObject(GameObject obj, string settingsName, bool cacheImage = false)
        {
            Start();
            uiTexture.SetActiveEx(obj != null);
            if (obj == null)
            {
                ClearCamera();
                return;
            }

            SetupSettingsInstance(settingsName);
            if (settingsInstance == null)
                return;
            settingsInstance.Set3dObjectInBox(obj, uiTexture, index);
            SetupCamera(true, cacheImage);
        }

        /// <summary>
        /// Shows several objects in this box together: they are gathered under one group object
        /// that takes the box's place.
        /// </summary>
        public void Set3dObjects(GameObject[] objs, string settingsName)
        {
            if (objs == null || objs.Length == 0)
            {
                Set3dObject(null, settingsName);
                return;
            }
            if (objectsGroup == null)
                objectsGroup = new GameObject(name + "_3dObjects");
            foreach (GameObject obj in objs)
            {
                if (obj != null)
                    obj.transform.SetParent(objectsGroup.transform, false);
            }
            Set3dObject(objectsGroup, settingsName);
        }

        /// <summary>
        /// The root of the 3D setup (the settings instance that holds the camera and the boxes),
        /// null before an object is set.
        /// </summary>
        public GameObject Get3dRoot()
        {
            return settingsInstance != null ? settingsInstance.gameObject : null;
        }

        public void SetTextureCameraFOV(float fov)
        {
            if (textureCamera != null)
                textureCamera.fieldOfView = fov;
        }

        protected virtual void SetupSettingsInstance(string settingsName)
        {
            if (string.IsNullOrEmpty(settingsName))
                return;
            if (settingsInstance != null && settingsInstance.name != settingsName)
                ClearSettings();
            if (settingsInstance == null)
                CreateSettingsInstance(settingsName);
        }

        protected void CreateSettingsInstance(string settingsName)
        {
            GameObject prefab = Resources.Load(settingsName) as GameObject;
            GameObject go = prefab != null ? Instantiate(prefab) : new GameObject();
            go.name = settingsName;
            settingsInstance = go.GetComponent<UIRenderToTextureSettings>();
            if (settingsInstance == null)
                settingsInstance = go.AddComponent<UIRenderToTextureSettings>();
            textureCamera = settingsInstance.GetComponentInChildren<Camera>() ?? go.AddComponent<Camera>();
        }

        /// <summary>
        /// Points the camera at the settings' render texture and the UITexture at it; a cached
        /// image is drawn for one frame, then the camera stops.
        /// </summary>
        protected void SetupCamera(bool enable, bool cacheImage)
        {
            if (textureCamera == null)
                return;
            textureCamera.targetTexture = settingsInstance.GetTexture(uiTexture.width, uiTexture.height);
            uiTexture.mainTexture = textureCamera.targetTexture;
            textureCamera.enabled = enable;
            if (enable && cacheImage)
                StartCoroutine(StopCameraAfterFrame());
        }

        private IEnumerator StopCameraAfterFrame()
        {
            yield return null;
            if (textureCamera != null)
                textureCamera.enabled = false;
        }

        protected virtual void ClearCamera()
        {
            if (textureCamera != null)
                textureCamera.enabled = false;
            if (settingsInstance != null)
                settingsInstance.ClearIndex(index);
        }

        protected virtual void ClearSettings()
        {
            if (settingsInstance != null)
                Destroy(settingsInstance.gameObject);
            settingsInstance = null;
            textureCamera = null;
        }
    }
}
