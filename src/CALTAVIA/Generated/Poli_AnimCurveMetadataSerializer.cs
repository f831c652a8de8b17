/*
 * Encodes the five curve kinds derived from AnimCurveMetadata as a one-byte null flag, an Int32
 * tag from 0 to 4, and the payload produced by the matching per-kind serializer. Read reverses the
 * same steps. The tag values on the read and write sides are paired by hand, so swapping or
 * reusing a number makes old data decode as the wrong curve kind. The explicit interface members
 * let this be used through IConfigSerializer with untyped objects.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class Poli_AnimCurveMetadataSerializer : IConfigSerializer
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
      // A non-null object of another type fails this cast with InvalidCastException, while a null
      // passes and is written as a lone false byte.
      Write(writer, (global::Anim.Config.AnimCurveMetadata) o);
    }

    public static global::Anim.Config.AnimCurveMetadata Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      global::Anim.Config.AnimCurveMetadata r = null;
      // The tag is read only after a true flag; for an AnimVector2Curve the stream holds 01, then
      // 03 00 00 00 little-endian, then the curve payload.
      var t = o.ReadInt32();
      switch (t)
      {
        case 0:
          r = AnimCameraEffectCurveSerializer.Read(o);
          break;
        case 1:
          r = AnimCustomCurveSerializer.Read(o);
          break;
        case 2:
          r = AnimFloatCurveSerializer.Read(o);
          break;
        case 3:
          r = AnimVector2CurveSerializer.Read(o);
          break;
        case 4:
          r = AnimVector3CurveSerializer.Read(o);
          break;
        default:
          throw new System.NotImplementedException("type: " + t);
      }
      return r;
    }

    public static void Write(BinaryWriter o, global::Anim.Config.AnimCurveMetadata d)
    {
      o.Write(d != null);
      if (d == null) return;
      var t = d.GetType();
      if (t == typeof(global::Anim.Config.AnimCameraEffectCurve))
      {
        o.Write(0);
        AnimCameraEffectCurveSerializer.Write(o, d as global::Anim.Config.AnimCameraEffectCurve);
      }
      else if (t == typeof(global::Anim.Config.AnimCustomCurve))
      {
        o.Write(1);
        AnimCustomCurveSerializer.Write(o, d as global::Anim.Config.AnimCustomCurve);
      }
      else if (t == typeof(global::Anim.Config.AnimFloatCurve))
      {
        o.Write(2);
        AnimFloatCurveSerializer.Write(o, d as global::Anim.Config.AnimFloatCurve);
      }
      else if (t == typeof(global::Anim.Config.AnimVector2Curve))
      {
        o.Write(3);
        AnimVector2CurveSerializer.Write(o, d as global::Anim.Config.AnimVector2Curve);
      }
      else if (t == typeof(global::Anim.Config.AnimVector3Curve))
      {
        o.Write(4);
        AnimVector3CurveSerializer.Write(o, d as global::Anim.Config.AnimVector3Curve);
      }
      else
      {
        throw new System.NotImplementedException(t.Name);
      }
    }
  }
}
