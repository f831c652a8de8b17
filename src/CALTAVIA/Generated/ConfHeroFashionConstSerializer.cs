/*
 * Serializes ConfHeroFashionConst, whose only field is reborn_cost, as a presence flag followed by
 * one ConfCost through ConfCostSerializer.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroFashionConstSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroFashionConst)o);
    }
    public static ConfHeroFashionConst Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroFashionConst();
        // reborn_cost is a single cost, not an array, so ConfCostSerializer handles it directly
        // and any null in it is left to that serializer.
        d.reborn_cost = ConfCostSerializer.Read(o);
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroFashionConst d) {
        o.Write(d != null);
        if (d == null) return;
        ConfCostSerializer.Write(o, d.reborn_cost);
    }
}

}
