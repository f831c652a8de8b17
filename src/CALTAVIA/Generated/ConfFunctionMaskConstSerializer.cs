/*
 * Converts a ConfFunctionMaskConst to and from binary: a presence flag, several arrays handled by
 * their own array serializers, and five one-byte booleans in between. Read, Write and LuaWrite all
 * share one field order. The IConfigSerializer members forward to the static Read and Write.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFunctionMaskConstSerializer : IConfigSerializer {
		
    /// <summary>
    /// Same order as Write, with each array going through the LuaWrite form of its serializer.
    /// </summary>
    public static void LuaWrite (BinaryWriter o, ConfFunctionMaskConst d) {
        o.Write(d != null);
        if (d == null)
            return;
        ArrayInt32Serializer.LuaWrite(o, d.activities);
        ArrayDailyPlayTypeSerializer.LuaWrite(o, d.dailyplaytypes);
        o.Write(d.disable_chat_report);
        o.Write(d.disable_chat_speech);
        o.Write(d.disable_eidolon_couple);
        o.Write(d.disable_roleinfo_about);
        o.Write(d.disable_summon_coin);
        ArrayModuleNameSerializer.LuaWrite(o, d.modules);
        ArrayInt32Serializer.LuaWrite(o, d.tasks);
        ArrayConfFunctionMaskConst_StageWormHoleSerializer.LuaWrite(o, d.wormholes);
    }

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
         Write(writer, (ConfFunctionMaskConst)o); 
    }

    /// <summary>
    /// After a true flag, the five booleans sit between the dailyplaytypes and modules arrays.
    /// Their position must match Write, because an array serializer handed bytes meant for a
    /// boolean would decode the wrong data.
    /// </summary>
    public static ConfFunctionMaskConst Read (BinaryReader o) {
        if (!o.ReadBoolean())
            return null;
        ConfFunctionMaskConst d = new ConfFunctionMaskConst();
        d.activities = ArrayInt32Serializer.Read(o);
        d.dailyplaytypes = ArrayDailyPlayTypeSerializer.Read(o);
        d.disable_chat_report = o.ReadBoolean();
        d.disable_chat_speech = o.ReadBoolean();
        d.disable_eidolon_couple = o.ReadBoolean();
        d.disable_roleinfo_about = o.ReadBoolean();
        d.disable_summon_coin = o.ReadBoolean();
        d.modules = ArrayModuleNameSerializer.Read(o);
        d.tasks = ArrayInt32Serializer.Read(o);
        d.wormholes = ArrayConfFunctionMaskConst_StageWormHoleSerializer.Read(o);
        return d;
    }
    /// <summary>
    /// A null record writes only the false flag, which Read turns back into null.
    /// </summary>
    public static void Write (BinaryWriter o, ConfFunctionMaskConst d) {
        o.Write(d != null);
        if (d == null)
            return;
        ArrayInt32Serializer.Write(o, d.activities);
        ArrayDailyPlayTypeSerializer.Write(o, d.dailyplaytypes);
        o.Write(d.disable_chat_report);
        o.Write(d.disable_chat_speech);
        o.Write(d.disable_eidolon_couple);
        o.Write(d.disable_roleinfo_about);
        o.Write(d.disable_summon_coin);
        ArrayModuleNameSerializer.Write(o, d.modules);
        ArrayInt32Serializer.Write(o, d.tasks);
        ArrayConfFunctionMaskConst_StageWormHoleSerializer.Write(o, d.wormholes);
    }
	}
}
