/*
 * Handles ConfChargePromotion.Promotion arrays in a binary stream with a presence bool, an Int32
 * count and per-element records from ConfChargePromotion_PromotionSerializer. The static pair
 * carries the logic, and the IConfigSerializer members only box or cast.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfChargePromotion_PromotionSerializer : IConfigSerializer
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
            Write(writer, (ConfChargePromotion.Promotion[])o);
        }
    
        public static ConfChargePromotion.Promotion[] Read( BinaryReader o)
        {
            // Stops after the single flag byte when the array was null, leaving the reader at the
            // next value.
            if(!o.ReadBoolean()) return null;
            ConfChargePromotion.Promotion[] items = null;
            int count = o.ReadInt32();
            items = new ConfChargePromotion.Promotion[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfChargePromotion_PromotionSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfChargePromotion.Promotion[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfChargePromotion_PromotionSerializer.Write(o, d[i]);
            }
        }
    }
}
