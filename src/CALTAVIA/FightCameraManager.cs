/*
 * Relays fight camera requests to the IFightCameraSystem stored by Setup: area creation, blur,
 * darkening, negative colour, zooms, shakes, bloom and view queries. The manager holds no state
 * besides that reference, so Setup must run first, and every later call uses the reference without
 * a check. Results of CreateCameraArea, ChangeZoomDirection, CastEdgeOfView and PointIsVisble come
 * straight from the system.
 */
using CALTAVIA.Fight;

namespace CALTAVIA
{
    /// <summary>
    /// 战斗镜头管理器
    /// </summary>
    public class FightCameraManager : Singleton<FightCameraManager>
    {
        private IFightCameraSystem system;
        
        /// <summary>
        /// 设置该管理器
        /// </summary>
        /// <param name="system"></param>
        public void Setup(IFightCameraSystem system)
        {
            this.system = system;
        }
        
        /// <summary>
        /// 创建动态镜头范围
        /// </summary>
        public ICameraArea CreateCameraArea(Metadata.CameraAreaUnitMetadata meta)
        {
            // The system creates the area; this manager neither caches nor tracks it.
            return system.CreateCameraArea(meta);
        }
        
        /// <summary>
        /// 设置径向模糊
        /// </summary>
        /// <param name="enable">是否开启</param>
        /// <param name="center">模糊中心</param>
        /// <param name="amount">模糊强度</param>
        public void SetRadialBlur(bool enable, FFVector2 center, float amount)
        {
            system.SetRadialBlur(enable, center, amount);
        }
        
        /// <summary>
        /// 设置压暗效果
        /// </summary>
        /// <param name="darken">是否压暗</param>
        public void SetDarken(bool darken)
        {
            system.SetDarken(darken);
        }
        
        public void SetNegativeColor(bool enable, FFColor color)
        {
            system.SetNegativeColor(enable, color);
        }
        
        /// <summary>
        /// 特殊技能1910硬编码实现需求使用
        /// </summary>
        /// <param name="zoomData"></param>
        /// <param name="caster"></param>
        public void Zoom(ZoomKeyFrame zoomData, Client.Character.Character caster)
        {
            // Zoom, ChangeZoomDirection and ZoomExit act on zoom state kept by the camera system,
            // not by this manager, so all three must reach the same system instance.
            system.Zoom(zoomData, caster);
        }
        
        /// <summary>
        /// 特殊技能1910硬编码实现需求使用
        /// </summary>
        /// <param name="time"></param>
        public bool ChangeZoomDirection(float time)
        {
            return system.ChangeZoomDirection(time);
        }
        
        /// <summary>
        /// 特殊技能1910硬编码实现需求使用
        /// </summary>
        public void ZoomExit()
        {
            system.ZoomExit();
        }
        
        /// <summary>
        /// 实现镜头震动
        /// </summary>
        /// <param name="data"></param>
        /// <param name="time"></param>
        public void Damping(CALTAVIA.Fight.CameraDampingEffectData data, float time)
        {
            system.Damping(data, time);
        }
        
        /// <summary>
        /// Takes the same shake data as Damping plus key and cd, all passed through unchanged, so
        /// their effect is defined by the system.
        /// </summary>
        public void AdditionDamping(CALTAVIA.Fight.CameraDampingEffectData data, float time, int key, float cd)
        {
            system.AdditionDamping(data, time, key, cd);
        }
        
        public void UpdateTransformImmediately()
        {
            system.UpdateTransformImmediately();
        }
        
        /// <summary>
        /// Both points go to the system as given, and the system computes the returned world point
        /// from the from→to direction.
        /// </summary>
        public FFVector3 CastEdgeOfView(FFVector3 from, FFVector3 to)
        {
            return system.CastEdgeOfView(from, to);
        }
        
        public bool PointIsVisble(FFVector3 v)
        {
            return system.PointIsVisble(v);
        }

        public void SetBloom(Metadata.BloomMetadata data)
        {
            system.SetBloom(data);
        }
    }
}
