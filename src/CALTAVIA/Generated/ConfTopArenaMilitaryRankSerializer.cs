/*
 * Converts a ConfTopArenaMilitaryRank between objects and a binary stream, and also writes it for
 * the Lua side. After a presence flag the fields follow in alphabetical order. Strings go through
 * StringSerializer, rank lists through ArrayInt32Serializer and hideTeam through
 * ArrayBooleanSerializer, alongside three plain integers. Read and Write share this order exactly,
 * and LuaWrite follows it too but uses each helper's LuaWrite form.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTopArenaMilitaryRankSerializer : IConfigSerializer
  {
    /// <summary>
    /// Keeps Write's order. A field added to the record has to go in at the same alphabetical
    /// position in all three methods, or the layouts drift apart.
    /// </summary>
    public static void LuaWrite(BinaryWriter o, ConfTopArenaMilitaryRank d)
    {
      o.Write(d != null);
      if (d == null) return;
        StringSerializer.LuaWrite(o, d.badageIconPath);
        StringSerializer.LuaWrite(o, d.baseiconPath);
        ArrayInt32Serializer.LuaWrite(o, d.canAtckDisMltryRanks);
        o.Write(d.displayMltryRank);
        StringSerializer.LuaWrite(o, d.displayMltryRankDesc);
        ArrayBooleanSerializer.LuaWrite(o, d.hideTeam);
        o.Write(d.militrayRank);
        StringSerializer.LuaWrite(o, d.name);
        StringSerializer.LuaWrite(o, d.nameAdornmentColor);
        StringSerializer.LuaWrite(o, d.nameLiningColor);
        ArrayInt32Serializer.LuaWrite(o, d.noSwapMltryRanks);
        o.Write(d.rankThreshold);
        ArrayInt32Serializer.LuaWrite(o, d.revenues);
    }

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTopArenaMilitaryRank) o);
  
    public static ConfTopArenaMilitaryRank Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTopArenaMilitaryRank d = new ConfTopArenaMilitaryRank();
      d.badageIconPath = StringSerializer.Read(o);
      d.baseiconPath = StringSerializer.Read(o);
      d.canAtckDisMltryRanks = ArrayInt32Serializer.Read(o);
      d.displayMltryRank = o.ReadInt32();
      d.displayMltryRankDesc = StringSerializer.Read(o);
      // hideTeam is an array of Booleans with its own helper, unlike the Int32 rank arrays around
      // it.
      d.hideTeam = ArrayBooleanSerializer.Read(o);
      d.militrayRank = o.ReadInt32();
      d.name = StringSerializer.Read(o);
      d.nameAdornmentColor = StringSerializer.Read(o);
      d.nameLiningColor = StringSerializer.Read(o);
      d.noSwapMltryRanks = ArrayInt32Serializer.Read(o);
      // rankThreshold sits between the Int32 arrays. Read returns only after revenues, the last
      // field, has been consumed.
      d.rankThreshold = o.ReadInt32();
      d.revenues = ArrayInt32Serializer.Read(o);
      return d;
    }

    public static void Write(BinaryWriter o, ConfTopArenaMilitaryRank d)
    {
      // A null record writes only the false flag, which Read turns back into null.
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.Write(o, d.badageIconPath);
      StringSerializer.Write(o, d.baseiconPath);
      ArrayInt32Serializer.Write(o, d.canAtckDisMltryRanks);
      o.Write(d.displayMltryRank);
      StringSerializer.Write(o, d.displayMltryRankDesc);
      ArrayBooleanSerializer.Write(o, d.hideTeam);
      o.Write(d.militrayRank);
      StringSerializer.Write(o, d.name);
      StringSerializer.Write(o, d.nameAdornmentColor);
      StringSerializer.Write(o, d.nameLiningColor);
      ArrayInt32Serializer.Write(o, d.noSwapMltryRanks);
      o.Write(d.rankThreshold);
      ArrayInt32Serializer.Write(o, d.revenues);
    }
  }
}
