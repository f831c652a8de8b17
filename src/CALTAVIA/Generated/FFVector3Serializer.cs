/*
 * Serializes an FFVector3 as three raw 32-bit floats in x, y, z order, 12 bytes per record with no
 * presence flag.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    
    
    public class FFVector3Serializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FFVector3)(o)));
        }
        
        public static FFVector3 Read(BinaryReader o) {
            // GadgetMetadataSerializer embeds two of these, orientation and position, with no flag
            // in front of either.
            return new FFVector3() {
                x = o.ReadSingle(),
                y = o.ReadSingle(),
                z = o.ReadSingle(),
            };
        }
        
        public static void Write(BinaryWriter o, FFVector3 d) {
            o.Write(d.x);
            o.Write(d.y);
            o.Write(d.z);
        }
        
        /// <summary>
        /// Writes the same 12-byte layout as Write, so output from either method can be read back
        /// with Read.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, FFVector3 d) {
            o.Write(d.x);
            o.Write(d.y);
            o.Write(d.z);
        }
    }
}
