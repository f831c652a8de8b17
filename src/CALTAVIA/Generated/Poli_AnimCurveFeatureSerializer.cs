/*
 * Reads and writes an AnimCurveFeature of one of three concrete kinds as a presence byte, then an
 * Int32 tag that picks the kind, then that kind's own payload from its dedicated serializer. Read
 * and Write must agree on tag numbers 0 to 2, so stored data depends on them staying fixed. The
 * interface members only forward to the static methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class Poli_AnimCurveFeatureSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields
    {
      get
      {
        // No per-field table is given, since the content depends on the tag read at run time.
        return null;
      }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
      return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
      Write(writer, (global::Anim.Config.AnimCurveFeature) o);
    }

    public static global::Anim.Config.AnimCurveFeature Read(BinaryReader o)
    {
      // A false flag means a null was written, and no tag follows it.
      if (!o.ReadBoolean()) return null;
      global::Anim.Config.AnimCurveFeature r = null;
      var t = o.ReadInt32();
      switch (t)
      {
        case 0:
          r = AnimCurveFemalePositionFeatureSerializer.Read(o);
          break;
        case 1:
          r = AnimCurveRoundFeatureSerializer.Read(o);
          break;
        case 2:
          r = AnimCurveSpeedFeatureSerializer.Read(o);
          break;
        default:
          // An unknown tag throws, since no payload length is stored that would let the reader
          // skip it.
          throw new System.NotImplementedException("type: " + t);
      }
      return r;
    }

    public static void Write(BinaryWriter o, global::Anim.Config.AnimCurveFeature d)
    {
      o.Write(d != null);
      if (d == null) return;
      // Types are compared exactly, so a subclass of one of these three types falls through to the
      // throw.
      var t = d.GetType();
      if (t == typeof(global::Anim.Config.AnimCurveFemalePositionFeature))
      {
        o.Write(0);
        AnimCurveFemalePositionFeatureSerializer.Write(o, d as global::Anim.Config.AnimCurveFemalePositionFeature);
      }
      else if (t == typeof(global::Anim.Config.AnimCurveRoundFeature))
      {
        o.Write(1);
        AnimCurveRoundFeatureSerializer.Write(o, d as global::Anim.Config.AnimCurveRoundFeature);
      }
      else if (t == typeof(global::Anim.Config.AnimCurveSpeedFeature))
      {
        o.Write(2);
        AnimCurveSpeedFeatureSerializer.Write(o, d as global::Anim.Config.AnimCurveSpeedFeature);
      }
      else
      {
        throw new System.NotImplementedException(t.Name);
      }
    }
  }
}
