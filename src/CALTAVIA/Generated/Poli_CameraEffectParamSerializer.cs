/*
 * Handles the polymorphic CameraEffectParam field by writing a null flag, then an Int32 tag
 * between 0 and 5 that names the effect class, then handing the rest of the stream to that class's
 * serializer. Reading consumes the same three parts in the same order, so the tag-to-class pairs
 * must match in both methods. Six effect classes are known, and the base class itself has no tag,
 * so writing a bare CameraEffectParam throws.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class Poli_CameraEffectParamSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields
    {
      get
      {
        return null;
      }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
      return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
      Write(writer, (global::Anim.Config.CameraEffectParam) o);
    }

    public static global::Anim.Config.CameraEffectParam Read(BinaryReader o)
    {
      // When the flag is false nothing else is read, so the next field begins at the very next
      // byte.
      if (!o.ReadBoolean()) return null;
      global::Anim.Config.CameraEffectParam r = null;
      var t = o.ReadInt32();
      switch (t)
      {
        case 0:
          r = BloomEffectSerializer.Read(o);
          break;
        case 1:
          r = ColorCorrectionEffectSerializer.Read(o);
          break;
        case 2:
          r = DepthOfFieldEffectSerializer.Read(o);
          break;
        case 3:
          r = FloatValueEffectSerializer.Read(o);
          break;
        case 4:
          r = RadialBlurEffectSerializer.Read(o);
          break;
        case 5:
          r = ScreenInOutEffectSerializer.Read(o);
          break;
        default:
          throw new System.NotImplementedException("type: " + t);
      }
      return r;
    }

    public static void Write(BinaryWriter o, global::Anim.Config.CameraEffectParam d)
    {
      o.Write(d != null);
      if (d == null) return;
      // Only the exact runtime type is matched; a DepthOfFieldEffect, for example, is written as
      // 01, then 02 00 00 00, then its payload.
      var t = d.GetType();
      if (t == typeof(global::Anim.Config.BloomEffect))
      {
        o.Write(0);
        BloomEffectSerializer.Write(o, d as global::Anim.Config.BloomEffect);
      }
      else if (t == typeof(global::Anim.Config.ColorCorrectionEffect))
      {
        o.Write(1);
        ColorCorrectionEffectSerializer.Write(o, d as global::Anim.Config.ColorCorrectionEffect);
      }
      else if (t == typeof(global::Anim.Config.DepthOfFieldEffect))
      {
        o.Write(2);
        DepthOfFieldEffectSerializer.Write(o, d as global::Anim.Config.DepthOfFieldEffect);
      }
      else if (t == typeof(global::Anim.Config.FloatValueEffect))
      {
        o.Write(3);
        FloatValueEffectSerializer.Write(o, d as global::Anim.Config.FloatValueEffect);
      }
      else if (t == typeof(global::Anim.Config.RadialBlurEffect))
      {
        o.Write(4);
        RadialBlurEffectSerializer.Write(o, d as global::Anim.Config.RadialBlurEffect);
      }
      else if (t == typeof(global::Anim.Config.ScreenInOutEffect))
      {
        o.Write(5);
        ScreenInOutEffectSerializer.Write(o, d as global::Anim.Config.ScreenInOutEffect);
      }
      else
      {
        // Reached by any runtime type not listed above, including the base class.
        throw new System.NotImplementedException(t.Name);
      }
    }
  }
}
