/*
 * Describes one selectable hairstyle keyed by id: gender, model path, a diy_colors palette, and
 * back, front and standalone icons.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("rolehair")]
    public class ConfRoleHair
    {
        [ID]
        public int id;

        public Gender gender;

        public string model_path; // 头发模型资源位置

        public FFColor[] diy_colors;

        [Sprite]
        public string hair_icon_path_back; // 外观系统上的头发图标路径

        public string hair_icon_path_front; // 2D头盔身体前面的头发图标

        [Sprite]
        public string hair_icon_only; // 单独的头发图标
    }
}
