/*
 * Converts the role-wide constants in ConfRoleConst to and from binary, along with the
 * ConfEverydayNotification entries held in its everyday_notifications array. Each record starts
 * with a presence flag and then lists its fields in a fixed order. The outer record mixes 32-bit
 * ints, 32-bit floats and strings, and the notification array goes through
 * ArrayConfRoleConst_ConfEverydayNotificationSerializer. Read and Write must list the same fields
 * in the same order with the same widths.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRoleConstSerializer : IConfigSerializer
    {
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
            Write(writer, (ConfRoleConst)o);
        }

        public static ConfRoleConst Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfRoleConst FACTORY = new ConfRoleConst();
            // The first four fields take a fixed 16 bytes after the flag: 4 bytes each for
            // activity_point_max, the float auto_path_find_effective_distance and the next two
            // ints. Everything from everyday_notifications on depends on that array's length.
            FACTORY.activity_point_max = o.ReadInt32();
            FACTORY.auto_path_find_effective_distance = o.ReadSingle();
            FACTORY.bounty_mission_default_num = o.ReadInt32();
            FACTORY.bounty_mission_retain_star_level = o.ReadInt32();
            FACTORY.everyday_notifications = ArrayConfRoleConst_ConfEverydayNotificationSerializer.Read(o);
            FACTORY.exp_per_hero_point = o.ReadInt32();
            FACTORY.free_refresh_bounty_mission_max_count = o.ReadInt32();
            // Read names the width and kind of each value, while Write picks its BinaryWriter
            // overload from the field's declared type. If a field such as this one changed between
            // int and float, both sides would still use 4 bytes, but Read would misinterpret the
            // bits unless it were changed too.
            FACTORY.gadget_interact_effective_distance = o.ReadInt32();
            FACTORY.magic_stone_slot_init_num = o.ReadInt32();
            FACTORY.max_level = o.ReadInt32();
            FACTORY.max_name_half_length = o.ReadInt32();
            FACTORY.max_rage = o.ReadInt32();
            FACTORY.min_name_half_length = o.ReadInt32();
            // The five notification strings are read back to back through StringSerializer, so
            // their order must match Write's and cannot be rearranged on one side alone.
            FACTORY.notification_android_title = StringSerializer.Read(o);
            FACTORY.notification_ios_action = StringSerializer.Read(o);
            FACTORY.notification_skill_point_full_recover = StringSerializer.Read(o);
            FACTORY.notification_sp_full_recover = StringSerializer.Read(o);
            FACTORY.notification_st_full_recover = StringSerializer.Read(o);
            FACTORY.npc_chat_effective_distance = o.ReadSingle();
            FACTORY.skill_point_max = o.ReadInt32();
            FACTORY.skill_point_recover_elapse = o.ReadInt32();
            // The last two values are 32-bit floats read after the int skill_point_recover_elapse.
            // Confusing ReadSingle and ReadInt32 here would keep the stream aligned but corrupt
            // the values.
            FACTORY.spirit_recover_elapse = o.ReadSingle();
            FACTORY.stamina_recover_elapse = o.ReadSingle();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRoleConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_point_max);
            o.Write(d.auto_path_find_effective_distance);
            o.Write(d.bounty_mission_default_num);
            o.Write(d.bounty_mission_retain_star_level);
            ArrayConfRoleConst_ConfEverydayNotificationSerializer.Write(o, d.everyday_notifications);
            o.Write(d.exp_per_hero_point);
            o.Write(d.free_refresh_bounty_mission_max_count);
            o.Write(d.gadget_interact_effective_distance);
            o.Write(d.magic_stone_slot_init_num);
            o.Write(d.max_level);
            o.Write(d.max_name_half_length);
            o.Write(d.max_rage);
            o.Write(d.min_name_half_length);
            StringSerializer.Write(o, d.notification_android_title);
            StringSerializer.Write(o, d.notification_ios_action);
            StringSerializer.Write(o, d.notification_skill_point_full_recover);
            StringSerializer.Write(o, d.notification_sp_full_recover);
            StringSerializer.Write(o, d.notification_st_full_recover);
            o.Write(d.npc_chat_effective_distance);
            o.Write(d.skill_point_max);
            o.Write(d.skill_point_recover_elapse);
            o.Write(d.spirit_recover_elapse);
            o.Write(d.stamina_recover_elapse);
        }
    }

    public class ConfRoleConst_ConfEverydayNotificationSerializer : IConfigSerializer
    {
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
            Write(writer, (ConfRoleConst.ConfEverydayNotification)o);
        }

        public static ConfRoleConst.ConfEverydayNotification Read(System.IO.BinaryReader o)
        {
            // A notification is a presence flag followed by two strings, content and then time; a
            // null entry is stored as one false byte and read back as null.
            if (!o.ReadBoolean()) return null;
            ConfRoleConst.ConfEverydayNotification FACTORY = new ConfRoleConst.ConfEverydayNotification();
            FACTORY.content = StringSerializer.Read(o);
            FACTORY.time = StringSerializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRoleConst.ConfEverydayNotification d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.content);
            StringSerializer.Write(o, d.time);
        }
    }
}
