/*
 * Converts a data source to and from bytes as a presence flag, a 32-bit title and a ranking type
 * stored as its integer value. LuaWrite emits exactly the same bytes as Write.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class DataSourceSerializer : IConfigSerializer
    {
        /// <summary>
        /// This has the same layout as Write, so Read can read either writer's output.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, DataSource d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.title);
            o.Write((int)d.type);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return DataSourceSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            DataSourceSerializer.Write(writer, (DataSource)o);
        }
        public static DataSource Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            DataSource m = new DataSource();
            m.title = o.ReadInt32();
            // The integer is cast to RankingType without validation.
            m.type = (RankingType)o.ReadInt32();
            return m;
        }
        public static void Write(BinaryWriter o, DataSource d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.title);
            o.Write((int)d.type);
        }
    }
}
