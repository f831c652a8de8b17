/*
 * Converts a nullable list of UnitType values to and from a binary stream. The stream holds a
 * presence flag and an Int32 count, then each value stored as a plain Int32 instead of going
 * through a nested serializer. Read and Write share this layout, and the interface members forward
 * to them.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListUnitTypeSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<Unique.StageUnits.UnitType>)o); }
        public static List<Unique.StageUnits.UnitType> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<Unique.StageUnits.UnitType> v = null;
            int n = o.ReadInt32();
            v = new List<Unique.StageUnits.UnitType>(n);
            for (int i = 0; i < n; ++i)
            {
                Unique.StageUnits.UnitType vv;
                // Casting an int to an enum does not check that the value is defined, so any
                // stored number comes back as a UnitType.
                vv = (Unique.StageUnits.UnitType)o.ReadInt32();
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<Unique.StageUnits.UnitType> d)
        {
            o.Write(d != null);

            if (d == null) return;

            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                // Each value takes four bytes; for example, two elements give one flag byte plus a
                // four-byte count plus eight bytes, 13 bytes in all.
                o.Write((int)d[i]);
            }
        }
    }
}
