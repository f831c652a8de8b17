/*
 * Serializes ConfHeroFashionStrengthen records: a presence byte, then the costs array, the integer
 * id and two attribute-pack arrays. The static Write and Read mirror each other exactly, and the
 * interface members just delegate to them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroFashionStrengthenSerializer : IConfigSerializer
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
            Write(writer, (ConfHeroFashionStrengthen)o);
        }

        public static ConfHeroFashionStrengthen Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroFashionStrengthen t = new ConfHeroFashionStrengthen();
            t.costs = ArrayConfCostSerializer.Read(o);
            t.id = o.ReadInt32();
            // personal_attrs and talent_attrs share one element type, so swapping their order here
            // or in Write would raise no error but would silently exchange the two lists.
            t.personal_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
            t.talent_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroFashionStrengthen d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfCostSerializer.Write(o, d.costs);
            o.Write(d.id);
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.personal_attrs);
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.talent_attrs);
        }
    }
}
