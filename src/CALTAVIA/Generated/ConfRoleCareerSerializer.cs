/*
 * Converts a ConfRoleCareer to and from binary and also writes it through LuaWrite for a second
 * output path. All three methods start with a presence flag and then handle the same nineteen
 * fields in the same order, mixing strings, string arrays, an int array, plain ints and the Gender
 * enum. Read mirrors Write, and LuaWrite differs from Write only in sending strings and arrays
 * through the LuaWrite methods of their serializers.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRoleCareerSerializer : IConfigSerializer
    {
        /// <summary>
        /// Ints and the enum are written with plain BinaryWriter calls exactly as in Write, so
        /// those parts of the two outputs are byte-for-byte alike; only the string and array
        /// encodings can differ, depending on the nested LuaWrite methods.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ConfRoleCareer d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.LuaWrite(o, d.carrer_icon_path);
            o.Write(d.chosen_gfx);
            ArrayStringSerializer.LuaWrite(o, d.click_actions);
            StringSerializer.LuaWrite(o, d.cloth);
            StringSerializer.LuaWrite(o, d.desc);
            ArrayInt32Serializer.LuaWrite(o, d.desc_attrs);
            // gender is stored as its underlying int here and in Write, and cast back in Read, so
            // the numbering of Gender is part of the stored format.
            o.Write((int)d.gender);
            o.Write(d.hero_id);
            o.Write(d.id);
            StringSerializer.LuaWrite(o, d.name);
            StringSerializer.LuaWrite(o, d.pose);
            StringSerializer.LuaWrite(o, d.pose_to_stand);
            StringSerializer.LuaWrite(o, d.selection);
            StringSerializer.LuaWrite(o, d.sit_to_pose);
            ArrayStringSerializer.LuaWrite(o, d.skill_actions);
            StringSerializer.LuaWrite(o, d.skill_des_bg_sprite);
            StringSerializer.LuaWrite(o, d.skill_name_bg_sprite);
            StringSerializer.LuaWrite(o, d.stand);
            StringSerializer.LuaWrite(o, d.stand_to_pose);
        }

        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleCareer)o);
        }

        public static ConfRoleCareer Read(System.IO.BinaryReader o)
        {
            // Most fields are variable-length strings, so no field after carrer_icon_path has a
            // fixed offset. A field added in the middle of Write must be added at the same
            // position here and in LuaWrite.
            if (!o.ReadBoolean()) return null;
            ConfRoleCareer FACTORY = new ConfRoleCareer();
            FACTORY.carrer_icon_path = StringSerializer.Read(o);
            FACTORY.chosen_gfx = o.ReadInt32();
            FACTORY.click_actions = ArrayStringSerializer.Read(o);
            FACTORY.cloth = StringSerializer.Read(o);
            FACTORY.desc = StringSerializer.Read(o);
            FACTORY.desc_attrs = ArrayInt32Serializer.Read(o);
            // An int with no matching Gender member still casts without error, so unknown values
            // pass through unchanged.
            FACTORY.gender = (Gender)o.ReadInt32();
            FACTORY.hero_id = o.ReadInt32();
            FACTORY.id = o.ReadInt32();
            FACTORY.name = StringSerializer.Read(o);
            FACTORY.pose = StringSerializer.Read(o);
            FACTORY.pose_to_stand = StringSerializer.Read(o);
            FACTORY.selection = StringSerializer.Read(o);
            FACTORY.sit_to_pose = StringSerializer.Read(o);
            FACTORY.skill_actions = ArrayStringSerializer.Read(o);
            FACTORY.skill_des_bg_sprite = StringSerializer.Read(o);
            FACTORY.skill_name_bg_sprite = StringSerializer.Read(o);
            FACTORY.stand = StringSerializer.Read(o);
            FACTORY.stand_to_pose = StringSerializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRoleCareer d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.carrer_icon_path);
            o.Write(d.chosen_gfx);
            ArrayStringSerializer.Write(o, d.click_actions);
            StringSerializer.Write(o, d.cloth);
            StringSerializer.Write(o, d.desc);
            ArrayInt32Serializer.Write(o, d.desc_attrs);
            o.Write((int)d.gender);
            o.Write(d.hero_id);
            o.Write(d.id);
            StringSerializer.Write(o, d.name);
            StringSerializer.Write(o, d.pose);
            StringSerializer.Write(o, d.pose_to_stand);
            StringSerializer.Write(o, d.selection);
            StringSerializer.Write(o, d.sit_to_pose);
            ArrayStringSerializer.Write(o, d.skill_actions);
            StringSerializer.Write(o, d.skill_des_bg_sprite);
            StringSerializer.Write(o, d.skill_name_bg_sprite);
            StringSerializer.Write(o, d.stand);
            StringSerializer.Write(o, d.stand_to_pose);
        }
    }
}
