/// <summary>
/// Config serializer 'ConfTreasurePlunderProbability'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasurePlunderProbabilitySerializer : IConfigSerializer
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
            Write(writer, (ConfTreasurePlunderProbability)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasurePlunderProbability object.
        /// </summary>
        public static ConfTreasurePlunderProbability Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasurePlunderProbability d =new ConfTreasurePlunderProbability();
            // The probabilities array is first; quality and type follow it in the same order as
            // Write.
            d.probabilities = ArrayConfTreasurePlunderProbability_ProbabilitySerializer.Read(o);
            d.quality = o.ReadInt32();
            // The enum travels as its Int32 value; any int is cast without range checking, so
            // undefined values load as-is.
            d.type = (PlunderType)o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasurePlunderProbability object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasurePlunderProbability d)
        {
            o.Write(d!=null);
            if(d==null) return;
            
            ArrayConfTreasurePlunderProbability_ProbabilitySerializer.Write(o, d.probabilities);
            o.Write(d.quality);
            // The enum is written as its underlying int to match the Int32 read.
            o.Write((int)d.type);
        }
    }
}
