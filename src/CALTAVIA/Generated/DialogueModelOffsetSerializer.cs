/*
 * Serializes a dialogue model offset as a presence flag, a 32-bit hero id and a position offset
 * vector. Scale and the left and right y-axis angles follow as 32-bit floats.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class DialogueModelOffsetSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return DialogueModelOffsetSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            DialogueModelOffsetSerializer.Write(writer, (DialogueModelOffset)o);
        }
        public static DialogueModelOffset Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            DialogueModelOffset m = new DialogueModelOffset();
            m.heroId = o.ReadInt32();
            // The vector sits between the hero id and the floats. Its read must consume exactly
            // what FFVector3Serializer.Write produced, or the scale read will not line up.
            m.position_offset = FFVector3Serializer.Read(o);
            m.scale = o.ReadSingle();
            m.y_axis_angel_left = o.ReadSingle();
            m.y_axis_angel_right = o.ReadSingle();
            return m;
        }
        public static void Write(BinaryWriter o, DialogueModelOffset d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.heroId);
            FFVector3Serializer.Write(o, d.position_offset);
            o.Write(d.scale);
            // The left angle is written before the right, and Read assigns them in the same order.
            o.Write(d.y_axis_angel_left);
            o.Write(d.y_axis_angel_right);
        }
    }
}
