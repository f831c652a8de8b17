/*
 * Serializes a fight-power suppression record: a presence byte and seven 32-bit floats, 29 bytes
 * in all when present. The floats are stored in name order: the fight-power difference first, then
 * the negative, positive and shield rates in add/reduce pairs.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    
    
    public class FightPowerSuppressDataSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FightPowerSuppressData)(o)));
        }
        
        public static FightPowerSuppressData Read(BinaryReader o) {
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            FightPowerSuppressData _dut = new FightPowerSuppressData();
            // Each line reads four bytes; a stream cut short before the seventh float makes
            // BinaryReader throw EndOfStreamException, so no partial record is returned.
            _dut.fight_power_dif = o.ReadSingle();
            _dut.negative_damage_add_rate = o.ReadSingle();
            _dut.negative_damage_reduce_rate = o.ReadSingle();
            _dut.positive_damage_add_rate = o.ReadSingle();
            _dut.positive_damage_reduce_rate = o.ReadSingle();
            _dut.shield_damage_add_rate = o.ReadSingle();
            _dut.shield_damage_reduce_rate = o.ReadSingle();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, FightPowerSuppressData d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            // A new field must go at the same position in Read, or every rate after it is read
            // four bytes out of place.
            o.Write(d.fight_power_dif);
            o.Write(d.negative_damage_add_rate);
            o.Write(d.negative_damage_reduce_rate);
            o.Write(d.positive_damage_add_rate);
            o.Write(d.positive_damage_reduce_rate);
            o.Write(d.shield_damage_add_rate);
            o.Write(d.shield_damage_reduce_rate);
        }
    }
}
