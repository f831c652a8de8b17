/*
 * Round-trips an int-keyed ObjectDictionary of ConfExploreDefenceLoss values through a binary
 * stream. The stream holds a presence flag, a count, then keys each followed by a value encoded by
 * ConfExploreDefenceLossSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfExploreDefenceLossSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfExploreDefenceLoss>)o); }
    public static ObjectDictionary<int, ConfExploreDefenceLoss> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfExploreDefenceLoss> m = null;
        var l = o.ReadInt32();
        // The dictionary is pre-sized to the stored count, and keys are compared through the
        // shared Int32EqualityComparer instance rather than a new comparer per call.
        m = new ObjectDictionary<int, ConfExploreDefenceLoss>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfExploreDefenceLossSerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfExploreDefenceLoss> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfExploreDefenceLossSerializer.Write(o, d[k]);
        }
    }
}

}
