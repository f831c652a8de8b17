using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// Scene setup for one UI situation. FFNullable fields that are left unset keep the camera's
    /// own values.
    /// </summary>
    [Serializable]
    [XmlType("uiscenemodel")]
    public class ConfUiSceneModel
    {
        /// <summary>
        /// 场景模型
        /// </summary>
        [ID]
        public UISceneModelSituation situation;
        /// <summary>
        /// 资源名
        /// </summary>
        [Required, Bundle]
        public string model_name;
        /// <summary>
        /// lightmap数据
        /// </summary>
        [Optional, Bundle]
        public string data_name;
        /// <summary>
        /// 视角
        /// </summary>
        [Optional]
        public float fov;
        /// <summary>
        /// 近剪平面
        /// </summary>
        [Optional]
        public FFNullable<float> camera_near_clip;
        /// <summary>
        /// 远剪平面
        /// </summary>
        [Optional]
        public FFNullable<float> camera_far_clip;
        /// <summary>
        /// 背景色
        /// </summary>
        [Optional]
        public FFNullable<FFColor> camera_bg_color;
        /// <summary>
        /// 光照贴图
        /// </summary>
        [Optional]
        public string lightmap_data;
        /// <summary>
        /// 迷雾参数
        /// </summary>
        [Optional]
        public ConfFogRenderingSettings fog_settings;
        /// <summary>
        /// 环境光照
        /// </summary>
        [Optional]
        public ConfAmbientColor ambient_colors;
        /// <summary>
        /// 参照物的光照设置
        /// </summary>
        [Optional]
        public ConfUiLight[] lights;
        /// <summary>
        /// 自动适配视角
        /// </summary>
        [Optional]
        public bool auto_adapt_fov = true;
    }
}
