/*
 * Serializes ConfHero.HeroRelationGroup, whose only field is an integer array, behind the usual
 * presence flag.
 */
namespace CALTAVIA.Generated {
  public class ConfHero_HeroRelationGroupSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHero.HeroRelationGroup)o); }
    public static ConfHero.HeroRelationGroup Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHero.HeroRelationGroup a = new ConfHero.HeroRelationGroup();
      // How the array's length and null state are encoded is left to ArrayInt32Serializer; this
      // class adds only the outer flag.
      a.hero_link_ids = ArrayInt32Serializer.Read(o);
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHero.HeroRelationGroup d) {
      o.Write(d != null);
      if (d == null) return;
      ArrayInt32Serializer.Write(o, d.hero_link_ids);
    }
  }
}
