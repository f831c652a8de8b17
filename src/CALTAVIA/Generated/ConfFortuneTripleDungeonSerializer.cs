/*
 * Converts a ConfFortuneTripleDungeon to and from binary: a presence flag, then ints, strings, two
 * enums stored as ints, a duration in whole seconds and a nested dungeon array, all in one fixed
 * order. Read must take fields in exactly the order Write emits them. LuaWrite uses the same order
 * but calls the LuaWrite variants of the nested helpers.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneTripleDungeonSerializer : IConfigSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneTripleDungeon d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        StringSerializer.LuaWrite(o, d.background_texture);
        o.Write(d.challenge_count);
        o.Write(d.closeness_id);
        StringSerializer.LuaWrite(o, d.icon);
        o.Write(d.id);
        o.Write((int)d.listType);
        StringSerializer.LuaWrite(o, d.name);
        StringSerializer.LuaWrite(o, d.name_sprite);
        o.Write(d.progress_protect_duration.Ticks / 10000000);
        ArrayConfTripleDungeonSerializer.LuaWrite(o, d.tripledungeons);
        o.Write((int)d.type);
        o.Write(d.unlock_require_progress);
    }

    /// <summary>
    /// Returns null rather than an empty array, so callers of Fields must handle null.
    /// </summary>
    public ConfigFieldInfo[] Fields { 
        get { 
return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
         return Read(reader); 
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
         Write(writer, (ConfFortuneTripleDungeon)o); 
    }

    public static ConfFortuneTripleDungeon Read (BinaryReader o) {
        if (!o.ReadBoolean())
            return null;
        ConfFortuneTripleDungeon d = new ConfFortuneTripleDungeon();
        d.activity_id = o.ReadInt32();
        d.background_texture = StringSerializer.Read(o);
        d.challenge_count = o.ReadInt32();
        d.closeness_id = o.ReadInt32();
        d.icon = StringSerializer.Read(o);
        d.id = o.ReadInt32();
        // The cast accepts any int, including values with no named UIListType member.
        d.listType = (ConfFortuneTripleDungeon.UIListType)o.ReadInt32();
        d.name = StringSerializer.Read(o);
        d.name_sprite = StringSerializer.Read(o);
        // Seconds from the stream become ticks, so sub-second parts are lost on a round trip: a
        // 1.5 s duration is written as 1 and reads back as 10,000,000 ticks.
        d.progress_protect_duration = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
        d.tripledungeons = ArrayConfTripleDungeonSerializer.Read(o);
        d.type = (ConfFortuneTripleDungeon.TripleDungeonType)o.ReadInt32();
        d.unlock_require_progress = o.ReadInt32();
        return d;
    }
    public static void Write (BinaryWriter o, ConfFortuneTripleDungeon d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        StringSerializer.Write(o, d.background_texture);
        o.Write(d.challenge_count);
        o.Write(d.closeness_id);
        StringSerializer.Write(o, d.icon);
        o.Write(d.id);
        o.Write((int)d.listType);
        StringSerializer.Write(o, d.name);
        StringSerializer.Write(o, d.name_sprite);
        // Writes whole seconds, matching the multiplication in Read.
        o.Write(d.progress_protect_duration.Ticks / 10000000);
        ArrayConfTripleDungeonSerializer.Write(o, d.tripledungeons);
        o.Write((int)d.type);
        o.Write(d.unlock_require_progress);
    }
	}
}
