/*
 * Reads and writes a farm-area record. After the presence flag come fourteen fields: integers and
 * strings mixed with arrays of assistants, awards and farm items, a string array and one nested
 * moogle model. Each nested value is handed to its own serializer in turn. The moogle model
 * serializer writes its own presence flag, so a present area with a null model reads back with the
 * model still null.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFarmAreaSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFarmArea)(o)));
        }
        public static ConfFarmArea Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFarmArea d = new ConfFarmArea();
                d.area_name = StringSerializer.Read(o);
                d.assistants = ArrayConfFarmArea_ConfFarmAssistantSerializer.Read(o);
                d.award_interval = o.ReadInt32();
                d.awards = ArrayConfFarmArea_ConfFarmAwardSerializer.Read(o);
                d.dungeon_id = o.ReadInt32();
                d.farm_items = ArrayConfFarmArea_ConfFarmItemSerializer.Read(o);
                d.id = o.ReadInt32();
                d.moogle_head = StringSerializer.Read(o);
                // The model's fields sit in the stream between moogle_head and moogle_name, so the
                // model's layout is part of this record's layout.
                d.moogle_model = ConfFarmArea_ConfMoogleModelSerializer.Read(o);
                d.moogle_name = StringSerializer.Read(o);
                d.moogle_path = StringSerializer.Read(o);
                d.moogle_say = ArrayStringSerializer.Read(o);
                d.pre_area_id = o.ReadInt32();
                d.robot_id = o.ReadInt32();
                return d;
            }
        }
        /// <summary>
        /// Must emit the fields in exactly the order Read consumes them. Moving one line in either
        /// method shifts every later field.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFarmArea d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            StringSerializer.Write(o, d.area_name);
            ArrayConfFarmArea_ConfFarmAssistantSerializer.Write(o, d.assistants);
            o.Write(d.award_interval);
            ArrayConfFarmArea_ConfFarmAwardSerializer.Write(o, d.awards);
            o.Write(d.dungeon_id);
            ArrayConfFarmArea_ConfFarmItemSerializer.Write(o, d.farm_items);
            o.Write(d.id);
            StringSerializer.Write(o, d.moogle_head);
            ConfFarmArea_ConfMoogleModelSerializer.Write(o, d.moogle_model);
            StringSerializer.Write(o, d.moogle_name);
            StringSerializer.Write(o, d.moogle_path);
            ArrayStringSerializer.Write(o, d.moogle_say);
            o.Write(d.pre_area_id);
            o.Write(d.robot_id);
        }
    }
}
