using Client.Character;
using Client.StageUnits;
using Metadata;
using Unique;
using Unique.Cameras;

namespace CALTAVIA
{
    /// <summary>
    /// A camera area of the stage: while the host leader stands inside its shape and it is the
    /// winning area, the camera takes the area's first pose (the parts chosen by mask, eased over
    /// the extra data's smoothTime), its scene-collision setting and, when asked, its cut plane.
    /// Leaving to no other area puts back the pose, collision and cut plane the camera had when
    /// the area took over.
    /// </summary>
    public class UnityCameraArea : ICameraArea
    {
        private readonly CameraAreaUnitMetadata meta;
        private readonly MathUtility.IShape shape;
        private readonly CameraPose savedPose = new CameraPose();
        private bool active;
        private bool savedCheckSceneCollision;

        public UnityCameraArea(CameraAreaUnitMetadata meta)
        {
            this.meta = meta;
            shape = meta != null && meta.shape != null ? meta.shape.CreateInstance() : null;
        }

        private float SmoothTime
        {
            get { return meta.extraData != null ? meta.extraData.smoothTime : 0f; }
        }

        public bool IsHostLeaderInside()
        {
            if (shape == null)
                return false;
            Hero leader = HeroManager.Instance.GetHostLeader();
            if (leader == null)
                return false;
            return MathUtility.PointInRegion(leader.GetActorPosition(), shape);
        }

        public void TickWhenActive()
        {
            if (active || SmartCamera.Instance == null)
                return;
            active = true;
            SmartCamera camera = SmartCamera.Instance;
            camera.GetCameraPose(savedPose);
            savedCheckSceneCollision = camera.CheckSceneCollision;

            camera.CheckSceneCollision = meta.checkSceneCollision;
            if (meta.poses != null && meta.poses.Count > 0 && meta.poses[0] != null)
                camera.SetCameraPose(meta.mask, meta.poses[0], SmoothTime);
            if (meta.overrideCameraCutPlane)
                camera.SetCameraFarClipPlane(meta.cameraCutPlaneDistance);
        }

        public void LeaveArea(CameraAreaUnit curActiveCameraUnit)
        {
            if (!active)
                return;
            active = false;
            // The next area takes over from here; only leaving to no area restores the camera.
            if (curActiveCameraUnit != null || SmartCamera.Instance == null)
                return;
            SmartCamera camera = SmartCamera.Instance;
            camera.CheckSceneCollision = savedCheckSceneCollision;
            camera.SetCameraPose(meta.mask, savedPose, SmoothTime);
            if (meta.overrideCameraCutPlane)
                camera.SetCameraFarClipPlane(savedPose.far);
        }
    }
}
