/*
 * Frames arrays of ConfBountyMissionConst.Color for a binary stream, writing a bool for presence
 * and an Int32 length before handing each element to ConfBountyMissionConst_ColorSerializer. Read
 * undoes Write step for step.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfBountyMissionConst_ColorSerializer : IConfigSerializer
    {
        /// <summary>
        /// Null here means this array serializer describes no fields.
        /// </summary>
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
            // Casting here throws InvalidCastException for a non-matching object, while null flows
            // through and is written as absent.
            Write(writer, (ConfBountyMissionConst.Color[])o);
        }
    
        public static ConfBountyMissionConst.Color[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfBountyMissionConst.Color[] items = null;
            int count = o.ReadInt32();
            items = new ConfBountyMissionConst.Color[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfBountyMissionConst_ColorSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfBountyMissionConst.Color[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfBountyMissionConst_ColorSerializer.Write(o, d[i]);
            }
        }
    }
}
