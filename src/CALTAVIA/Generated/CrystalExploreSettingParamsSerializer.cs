/*
 * Reads and writes crystal explore settings as a presence flag, a nested camera settings block
 * handled by its own serializer, then a boolean and a 32-bit float.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CrystalExploreSettingParamsSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CrystalExploreSettingParamsSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CrystalExploreSettingParamsSerializer.Write(writer, (CrystalExploreSettingParams)o);
        }
        public static CrystalExploreSettingParams Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            CrystalExploreSettingParams m = new CrystalExploreSettingParams();
            // The nested camera block comes first, so all of its bytes must be read back before
            // the boolean that follows.
            m.camera = CameraSettingParamsSerializer.Read(o);
            m.cast_eidolon_skill = o.ReadBoolean();
            m.eidolon_damage_factor = o.ReadSingle();
            return m;
        }
        public static void Write(BinaryWriter o, CrystalExploreSettingParams d)
        {
            o.Write(d != null);
            if (d == null) return;
            // The camera block is written before the skill flag and damage factor to match the
            // read order.
            CameraSettingParamsSerializer.Write(o, d.camera);
            o.Write(d.cast_eidolon_skill);
            o.Write(d.eidolon_damage_factor);
        }
    }
}
