/*
 * Reads and writes one farm assistant entry. After the presence flag come sixteen fields. These
 * include two enums stored as integers, two integer arrays, a cost array, and an award array that
 * uses the same array serializer as the farm area's awards. The two strings and the arrays are
 * variable-length, so every field after them depends on those serializers reading back exactly
 * what they wrote.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFarmArea_ConfFarmAssistantSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFarmArea.ConfFarmAssistant)(o)));
        }
        public static ConfFarmArea.ConfFarmAssistant Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFarmArea.ConfFarmAssistant d = new ConfFarmArea.ConfFarmAssistant();
                d.assistant_id = o.ReadInt32();
                d.benefit = o.ReadInt32();
                d.benefit_items = ArrayInt32Serializer.Read(o);
                // Both condition_type and type are cast from raw integers, so unknown values
                // survive reading without error.
                d.condition_type = ((ConfFarmArea.AssistantConditionType)(o.ReadInt32()));
                d.condition_value = o.ReadInt32();
                // critical_probability is kept as the integer that was stored, and this code
                // applies no scale or bounds to it.
                d.critical_probability = o.ReadInt32();
                d.desc = StringSerializer.Read(o);
                d.enable_costs = ArrayConfCostSerializer.Read(o);
                // extra_awards goes through the same array serializer that ConfFarmAreaSerializer
                // uses for awards, so both share one award layout.
                d.extra_awards = ArrayConfFarmArea_ConfFarmAwardSerializer.Read(o);
                d.extra_hero_fragments = ArrayInt32Serializer.Read(o);
                d.hiden_dundeon_id = o.ReadInt32();
                d.icon = StringSerializer.Read(o);
                d.name = StringSerializer.Read(o);
                d.robot_id = o.ReadInt32();
                d.show_dundeon_id = o.ReadInt32();
                d.type = ((ConfFarmArea.FarmAssistantType)(o.ReadInt32()));
                return d;
            }
        }
        /// <summary>
        /// Writes the flag, then the sixteen fields in Read's order, with enums written as their
        /// integer values.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFarmArea.ConfFarmAssistant d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.assistant_id);
            o.Write(d.benefit);
            ArrayInt32Serializer.Write(o, d.benefit_items);
            o.Write(((int)(d.condition_type)));
            o.Write(d.condition_value);
            o.Write(d.critical_probability);
            StringSerializer.Write(o, d.desc);
            ArrayConfCostSerializer.Write(o, d.enable_costs);
            ArrayConfFarmArea_ConfFarmAwardSerializer.Write(o, d.extra_awards);
            ArrayInt32Serializer.Write(o, d.extra_hero_fragments);
            o.Write(d.hiden_dundeon_id);
            StringSerializer.Write(o, d.icon);
            StringSerializer.Write(o, d.name);
            o.Write(d.robot_id);
            o.Write(d.show_dundeon_id);
            o.Write(((int)(d.type)));
        }
    }
}
