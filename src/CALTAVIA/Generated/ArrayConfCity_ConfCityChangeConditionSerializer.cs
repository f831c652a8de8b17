/*
 * Converts ConfCity.ConfCityChangeCondition arrays to and from binary as a non-null flag, an Int32
 * length and each element through ConfCity_ConfCityChangeConditionSerializer. Read and Write must
 * stay in step, since the flag and count are the only framing around the elements.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfCity_ConfCityChangeConditionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfCity.ConfCityChangeCondition[])o);
        }
    
        public static ConfCity.ConfCityChangeCondition[] Read( BinaryReader o)
        {
            // A false flag ends the read at once and yields null.
            if(!o.ReadBoolean()) return null;
            ConfCity.ConfCityChangeCondition[] items = null;
            int count = o.ReadInt32();
            items = new ConfCity.ConfCityChangeCondition[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfCity_ConfCityChangeConditionSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfCity.ConfCityChangeCondition[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfCity_ConfCityChangeConditionSerializer.Write(o, d[i]);
            }
        }
    }
}
