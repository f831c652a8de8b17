/*
 * Reads and writes a movie playback parameter as a boolean presence flag followed by its file
 * string; the interface members just delegate to the static pair.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class PlayMovieParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (Anim.Config.PlayMovieParam)o); }
        public static Anim.Config.PlayMovieParam Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Anim.Config.PlayMovieParam d = new Anim.Config.PlayMovieParam();
            d.file = StringSerializer.Read(o);
            return d;
        }
        public static void Write(BinaryWriter o, Anim.Config.PlayMovieParam d)
        {
            // A false flag with nothing after it encodes null, which Read turns back into a null
            // result.
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.file);
        }
    }
}
