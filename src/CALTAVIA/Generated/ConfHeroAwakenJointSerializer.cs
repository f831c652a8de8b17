/*
 * Converts ConfHeroAwakenJoint to and from binary: a presence flag, the costs array, the single
 * enhance_attr pack, id, the operation boolean as one byte, the preJointIDS int array, and
 * require_level as a 4-byte int.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroAwakenJointSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroAwakenJoint)o);
    }
    public static ConfHeroAwakenJoint Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroAwakenJoint();
        d.costs = ArrayConfCostSerializer.Read(o);
        // enhance_attr is one ConfCommonAttrSetPack, so it uses the element serializer rather than
        // the array serializer used elsewhere.
        d.enhance_attr = ConfCommonAttrSetPackSerializer.Read(o);
        d.id = o.ReadInt32();
        d.operation = o.ReadBoolean();
        d.preJointIDS = ArrayInt32Serializer.Read(o);
        d.require_level = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroAwakenJoint d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfCostSerializer.Write(o, d.costs);
        ConfCommonAttrSetPackSerializer.Write(o, d.enhance_attr);
        o.Write(d.id);
        o.Write(d.operation);
        ArrayInt32Serializer.Write(o, d.preJointIDS);
        o.Write(d.require_level);
    }
}

}
