/*
 * Maps ConfHeroGrade records onto a binary stream: a presence flag followed by seventeen fields,
 * written by Write and read back by Read in the identical sequence. Scalars are raw 32-bit
 * integers, while the int arrays, cost array, attribute-pack arrays and the evolve_info string are
 * each handed to their own serializer. No field names or tags are stored, so adding or reordering
 * a field needs the same change in both methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroGradeSerializer : IConfigSerializer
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
            Write(writer, (ConfHeroGrade)o);
        }

        public static ConfHeroGrade Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroGrade t = new ConfHeroGrade();
            // Seven fields are plain Int32 values, so each present record costs 29 fixed bytes (1
            // flag + 7 × 4) plus whatever the ten array and string fields take.
            t.attr_growth_id = o.ReadInt32();
            t.attr_init_id = o.ReadInt32();
            t.attribute_skills = ArrayInt32Serializer.Read(o);
            t.cast_skills = ArrayInt32Serializer.Read(o);
            t.costs = ArrayConfCostSerializer.Read(o);
            t.evolve_info = StringSerializer.Read(o);
            t.grade = o.ReadInt32();
            // Four attribute-pack arrays and four int arrays share element types, so a misordered
            // pair would deserialize without error but land in the wrong fields.
            t.gradeAttrSetPacks = ArrayConfCommonAttrSetPackSerializer.Read(o);
            t.id = o.ReadInt32();
            t.innate_skills = ArrayInt32Serializer.Read(o);
            t.leader_skills = ArrayInt32Serializer.Read(o);
            t.need_lv = o.ReadInt32();
            t.personal_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
            t.roll_skill = o.ReadInt32();
            t.talent_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
            t.team_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
            t.ulti_skill = o.ReadInt32();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroGrade d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.attr_growth_id);
            o.Write(d.attr_init_id);
            ArrayInt32Serializer.Write(o, d.attribute_skills);
            ArrayInt32Serializer.Write(o, d.cast_skills);
            ArrayConfCostSerializer.Write(o, d.costs);
            StringSerializer.Write(o, d.evolve_info);
            o.Write(d.grade);
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.gradeAttrSetPacks);
            o.Write(d.id);
            ArrayInt32Serializer.Write(o, d.innate_skills);
            ArrayInt32Serializer.Write(o, d.leader_skills);
            o.Write(d.need_lv);
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.personal_attrs);
            o.Write(d.roll_skill);
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.talent_attrs);
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.team_attrs);
            o.Write(d.ulti_skill);
        }
    }
}
