/*
 * Writes a sound playback parameter as a presence flag, a 32-bit id and a sound string, and reads
 * them back in that exact order into a new instance.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class PlaySoundParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (Anim.Config.PlaySoundParam)o); }
        public static Anim.Config.PlaySoundParam Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Anim.Config.PlaySoundParam d = new Anim.Config.PlaySoundParam();
            d.id = o.ReadInt32();
            d.sound = StringSerializer.Read(o);
            return d;
        }
        public static void Write(BinaryWriter o, Anim.Config.PlaySoundParam d)
        {
            o.Write(d != null);
            if (d == null) return;
            // BinaryWriter writes the id as four little-endian bytes, which ReadInt32 in Read
            // reverses.
            o.Write(d.id);
            StringSerializer.Write(o, d.sound);
        }
    }
}
