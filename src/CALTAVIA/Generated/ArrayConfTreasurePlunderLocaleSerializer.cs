/*
 * Writes ConfTreasurePlunderLocale arrays as a flag, an Int32 count and elements via
 * ConfTreasurePlunderLocaleSerializer, and reads that layout back into a new array. The static
 * methods do the work; the interface members only adapt types.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTreasurePlunderLocaleSerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                // No per-field descriptions are returned for this array type.
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTreasurePlunderLocale[])o);
        }

        public static ConfTreasurePlunderLocale[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTreasurePlunderLocale[] ret = null;
            int count0 = (int)(o.ReadInt32());
            // A zero count returns an empty array, so null and empty stay distinct after a round
            // trip.
            ret = new ConfTreasurePlunderLocale[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTreasurePlunderLocaleSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTreasurePlunderLocale[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // The length is sent before the elements so Read can size its array first.
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTreasurePlunderLocaleSerializer.Write(o, d[i]);
            }
        }
    }

}
