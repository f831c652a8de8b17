using System;
using CALTAVIA;
using Anim.Config;

namespace Metadata
{
    [Serializable]
    public class CameraAreaUnitTemplate : DisplayInfoTemplate
    {
        public enum Type
        {
            /// <summary>
            /// Each value names how the camera follows its target inside this area; the numbers are
            /// fixed so stored configs keep their meaning if members are reordered.
            /// </summary>
            DistanceLerp = 0,   //与目标点距离差lerp
            TimeLerp     = 1, //计时器 lerp
            Instant      = 2,    //吸附 
            DelayedFollow       = 3, //偏移延迟追踪
            SmoothMove          = 4, //缓动移动
            FixedAxis           = 5, //固定轴
        }

        /// <summary>
        /// Shape of the trigger area; the param fields below are read according to behavoirType, so
        /// their meaning changes with the chosen behaviour.
        /// </summary>
        public AreaShapeType shapeType;
        public CameraAreaUnitTemplate.Type behavoirType;

        //behavoir参数
        //DistanceLerp :
        //      param1 : 开始lerp身临距离
        //      param2 : 结束lerp身临距离
        //      param3 : 开始lerp比例
        //      param4 : 结束lerp比例

        //TimeLerp :
        //      param1 : 最大lerpSpeed（移动速度Unit/s）
        //      param2 : 滴答速率（s）

        //Instant :
        //      param1 : 瞬间偏移扣除距离
        //      param2 : 延迟确认镜头状态时间
        //      param3 : 瞬间偏移超时时间

        public float param1;

        /// <summary>
        /// Unused by TimeLerp, which reads only param1 and param2; DistanceLerp and Instant use all
        /// three listed params.
        /// </summary>
        public float param2;
        public float param3;
    }
}
