/// <summary>
/// Config serializer 'ConfTreasureRefineResonance'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureRefineResonanceSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureRefineResonance)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureRefineResonance object.
        /// </summary>
        public static ConfTreasureRefineResonance Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureRefineResonance d =new ConfTreasureRefineResonance();
            // The attribute array is read first, then id, required refine level and resonance
            // level, all Int32 after the array.
            d.attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
            d.id = o.ReadInt32();
            d.req_refine_level = o.ReadInt32();
            d.resonance_level = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureRefineResonance object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureRefineResonance d)
        {
            // A null record writes the flag alone; otherwise field order mirrors Read.
            o.Write(d!=null);
            if(d==null) return;
            
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.attrs);
            o.Write(d.id);
            o.Write(d.req_refine_level);
            o.Write(d.resonance_level);
        }
    }
}
