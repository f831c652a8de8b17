/*
 * Serializes fake-activity records in two forms that share one field order. Write and Read pair up
 * through the IConfigSerializer members. LuaWrite emits the same sequence but sends the name
 * through StringSerializer.LuaWrite instead of StringSerializer.Write. Read in this class is
 * paired with Write, not with LuaWrite.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFakeActivitySerializer : IConfigSerializer {
        /// <summary>
        /// Writes the presence flag, two enums as integers, four integers, the name and three more
        /// integers. Only the encoder used for the name differs from Write.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfFakeActivity d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(((int)(d.access)));
            o.Write(((int)(d.activity_type)));
            o.Write(d.first_new_id);
            o.Write(d.id);
            StringSerializer.LuaWrite(o, d.name);
            o.Write(d.priority);
            o.Write(d.role_level_lowerbound);
            o.Write(d.role_level_upperbound);
        }

        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFakeActivity)(o)));
        }
        public static ConfFakeActivity Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFakeActivity d = new ConfFakeActivity();
                // The access and activity type are cast from raw integers without any range check.
                d.access = ((PlatformAccess)(o.ReadInt32()));
                d.activity_type = ((FakeActivityType)(o.ReadInt32()));
                d.first_new_id = o.ReadInt32();
                d.id = o.ReadInt32();
                d.name = StringSerializer.Read(o);
                d.priority = o.ReadInt32();
                // The level bounds are read as given, and nothing here checks that the lower bound
                // does not exceed the upper one.
                d.role_level_lowerbound = o.ReadInt32();
                d.role_level_upperbound = o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfFakeActivity d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(((int)(d.access)));
            o.Write(((int)(d.activity_type)));
            o.Write(d.first_new_id);
            o.Write(d.id);
            StringSerializer.Write(o, d.name);
            o.Write(d.priority);
            o.Write(d.role_level_lowerbound);
            o.Write(d.role_level_upperbound);
        }
    }
}
