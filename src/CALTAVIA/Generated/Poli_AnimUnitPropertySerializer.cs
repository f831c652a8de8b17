/*
 * Serializes AnimUnitProperty values, including instances of the base class itself, as a presence
 * flag, an Int32 tag and the payload of the matching serializer. Tag 0 is the base class and tags
 * 1 to 3 are its three subclasses, and Read and Write must keep the same mapping. Because the type
 * test is an exact match, a base instance and a subclass instance never share a tag.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class Poli_AnimUnitPropertySerializer : IConfigSerializer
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
      Write(writer, (global::Anim.Config.AnimUnitProperty) o);
    }

    public static global::Anim.Config.AnimUnitProperty Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      global::Anim.Config.AnimUnitProperty r = null;
      var t = o.ReadInt32();
      switch (t)
      {
        case 0:
          r = AnimUnitPropertySerializer.Read(o);
          break;
        case 1:
          r = AnimCameraPropertySerializer.Read(o);
          break;
        case 2:
          r = AnimLightPropertySerializer.Read(o);
          break;
        case 3:
          r = AnimTransformPropertySerializer.Read(o);
          break;
        default:
          throw new System.NotImplementedException("type: " + t);
      }
      return r;
    }

    public static void Write(BinaryWriter o, global::Anim.Config.AnimUnitProperty d)
    {
      o.Write(d != null);
      if (d == null) return;
      var t = d.GetType();
      if (t == typeof(global::Anim.Config.AnimUnitProperty))
      {
        o.Write(0);
        // d is passed without a cast because it already has the base type, and the exact check
        // above has ruled out the subclasses.
        AnimUnitPropertySerializer.Write(o, d);
      }
      else if (t == typeof(global::Anim.Config.AnimCameraProperty))
      {
        o.Write(1);
        AnimCameraPropertySerializer.Write(o, d as global::Anim.Config.AnimCameraProperty);
      }
      else if (t == typeof(global::Anim.Config.AnimLightProperty))
      {
        o.Write(2);
        AnimLightPropertySerializer.Write(o, d as global::Anim.Config.AnimLightProperty);
      }
      else if (t == typeof(global::Anim.Config.AnimTransformProperty))
      {
        o.Write(3);
        AnimTransformPropertySerializer.Write(o, d as global::Anim.Config.AnimTransformProperty);
      }
      else
      {
        // Any other subclass of AnimUnitProperty reaches here, and the exception message carries
        // only its short type name.
        throw new System.NotImplementedException(t.Name);
      }
    }
  }
}
