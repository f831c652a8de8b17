/*
 * Describes one selectable face keyed by id: gender, high- and low-poly model bundles, morpher
 * path and two icon sprites.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("roleface")]
    public class ConfRoleFace
    {
        [ID]
        public int id;

        public Gender gender;

        [Bundle]
        public string model_path_high_poly; // 脸模型资源高多边形

        [Bundle]
        public string model_path_low_poly; // 脸模型资源低多边形

        public string morpher_path;

        [Sprite]
        public string face_icon_path; // 外观系统上的脸图标路径

        [Sprite]
        public string face_icon_only; // 面部的图标
    }
}
