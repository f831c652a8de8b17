/*
 * Turns arrays of ConfTask.Trigger_Requirement into a binary layout and back: a presence bool, an
 * Int32 count, then each element through ConfTask_Trigger_RequirementSerializer in index order.
 * The interface members forward to the static Read and Write, so both paths share that layout.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTask_Trigger_RequirementSerializer : IConfigSerializer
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
            Write(writer, (ConfTask.Trigger_Requirement[])o);
        }

        public static ConfTask.Trigger_Requirement[] Read(BinaryReader o)
        {
            // A false flag marks a null array and no count follows it, so stopping here keeps the
            // stream aligned.
            if(!o.ReadBoolean())
                return null;
            ConfTask.Trigger_Requirement[] ret = null;
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTask.Trigger_Requirement[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTask_Trigger_RequirementSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTask.Trigger_Requirement[] d)
        {
            // A null array writes only this false byte, while an empty one writes true plus a zero
            // count.
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTask_Trigger_RequirementSerializer.Write(o, d[i]);
            }
        }
    }

}
