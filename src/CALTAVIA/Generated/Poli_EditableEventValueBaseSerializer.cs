/*
 * Stores an EditableEventValueBase, or one of its four event-value subclasses, as a null flag
 * byte, an Int32 tag, and the payload written by that class's serializer. Tag 0 stands for the
 * base class itself and tags 1 to 4 for the subclasses. Read and Write carry the same pairing, so
 * a written object comes back as the same class. The IConfigSerializer members forward to the
 * static pair.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class Poli_EditableEventValueBaseSerializer : IConfigSerializer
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
      Write(writer, (global::Metadata.EditableEventValueBase) o);
    }

    public static global::Metadata.EditableEventValueBase Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      global::Metadata.EditableEventValueBase r = null;
      // Example: a StageUnitCreatedEventValue appears as 01, then 03 00 00 00, then its own
      // fields.
      var t = o.ReadInt32();
      switch (t)
      {
        case 0:
          r = EditableEventValueBaseSerializer.Read(o);
          break;
        case 1:
          r = CastSkillEventValueSerializer.Read(o);
          break;
        case 2:
          r = GadgetStateChangedEventValueSerializer.Read(o);
          break;
        case 3:
          r = StageUnitCreatedEventValueSerializer.Read(o);
          break;
        case 4:
          r = StageUnitDestroyEventValueSerializer.Read(o);
          break;
        default:
          throw new System.NotImplementedException("type: " + t);
      }
      return r;
    }

    public static void Write(BinaryWriter o, global::Metadata.EditableEventValueBase d)
    {
      o.Write(d != null);
      if (d == null) return;
      var t = d.GetType();
      if (t == typeof(global::Metadata.EditableEventValueBase))
      {
        o.Write(0);
        // No cast is needed because d already has the base type, and the exact-type test keeps
        // subclasses out of this branch.
        EditableEventValueBaseSerializer.Write(o, d);
      }
      else if (t == typeof(global::Metadata.CastSkillEventValue))
      {
        o.Write(1);
        CastSkillEventValueSerializer.Write(o, d as global::Metadata.CastSkillEventValue);
      }
      else if (t == typeof(global::Metadata.GadgetStateChangedEventValue))
      {
        o.Write(2);
        GadgetStateChangedEventValueSerializer.Write(o, d as global::Metadata.GadgetStateChangedEventValue);
      }
      else if (t == typeof(global::Metadata.StageUnitCreatedEventValue))
      {
        o.Write(3);
        StageUnitCreatedEventValueSerializer.Write(o, d as global::Metadata.StageUnitCreatedEventValue);
      }
      else if (t == typeof(global::Metadata.StageUnitDestroyEventValue))
      {
        o.Write(4);
        StageUnitDestroyEventValueSerializer.Write(o, d as global::Metadata.StageUnitDestroyEventValue);
      }
      else
      {
        // A throw here comes after the true flag has already been written to the stream.
        throw new System.NotImplementedException(t.Name);
      }
    }
  }
}
