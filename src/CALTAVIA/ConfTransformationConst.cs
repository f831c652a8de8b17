/*
 * Transformation settings: an effect path tagged Bundle, life and disappear times as floats, and
 * an icon sprite name.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("transformationconst")]
     public class ConfTransformationConst
     {
          [Bundle]
          public string gfxPath; 
          public float lifeTime; 
          public float disappearTime; 
          [Sprite]
          public string iconSprite; 
     }

}
