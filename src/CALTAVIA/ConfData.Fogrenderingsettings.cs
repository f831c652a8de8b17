/*
 * Holds fog settings: an on/off switch, a color, a mode, and a density or linear start and end
 * distances.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("fogrenderingsettings")]
    public class ConfFogRenderingSettings
    {
        public bool useFog;
        public FFColor fogColor;
        public UnityFogMode fogMode;
        public float fogDensity;  		// For Exp, ExpSqre
        public float fogStartDistance;	// For Linear
        public float fogEndDistance;	// For Linear
    }
}
