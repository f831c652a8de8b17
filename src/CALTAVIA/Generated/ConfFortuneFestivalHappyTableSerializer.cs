/*
 * Writes a festival happy table for Lua: a presence flag, activity id, id, record ids, the two
 * relative times as whole seconds, the tab names and the table name.
 */
using System;
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneFestivalHappyTableSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFestivalHappyTable d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            o.Write(d.id);
            ArrayInt32Serializer.LuaWrite(o, d.records);
            // Ticks is divided by TicksPerSecond with integer division, which writes a 64-bit
            // seconds count; for example 25,000,000 ticks becomes 2, dropping the fraction.
            o.Write(d.relative_end_time.Ticks / TimeSpan.TicksPerSecond);
            o.Write(d.relative_start_time.Ticks / TimeSpan.TicksPerSecond);
            ArrayStringSerializer.LuaWrite(o, d.tab_names);
            StringSerializer.LuaWrite(o, d.table_name);
        }
    }
}
