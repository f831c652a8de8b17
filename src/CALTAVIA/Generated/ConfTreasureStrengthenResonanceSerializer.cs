/// <summary>
/// Config serializer 'ConfTreasureStrengthenResonance'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureStrengthenResonanceSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureStrengthenResonance)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureStrengthenResonance object.
        /// </summary>
        public static ConfTreasureStrengthenResonance Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureStrengthenResonance d =new ConfTreasureStrengthenResonance();
            // Same layout as the refine resonance record: attribute array first, then id, required
            // strengthen level and resonance level.
            d.attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
            d.id = o.ReadInt32();
            d.req_strengthen_level = o.ReadInt32();
            d.resonance_level = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureStrengthenResonance object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureStrengthenResonance d)
        {
            // A null record writes the false flag alone.
            o.Write(d!=null);
            if(d==null) return;
            
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.attrs);
            o.Write(d.id);
            o.Write(d.req_strengthen_level);
            o.Write(d.resonance_level);
        }
    }
}
