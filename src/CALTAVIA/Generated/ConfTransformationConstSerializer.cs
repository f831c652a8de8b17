/// <summary>
/// Config serializer 'ConfTransformationConst'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTransformationConstSerializer : IConfigSerializer
    {
        /// <summary>
        /// Get the fields information of the configuration.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTransformationConst)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTransformationConst object.
        /// </summary>
        public static ConfTransformationConst Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTransformationConst d =new ConfTransformationConst();
            // Both times are four-byte floats; the two strings sit between them, so the string
            // serializer must consume exactly what it wrote for lifeTime to line up.
            d.disappearTime = o.ReadSingle();
            d.gfxPath = StringSerializer.Read(o);
            d.iconSprite = StringSerializer.Read(o);
            d.lifeTime = o.ReadSingle();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTransformationConst object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTransformationConst d)
        {
            o.Write(d!=null);
            if(d==null) return;
            
            // Write order disappearTime, gfxPath, iconSprite, lifeTime mirrors Read and must not
            // be changed on one side alone.
            o.Write(d.disappearTime);
            StringSerializer.Write(o, d.gfxPath);
            StringSerializer.Write(o, d.iconSprite);
            o.Write(d.lifeTime);
        }
    }
}
