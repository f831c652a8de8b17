/*
 * Serializes a ConfTestHero record to a binary stream and back. After a presence flag come integer
 * arrays, a hero-test attribute array and plain integers, in alphabetical field order. The array
 * framing lives in ArrayInt32Serializer and ArrayHeroTestAttributeSerializer. Read must consume
 * the fields in exactly Write's order.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTestHeroSerializer : IConfigSerializer
  {

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTestHero) o);
  
    public static ConfTestHero Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTestHero d = new ConfTestHero();
      d.additionSkillIds = ArrayInt32Serializer.Read(o);
      d.attrs = ArrayHeroTestAttributeSerializer.Read(o);
      d.captainLevel = o.ReadInt32();
      d.grade = o.ReadInt32();
      d.heroId = o.ReadInt32();
      d.id = o.ReadInt32();
      d.level = o.ReadInt32();
      // skillLevels uses the same Int32 array helper as additionSkillIds, so both arrays share one
      // encoding.
      d.skillLevels = ArrayInt32Serializer.Read(o);
      d.upStar = o.ReadInt32();
      return d;
    }

    public static void Write(BinaryWriter o, ConfTestHero d)
    {
      o.Write(d != null);
      if (d == null) return;
      ArrayInt32Serializer.Write(o, d.additionSkillIds);
      ArrayHeroTestAttributeSerializer.Write(o, d.attrs);
      o.Write(d.captainLevel);
      o.Write(d.grade);
      o.Write(d.heroId);
      o.Write(d.id);
      o.Write(d.level);
      ArrayInt32Serializer.Write(o, d.skillLevels);
      o.Write(d.upStar);
    }
  }
}
