/*
 * Describes one light in a UI scene: its name, cull mask, type, position, Euler angles, color and
 * intensity.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("uilight")]
    public class ConfUiLight
    {
        public string name;
        public int cull_mask;
        public int light_type;
        public FFVector3 position;
        public FFVector3 euler_angles;
        public FFColor color;
        public float intensity;
    }
}
