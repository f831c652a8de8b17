/*
 * Holds one captured copy of the camera values and the global lighting and fog settings, together
 * with the situation that triggered the capture, so that state can later be written back as it
 * was.
 */
using UnityEngine;
using CALTAVIA.Fight;
using Unique;

namespace CALTAVIA.Game
{

    /// <summary>
    /// 场景设置快照
    /// </summary>
    public class SceneSettingsSnapshot
    {
        public UISceneModelSituation Pusher { get; set; }

        public ITransformObject FollowTarget { get; set; }

        /// <summary>
        /// Camera values are only restored while the active scene still matches this one.
        /// </summary>
        public Scene Scene { get; set; }

        public float Fov { get; set; }

        public float NearClip { get; set; }

        public float FarClip { get; set; }

        public Vector3 CameraPosition { get; set; }

        public Quaternion CameraRotation { get; set; }

        public Color CameraColor { get; set; }

        public Color SkyColor { get; set; }

        public Color EquatorColor { get; set; }

        public Color GroundColor { get; set; }

        public bool Fog { get; set; }

        public Color FogColor { get; set; }

        public FogMode FogMode { get; set; }

        public float FogDensity { get; set; }

        public float FogStartDistance { get; set; }

        public float FogEndDistance { get; set; }
    }
}
