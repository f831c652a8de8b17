/*
 * Moves an int-keyed ObjectDictionary of ConfEnemyInvasion values between objects and a binary
 * stream, as a presence flag, a count and key-value pairs handled by ConfEnemyInvasionSerializer.
 * Besides the Read and Write pair used through IConfigSerializer, LuaWrite emits the same outer
 * framing but hands each value to ConfEnemyInvasionSerializer.LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEnemyInvasionSerializer : IConfigSerializer
{
    /// <summary>
    /// The flag, count and key order match Write, so this output can be parsed by Read only if
    /// ConfEnemyInvasionSerializer.LuaWrite emits what ConfEnemyInvasionSerializer.Read expects for
    /// each value.
    /// </summary>
    public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfEnemyInvasion> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEnemyInvasionSerializer.LuaWrite(o, d[k]);
        }
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEnemyInvasion>)o); }
    public static ObjectDictionary<int, ConfEnemyInvasion> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEnemyInvasion> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEnemyInvasion>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfEnemyInvasionSerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEnemyInvasion> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEnemyInvasionSerializer.Write(o, d[k]);
        }
    }
}

}
