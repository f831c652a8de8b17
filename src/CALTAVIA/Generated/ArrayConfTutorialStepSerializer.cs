/*
 * Reads and writes ConfTutorialStep arrays: a bool for presence, an Int32 count, then each step
 * through ConfTutorialStepSerializer in index order. The IConfigSerializer members wrap the static
 * pair.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTutorialStepSerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // Throws InvalidCastException for objects that are not ConfTutorialStep arrays; null
            // is accepted.
            Write(writer, (ConfTutorialStep[])o);
        }

        public static ConfTutorialStep[] Read(BinaryReader o)
        {
            // False marks a stored null; returning before the count keeps the reader aligned.
            if(!o.ReadBoolean())
                return null;
            ConfTutorialStep[] ret = null;
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTutorialStep[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTutorialStepSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTutorialStep[] d)
        {
            // Null writes a single byte; otherwise the flag and length take five bytes and the
            // step records follow.
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTutorialStepSerializer.Write(o, d[i]);
            }
        }
    }

}
