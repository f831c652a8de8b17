/*
 * Serializes arrays of ConfHomeLandBuildingBase.ConfBuildingBenefit for two outputs: Write and
 * LuaWrite share one framing (presence flag, Int32 count, elements) and differ only in which
 * element method they call, while Read undoes Write. The interface members route untyped calls to
 * the typed static methods.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfHomeLandBuildingBase_ConfBuildingBenefitSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandBuildingBase.ConfBuildingBenefit[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfHomeLandBuildingBase_ConfBuildingBenefitSerializer.LuaWrite(o, array[i]);
            }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHomeLandBuildingBase.ConfBuildingBenefit[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfHomeLandBuildingBase.ConfBuildingBenefit[] Read(BinaryReader o)
        {
            // A false flag means Write saw null, so nothing further belongs to this array and the
            // reader stops here.
            if (!o.ReadBoolean())
            {
                return ((ConfHomeLandBuildingBase.ConfBuildingBenefit[])null);
            }
            
            ConfHomeLandBuildingBase.ConfBuildingBenefit[] @array = null;
            // A negative count read from a corrupt stream makes the array allocation throw
            // OverflowException.
            int len = o.ReadInt32();
            @array = new ConfHomeLandBuildingBase.ConfBuildingBenefit[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfHomeLandBuildingBase_ConfBuildingBenefitSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfHomeLandBuildingBase.ConfBuildingBenefit[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                // Elements go out in index order, which is the order Read fills them back in.
                ConfHomeLandBuildingBase_ConfBuildingBenefitSerializer.Write(o, array[i]);
            }
        }
    }
}
