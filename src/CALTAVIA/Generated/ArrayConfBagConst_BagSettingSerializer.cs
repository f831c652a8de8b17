/*
 * Serializes arrays of ConfBagConst.BagSetting. Write emits a bool for non-null, the length as
 * Int32, then each element via ConfBagConst_BagSettingSerializer, and Read mirrors those steps.
 * The explicit interface methods let callers use the untyped IConfigSerializer entry points.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfBagConst_BagSettingSerializer : IConfigSerializer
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
            // The cast throws InvalidCastException if o is some other type; a null o passes
            // through and is written as a false flag.
            Write(writer, (ConfBagConst.BagSetting[])o);
        }
    
        public static ConfBagConst.BagSetting[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfBagConst.BagSetting[] items = null;
            int count = o.ReadInt32();
            items = new ConfBagConst.BagSetting[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfBagConst_BagSettingSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfBagConst.BagSetting[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfBagConst_BagSettingSerializer.Write(o, d[i]);
            }
        }
    }
}
