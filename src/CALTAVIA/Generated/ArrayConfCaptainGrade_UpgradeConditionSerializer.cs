/*
 * Round-trips ConfCaptainGrade.UpgradeCondition arrays through binary: a presence bool, an Int32
 * count, then each element through ConfCaptainGrade_UpgradeConditionSerializer. Any change to this
 * prefix must be made in both Read and Write, since each expects the other's layout.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfCaptainGrade_UpgradeConditionSerializer : IConfigSerializer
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
            Write(writer, (ConfCaptainGrade.UpgradeCondition[])o);
        }
    
        public static ConfCaptainGrade.UpgradeCondition[] Read( BinaryReader o)
        {
            // False means the writer saw a null array, so no count follows and null is returned
            // without reading further from the stream.
            if(!o.ReadBoolean()) return null;
            ConfCaptainGrade.UpgradeCondition[] items = null;
            int count = o.ReadInt32();
            items = new ConfCaptainGrade.UpgradeCondition[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfCaptainGrade_UpgradeConditionSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfCaptainGrade.UpgradeCondition[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfCaptainGrade_UpgradeConditionSerializer.Write(o, d[i]);
            }
        }
    }
}
