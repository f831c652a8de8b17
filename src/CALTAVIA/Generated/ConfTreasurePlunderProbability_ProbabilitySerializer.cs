/// <summary>
/// Config serializer 'ConfTreasurePlunderProbability_Probability'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasurePlunderProbability_ProbabilitySerializer : IConfigSerializer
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
            Write(writer, (ConfTreasurePlunderProbability.Probability)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasurePlunderProbability_Probability object.
        /// </summary>
        public static ConfTreasurePlunderProbability.Probability Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasurePlunderProbability.Probability d =new ConfTreasurePlunderProbability.Probability();
            // All three values are scaled by 100; for example 150 as a max means 1.5. max is
            // stored before min.
            d.fight_power_max_multiply_100 = o.ReadInt32();
            d.fight_power_min_multiply_100 = o.ReadInt32();
            d.probability_multiply_100 = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasurePlunderProbability_Probability object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasurePlunderProbability.Probability d)
        {
            // A null entry costs one false byte and no ints.
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.fight_power_max_multiply_100);
            o.Write(d.fight_power_min_multiply_100);
            o.Write(d.probability_multiply_100);
        }
    }
}
