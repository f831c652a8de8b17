/*
 * Reads and writes dialogue content as a presence flag followed by a condition id and a dialogue
 * id, both 32-bit integers in that fixed order.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class DialogueContentSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return DialogueContentSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            DialogueContentSerializer.Write(writer, (DialogueContent)o);
        }
        public static DialogueContent Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            DialogueContent m = new DialogueContent();
            // The condition id precedes the dialogue id here and in Write, and both sides must
            // change together.
            m.condition_id = o.ReadInt32();
            m.dialogue_id = o.ReadInt32();
            return m;
        }
        public static void Write(BinaryWriter o, DialogueContent d)
        {
            // Null is encoded as one false byte with no ids.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.condition_id);
            o.Write(d.dialogue_id);
        }
    }
}
