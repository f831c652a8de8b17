/*
 * Lists graphics effects read from XML. Each has a type and a bundle path, an optional lifetime
 * and attach bone, a uniqueness flag, and flags for main city and battle use. The file also
 * supplies an equality comparer so that GfxEffectType can key dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType(TypeName = "gfxeffects")]
    public class ConfGfxEffect
    {
        [Serializable]
        [XmlType(TypeName = "gfx")]
        public class Gfx
        {
            public GfxEffectType gfxType;
            [Bundle]
            public string path;
            [Optional]
            public float lifeTime;
            public bool unique;
            [Optional]
            public string attachBone;
            /// <summary>
            /// The initializer is the default when the element is omitted, so an effect stays
            /// enabled in both main city and battle unless the XML sets false.
            /// </summary>
            [Optional]
            public bool useInMainCity = true;
            [Optional]
            public bool useInBattle = true;
        }

        public Gfx[] gfxs;
    }

    /// <summary>
    /// GfxEffectType的EqualityComparer实现，以便用作Dictionary的Key
    /// </summary>
    public class GfxEffectTypeEqualityComparer : Singleton<GfxEffectTypeEqualityComparer>, IEqualityComparer<GfxEffectType>
    {
        public bool Equals(GfxEffectType x, GfxEffectType y)
        {
            return x == y;
        }

        /// <summary>
        /// Hashes by the enum's underlying int, which stays consistent with Equals because both
        /// compare the same values.
        /// </summary>
        public int GetHashCode(GfxEffectType obj)
        {
            return (int)obj;
        }
    }
}
