/*
 * Serializes arrays of the nested ConfTutorial.ConfTutorialPrecondition type as a presence bool,
 * an Int32 count and one ConfTutorial_ConfTutorialPreconditionSerializer record per element, and
 * parses that layout back into a new array. The interface methods cast and forward to the static
 * Read and Write.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTutorial_ConfTutorialPreconditionSerializer : IConfigSerializer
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
            Write(writer, (ConfTutorial.ConfTutorialPrecondition[])o);
        }

        public static ConfTutorial.ConfTutorialPrecondition[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTutorial.ConfTutorialPrecondition[] ret = null;
            int count0 = (int)(o.ReadInt32());
            // A zero count gives an empty array; a negative count throws OverflowException.
            ret = new ConfTutorial.ConfTutorialPrecondition[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTutorial_ConfTutorialPreconditionSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTutorial.ConfTutorialPrecondition[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // Example: two preconditions write true, the Int32 2, then both records in order.
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTutorial_ConfTutorialPreconditionSerializer.Write(o, d[i]);
            }
        }
    }

}
