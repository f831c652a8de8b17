/*
 * Implements the fight camera interface, mostly by turning each request into a call on
 * SmartCamera.Instance. Effects are switched on with their parameters or reset when disabled,
 * shake data is unpacked into separate arguments, and zoom targets are built relative to the
 * current follow pose. CastEdgeOfView is the one computation of its own: it finds where a
 * screen-space direction leaves the screen and projects that point onto the ground.
 */
using Client;
using Client.StageUnits;
using CALTAVIA;
using Metadata;
using Unique.Cameras;
using Client.Character;
using CALTAVIA.Fight;
using Unique;

namespace CALTAVIA
{
    /// <summary>
    /// 镜头相关系统的接口实现
    /// </summary>
    public class UnityFightCameraSystem : Singleton<UnityFightCameraSystem>, IFightCameraSystem
    {
        /// <summary>
        /// 构建动态镜头范围
        /// </summary>
        /// <param name="meta"></param>
        /// <returns></returns>
        public ICameraArea CreateCameraArea(CameraAreaUnitMetadata meta)
        {
            // Each call builds a new UnityCameraArea from the metadata; nothing is cached.
            return new UnityCameraArea(meta);
        }

        /// <summary>
        /// 是否开启径向模糊效果
        /// </summary>
        /// <param name="enable"></param>
        /// <param name="center"></param>
        /// <param name="amount"></param>
        public void SetRadialBlur(bool enable, FFVector2 center, float amount)
        {
            // When disabling, center and amount are ignored and the blur is reset.
            if (enable)
                SmartCamera.Instance.RadialBlur(center, amount);
            else
                SmartCamera.Instance.ResetRadialBlur();
        }

        /// <summary>
        /// 是否开启压暗效果
        /// </summary>
        /// <param name="darken"></param>
        public void SetDarken(bool darken)
        {
            SmartCamera.Instance.SetDarken(darken);
        }

        public void SetNegativeColor(bool enable, FFColor color)
        {
            if(enable)
               SmartCamera.Instance.NegativeColor(color);
            else
                SmartCamera.Instance.ResetNegativeColor();
        }

        /// <summary>
        /// 特殊技能1910硬编码实现需求使用
        /// </summary>
        /// <param name="zoomData"></param>
        /// <param name="caster"></param>
        /// <returns></returns>
        public void Zoom(ZoomKeyFrame zoomData, Character caster)
        {
            // The target is relative to the current pose: the keyframe position is added to the
            // current follow offset. The keyframe rotation value is used as a direction, turned by
            // the current follow rotation and converted back with LookRotation.
            ZoomPose target = new ZoomPose()
            {
                FollowDistance = zoomData.FollowDistance,
                FollowRelativePosition = SmartCamera.Instance.GetFollowRelativePosition() + (UnityEngine.Vector3)zoomData.FollowRelativePosition,
                FollowRelativeRotation = UnityEngine.Quaternion.LookRotation(SmartCamera.Instance.GetFollowRelativeRotation() *
                    zoomData.FollowRelativeRotation),
                FOV = zoomData.FOV
            };
            
            // A null caster leaves FollowTarget at the ZoomPose default.
            if (caster != null)
            {
                target.FollowTarget = caster.GetSimpleTransform();
            }

            SmartCamera.Instance.Zoom(target, zoomData.ZoomInTime, false);
        }

        /// <summary>
        /// 特殊技能1910硬编码实现需求使用
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public bool ChangeZoomDirection(float time)
        {
            // Always switches toward ZoomTargetDirection.From over the given time; the bool result
            // comes from SmartCamera.
            return SmartCamera.Instance.ChangeZoomDirection(ZoomTargetDirection.From, time);
        }

        /// <summary>
        /// 特殊技能1910硬编码实现需求使用
        /// </summary>
        public void ZoomExit()
        {
            SmartCamera.Instance.ZoomExit();
        }

        public void Damping(CameraDampingEffectData data, float time)
        {
            SmartCamera.Instance.Damping(data.Factor, data.Amplitude, data.Frequency, data.Direction, time, data.Random); 
        }

        public void AdditionDamping(CameraDampingEffectData data, float time, int key, float cd)
        {
            // Unpacks the data the same way as Damping, with key passed first and cd last.
            SmartCamera.Instance.AdditionDamping(key, data.Factor, data.Amplitude, data.Frequency, data.Direction, time,
                data.Random, cd); 
        }

        public void UpdateTransformImmediately()
        {
            SmartCamera.Instance.UpdateTransformImmediately();
        }

        /// <summary>
        /// 从摄像机向to方向projection投射一根ray，返回这根ray在屏幕边缘交叠的点在地表投射的点。
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public FFVector3 CastEdgeOfView(FFVector3 from, FFVector3 to)
        {
            var camera = SmartCamera.Instance.GetCamera();

            // Both from and a point one world unit toward to are projected, so d is the
            // screen-space direction of from→to.
            var c0 = camera.WorldToScreenPoint(from);

            var c1 = camera.WorldToScreenPoint(from + (to - from).normalized);

            var d = c1 - c0;
            UnityEngine.Vector3 result = UnityEngine.Vector3.zero;

            float scale0 = 0, scale1 = 0;
            // Each scale is how many steps of d reach the screen edge on that axis; with c0
            // (960,540) on a 1920-wide screen and d.x 100, scale0 = 9.6. A near-zero component
            // leaves its scale at 0.
            if (d.x > 0.000001f)
            {
                scale0 = (UnityEngine.Screen.width - c0.x) / (c1.x - c0.x);
                result.x = UnityEngine.Screen.width;
            }
            else if (d.x < -0.000001f)
            {
                scale0 = (0 - c0.x) / (c1.x - c0.x);
                result.x = 0;
            }
            if (d.y > 0.000001f)
            {
                scale1 = (UnityEngine.Screen.height - c0.y) / (c1.y - c0.y);
                result.y = UnityEngine.Screen.height;
            }
            else if (d.y < -0.000001f)
            {
                scale1 = (0 - c0.y) / (c1.y - c0.y);
                result.y = 0;
            }

            // Uses the edge reached first: with scale0 9.6 and scale1 10.8 (d.y 50, height 1080),
            // x is pinned at 1920 and y becomes 540 + 50 × 9.6 = 1020. A zero scale1 also selects
            // the x edge.
            if (scale1 == 0 || (scale0 != 0 && scale0 < scale1))
            {
                result.y = c0.y + d.y * scale0;
            }
            else
            {
                result.x = c0.x + d.x * scale1;
            }

            var ray = camera.ScreenPointToRay(result);
            FFRaycastHit hit;
            // A ground hit within 2000 units is used as the result when found.
            if (Singleton<StageCollisionManager>.Instance.Raycast(ray.origin, ray.direction, out hit, 2000f,
                LayerConstants.GroundLayerMask))
                result = hit.point;
            else
            {
                // Otherwise the result steps along the ray by the height of the ray origin above
                // to.
                result = ray.origin + ray.direction * (ray.origin.y - to.y);
            }
                
            return result;
        }

        public bool PointIsVisble(FFVector3 v)
        {
            return SmartCamera.Instance.PointIsVisble(v);
        }

        public void SetBloom(BloomMetadata data)
        {
            SmartCamera.Instance.SetBloom(data);
        }
    }
}
