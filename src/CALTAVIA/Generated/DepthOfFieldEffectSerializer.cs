/*
 * Encodes a depth-of-field effect as a presence flag, then four 32-bit floats for aperture, focal
 * distance, focal size and maximum blur size, then the use-default boolean.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class DepthOfFieldEffectSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return DepthOfFieldEffectSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            DepthOfFieldEffectSerializer.Write(writer, (Anim.Config.DepthOfFieldEffect)o);
        }
        public static Anim.Config.DepthOfFieldEffect Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Anim.Config.DepthOfFieldEffect m = new Anim.Config.DepthOfFieldEffect();
            // The four floats look alike in the stream, so their order here must mirror Write
            // exactly or values land in the wrong fields.
            m.aperture = o.ReadSingle();
            m.focalDistance = o.ReadSingle();
            m.focalSize = o.ReadSingle();
            m.maxBlurSize = o.ReadSingle();
            m.useDefault = o.ReadBoolean();
            return m;
        }
        public static void Write(BinaryWriter o, Anim.Config.DepthOfFieldEffect d)
        {
            // A non-null effect occupies 1 + 16 + 1 = 18 bytes.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.aperture);
            o.Write(d.focalDistance);
            o.Write(d.focalSize);
            o.Write(d.maxBlurSize);
            o.Write(d.useDefault);
        }
    }
}
