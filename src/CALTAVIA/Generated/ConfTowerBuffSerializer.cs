/*
 * Serializes a tower buff as a presence flag, an array of hero feature types, then a 32-bit id and
 * a passive skill id. Read and Write keep that order, and the interface members forward to them
 * with a cast.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTowerBuffSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTowerBuff)o); }

        public static ConfTowerBuff Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTowerBuff)null;
            else
            {
                var d = new ConfTowerBuff();
                // The variable-length array comes first, so its serializer must consume exactly
                // its own bytes or the id and skill id are read from the wrong offset.
                d.fitHeroFeatureTypes = ArrayHeroFeatureTypeSerializer.Read(o);
                d.id = o.ReadInt32();
                d.passiveSkillId = o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTowerBuff d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            ArrayHeroFeatureTypeSerializer.Write(o, d.fitHeroFeatureTypes);
            o.Write(d.id);
            o.Write(d.passiveSkillId);
        }
    }
}
